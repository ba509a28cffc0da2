/*
 * Declares a factory that reports which element type it handles and builds an editor panel for a
 * given controller and both repositories.
 */
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Editors
{
    public interface IEditorPanelFactory
    {
        string ElementType { get; }
        EditorPanel CreatePanel(ElementController elementController, ElementControllerRepository elementControllerRepository, ElementsRepository elementRepository);
    }
}
