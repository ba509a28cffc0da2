/*
 * Declares a factory that, for one editor name, builds a preview context from an id, an Ogre root
 * and a scene manager.
 */
using OgreDotNet;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public interface IPreviewContextFactory
    {
        string EditorName { get; }
        PreviewContext CreatePreviewContext(uint ContextId, Root ogreRoot, SceneManager ogreSceneManager);
    }
}
