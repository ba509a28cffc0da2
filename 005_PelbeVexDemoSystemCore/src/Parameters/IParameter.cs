namespace PelbeVex.DemoSystem.Core.Parameters
{
    /// <summary>
    /// Marks every parameter an element or animator takes.
    /// </summary>
    public interface IParameter
    {
    }
}
