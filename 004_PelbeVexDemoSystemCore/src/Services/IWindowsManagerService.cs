/*
 * Declares a window manager service: it shows or closes the property grid and shows the animators.
 * It also wraps a control in a named form that it returns, and opens an editor for an element or a
 * sequence together with their repositories.
 */
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Services
{
    public interface IWindowsManagerService : IService
    {
        void ShowPropertyGrid();
        void ShowAnimators();
        void ClosePropertyGrid();
        Form ShowWindow(Control control, string name);
        void EditElement(ElementController elementController, ElementControllerRepository elementControllerRepository, ElementsRepository elementsRepository);
        void EditSequence(SequenceController sequenceController, SequenceControllerRepository sequenceControllerRepository);
    }
}
