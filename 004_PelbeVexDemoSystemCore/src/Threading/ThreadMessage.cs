/*
 * Empty base type for objects passed through ThreadMessageQueue.
 */
namespace PelbeVex.DemoSystem.Core.Threading
{
    public abstract class ThreadMessage
    {
    }
}
