namespace PelbeVex.DemoSystem.Core.Services
{
    /// <summary>
    /// A panel that ActivatableService can hold as active; the service attaches itself to it.
    /// </summary>
    public interface IActivatablePanel : ISubjectObserved
    {
    }
}
