/*
 * Declares a service with an Initialize step and a read-only SelectedAnimator string.
 */
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Services
{
    public interface IAnimatorsService : IService
    {
        string SelectedAnimator { get; }

        void Initialize();
    }
}
