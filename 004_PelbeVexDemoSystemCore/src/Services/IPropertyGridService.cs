/*
 * Declares a service that holds the property grid's selection, as either one object or an array of
 * objects.
 */
namespace PelbeVex.DemoSystem.Core.Services
{
    public interface IPropertyGridService : IService
    {
        object SelectedObject
        {
            get;
            set;
        }

        object[] SelectedObjects
        {
            get;
            set;
        }
    }
}
