/*
 * Declares a service that returns a name for an object or for a format string.
 */
using PelbeVex.DemoSystem.Core.Controllers;

namespace PelbeVex.DemoSystem.Core.Services
{
    public interface INameCreationService: IService
    {
        string GetName(object obj);
        string GetName(string format);
    }
}
