/*
 * Keeps the list of panels that take part in activation and remembers which one is active. Add
 * attaches the service to a panel, and RemoveAt and Clear detach before dropping it. Insert and
 * the indexer setter change the list without attaching or detaching. SetActive stores any
 * reference it is given, without checking that the panel is in the list.
 */
using System;
using System.Collections.Generic;

namespace PelbeVex.DemoSystem.Core.Services
{
    public class ActivatableService : IActivatableService
    {
        /// <summary>
        /// Set once at construction and exposed through Owner.
        /// </summary>
        private Object owner;
        private List<IActivatablePanel> panels;
        private IActivatablePanel activePanel;

        public ActivatableService(Object owner)
        {
            this.owner = owner;
            activePanel = null;
            panels = new List<IActivatablePanel>();
        }

        #region IActivatableService Members

        public void SetActive(IActivatablePanel panel)
        {
            this.activePanel = panel;
        }

        public IActivatablePanel GetActive()
        {
            return activePanel;
        }

        /// <summary>
        /// The object which has registered this service
        /// </summary>
        public object Owner
        {
            get { return owner; }
        }
        #endregion

        #region IObserver Members

        /// <summary>
        /// Notifications from observed subjects are received and ignored.
        /// </summary>
        public void Updated(ISubjectObserved subject)
        {
            
        }

        #endregion

        #region IList<IActivatablePanel> Members

        public int IndexOf(IActivatablePanel item)
        {
            return this.panels.IndexOf(item);
        }

        public void Insert(int index, IActivatablePanel item)
        {
            this.panels.Insert(index, item);
        }

        /// <summary>
        /// Detaches while the panel is still at that index, then removes it. A bad index throws
        /// from the list indexer before anything changes.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.panels[index].Detach(this);
            this.panels.RemoveAt(index);
        }

        public IActivatablePanel this[int index]
        {
            get
            {
                return this.panels[index];
            }
            set
            {
                this.panels[index] = value;
            }
        }

        #endregion

        #region ICollection<IActivatablePanel> Members

        /// <summary>
        /// Adds to the list first, then attaches, so a null item is stored and the Attach call then
        /// throws.
        /// </summary>
        public void Add(IActivatablePanel item)
        {
            this.panels.Add(item);
            item.Attach(this);
        }

        /// <summary>
        /// Detaches every panel in list order, then empties the list.
        /// </summary>
        public void Clear()
        {
            foreach (IActivatablePanel panel in panels)
            {
                panel.Detach(this);
            }
            this.panels.Clear();
        }

        public bool Contains(IActivatablePanel item)
        {
            return this.panels.Contains(item);
        }

        public void CopyTo(IActivatablePanel[] array, int arrayIndex)
        {
            this.panels.CopyTo(array,arrayIndex);
        }

        public int Count
        {
            get
            {
                return this.panels.Count;
            }
        }

        /// <summary>
        /// Always false, so callers may add and remove panels.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Remove(IActivatablePanel item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEnumerable<IActivatablePanel> Members

        public IEnumerator<IActivatablePanel> GetEnumerator()
        {
            return this.panels.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.panels.GetEnumerator();
        }

        #endregion
    }
}
