/*
 * Declares a service that is also an observer and a list of activatable panels, and that sets and
 * returns the active panel.
 */
using System;
using System.Collections.Generic;

namespace PelbeVex.DemoSystem.Core.Services
{
    public interface IActivatableService: IService, IObserver, IList<IActivatablePanel>
    {
        void SetActive(IActivatablePanel panel);
        IActivatablePanel GetActive();
    }
}
