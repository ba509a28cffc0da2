/*
 * Process-wide registry of IService objects, created on first access to Services. Services are
 * appended to a linked list in insertion order, and each lookup scans the whole list. Lookup by
 * type matches subclasses and implemented interfaces, and throws ServiceNotFound when nothing
 * matches. Lookup by owner compares references and returns an empty array when nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PelbeVex.DemoSystem.Core.Services
{
    /// <summary>
    /// Class for the ServiceProvider singleton
    /// </summary>
    public class ServiceProvider
    {
        private static ServiceProvider _instance; // Singleton instance

        private LinkedList<IService> services; // List of services
        private ServiceProvider() // Singletons must have private constructors
        {
            services = new LinkedList<IService>();
        }

        // Gets an instance of the Services singleton. The instance is lazily
        // created.
        public static ServiceProvider Services // Singleton get accessor
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ServiceProvider();
                }
                return _instance;
            }
        }

        public void AddService(IService service)
        {
            // No duplicate check: a service added twice is returned twice by both lookups.
            services.AddLast(service);
        }

        public IService[] GetService(Type serviceType)
        {
            ArrayList tempSvcs = new ArrayList();
            foreach (IService svc in services)
            {
                // IsInstanceOfType matches the type itself, its subclasses and its interfaces; for
                // example, GetService(typeof(IService)) returns every registered service in
                // insertion order.
                if (serviceType.IsInstanceOfType(svc))
                {
                    tempSvcs.Add(svc);
                }
            }
            if(tempSvcs.Count==0)
            {
                throw new ServiceNotFound(serviceType.Name);
            }
            return (IService[])tempSvcs.ToArray(typeof(IService));
        }

        public IService[] GetService(object owner)
        {
            ArrayList tempSvcs = new ArrayList();
            foreach (IService svc in services)
            {
                // Compares references, so only the exact owner object matches, and a null owner
                // matches services whose Owner is null.
                if (svc.Owner == owner)
                {
                    tempSvcs.Add(svc);
                }
            }
            // Unlike the type lookup, no match gives an empty array instead of an exception.
            return (IService[])tempSvcs.ToArray(typeof(IService));
        }

        public class ServiceNotFound : Exception
        {
            string type;
            public ServiceNotFound(string type)
            {
                this.type=type;
            }

            public override string Message
            {
                get
                {
                    return "Service of type " + type + "not found";
                }
            }
        }
    }
}
