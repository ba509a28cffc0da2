/*
 * Base contract for services, exposing only the object that owns them.
 */
namespace PelbeVex.DemoSystem.Core.Services {
    public interface IService {
        object Owner { get; }
    }
}
