/*
 * Observer pattern contracts: subjects attach and detach observers, and observers receive the
 * subject through Updated.
 */
using System;

namespace PelbeVex.DemoSystem.Core.Services {
    public interface IObserver {
        void Updated(ISubjectObserved subject);
    }


    public interface ISubjectObserved {
        void Attach(IObserver observer);
        void Detach(IObserver observer);

        void Notify();
    }
}
