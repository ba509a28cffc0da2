using System;
using System.Collections;

namespace PelbeVex.DemoSystem.Core.Services
{
    /// <summary>
    /// Genera nombres únicos para objetos nuevos.
    /// </summary>
    public class NameCreationService : INameCreationService, IService
    {
        /// <summary>
        /// Every name GetName gives is recorded here, so it is not given again.
        /// </summary>
        private SortedList createdNames = new SortedList();
        private object owner;

        public virtual string GetName(object obj)
        {
            // The type's short name becomes the prefix, with a number appended in place of {0}.
            string baseObjName = obj.GetType().Name;
            return GetName(baseObjName + "{0}");
        }

        /// <summary>
        /// format must contain {0}, which receives the index starting at 1.
        /// </summary>
        public virtual string GetName(string format)
        {

            bool exists = false;
            int index = 1;
            for (index = 1; exists == false; index++)
            {
                exists = !createdNames.Contains(string.Format(format, index));
            }
            // The loop steps once past the free index before it stops.
            string name = string.Format(format, index - 1);
            createdNames.Add(name, name);
            return name;
        }
        public object Owner
        {
            get
            {
                return owner;
            }
        }
    }
}
