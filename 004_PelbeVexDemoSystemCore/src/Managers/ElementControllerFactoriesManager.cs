/*
 * Keeps one shared registry that maps element tag names to controller factories. ScanAssembly
 * loads an assembly from a file path and creates an instance of each type that implements an
 * interface named IElementControllerFactory. It stores each instance under the tag name that
 * instance reports. GetFactory and GetList then read that map. Scanning several assemblies adds to
 * the same map.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PelbeVex.DemoSystem.Core.Controllers;

namespace PelbeVex.DemoSystem.Core.Managers
{
    public class ElementControllerFactoriesManager
    {
        /// <summary>
        /// The key is each factory's GetElementTagName, so "overlay" maps to the
        /// OverlayElementControllerFactory once its assembly has been scanned.
        /// </summary>
        private Dictionary<string, IElementControllerFactory> ElementControllerFactories;

        protected static ElementControllerFactoriesManager instance;

        private ElementControllerFactoriesManager()
        {
            ElementControllerFactories = new Dictionary<string, IElementControllerFactory>();
        }

        /// <summary>
        /// The static constructor builds the single instance before first use, so Instance never
        /// returns null.
        /// </summary>
        static ElementControllerFactoriesManager()
        {
            instance = new ElementControllerFactoriesManager();
        }

        public static ElementControllerFactoriesManager Instance()
        {
            return instance;
        }

        public void ScanAssembly(string assemblyFile)
        {
            Assembly assembly = Assembly.LoadFile(assemblyFile);

            foreach (Type type in assembly.GetTypes())
            {
                
                bool your_interface=false;
                foreach (Type i in type.GetInterfaces())
                {
                    // The check compares interface names as strings. GetTypes also lists nested
                    // types, so nested factory classes are found too.
                    if (i.Name == "IElementControllerFactory")
                    {
                        your_interface = true;
                    }
                }

                if (your_interface)
                {
                    IElementControllerFactory factory = null;
                    try
                    {
                        // This needs a public parameterless constructor. Types without one raise
                        // MissingMethodException, and the empty catch skips them.
                        factory = (IElementControllerFactory)assembly.CreateInstance(type.FullName);
                    }
                    catch (MissingMethodException)
                    {
                    }
                    if (factory != null)
                    {
                        string key = factory.GetElementTagName();
                        try
                        {
                            // Dictionary.Add throws when the key already exists, and the catch
                            // reports this as DuplicatedFactoryFound. Factories added earlier in
                            // the same scan stay registered.
                            ElementControllerFactories.Add(key, factory);
                        }
                        catch (Exception)
                        {
                            throw new DuplicatedFactoryFound(key);
                        }
                    }
                }
            }
        }

        public IElementControllerFactory GetFactory(string elementName)
        {
            IElementControllerFactory factory;
            try
            {
                // A missing key raises KeyNotFoundException, which is reported as
                // ApropiateFactoryNotFound with the requested name.
                factory = ElementControllerFactories[elementName];
            }
            catch (Exception)
            {
                throw new ApropiateFactoryNotFound(elementName);
            }
            return factory;
        }

        public string[] GetList()
        {
            // Copies the tag names into a new array of exactly Count slots. The order follows
            // dictionary enumeration and is not sorted.
            string[] result = new string[ElementControllerFactories.Count];
            int i = 0;
            foreach (string key in ElementControllerFactories.Keys)
            {
                result[i] = key;
                i++;
            }
            return result;
        }

        public class ApropiateFactoryNotFound : Exception
        {
            public ApropiateFactoryNotFound(string elementName)
                : base(string.Format("No apropiate factory class was found to handle '{0}' element controllers.", elementName))
            {

            }
        }

        public class DuplicatedFactoryFound : Exception
        {
            public DuplicatedFactoryFound(string elementName)
                : base(string.Format("A factory class for element controllers of type '{0}' was already found!.", elementName))
            {

            }
        }
    }
}
