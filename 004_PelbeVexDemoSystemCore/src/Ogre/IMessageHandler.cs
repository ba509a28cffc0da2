/*
 * Declares a handler that reports a message name and an editor name.
 */
using OgreDotNet;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public interface IMessageHandler
    {
        string GetMessageName();
        string GetEditorName();
    }
}
