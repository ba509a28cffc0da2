/*
 * Declares a preview context with a numeric id and create and destroy operations.
 */
using OgreDotNet;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public interface IPreviewContext
    {
        uint ContextId { get; }
        void CreateContext();
        void DestroyContext();
    }
}
