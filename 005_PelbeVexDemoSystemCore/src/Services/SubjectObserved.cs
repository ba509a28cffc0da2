using System;
using System.Collections.Generic;

namespace PelbeVex.DemoSystem.Core.Services
{
    public class SubjectObserved : ISubjectObserved
    {
        private LinkedList<IObserver> observers = new LinkedList<IObserver>();

        #region ISubjectObserved Members

        public virtual void Attach(IObserver observer)
        {
            // Attaching an already attached observer is ignored, so each one is notified at most
            // once per Notify.
            if (!observers.Contains(observer))
            {
                observers.AddLast(observer);
            }
        }

        public virtual void Detach(IObserver observer)
        {
            observers.Remove(observer);
        }

        public virtual void Notify()
        {
            Notify(this);
        }

        /// <summary>
        /// Observers are called in attach order; the list is copied first, so an observer may
        /// attach or detach during notification.
        /// </summary>
        public void Notify(ISubjectObserved sender)
        {
            foreach (IObserver observer in new List<IObserver>(observers))
            {
                observer.Updated(sender);
            }
        }

        #endregion


    }
}
