/*
 * Keeps a process-wide registry from element tag names to element factories found by reflection.
 * ScanAssembly loads an assembly file, creates an instance of each type that implements an
 * interface named IElementFactory, and stores it under the tag it reports. GetFactory later turns
 * a tag read from a script into its factory, and GetList returns the registered tag names. Scans
 * must run before lookups, and each tag may be registered only once across all scans.
 */
namespace PelbeVex.DemoSystem.Core.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    
    using PelbeVex.DemoSystem.Serialization;
    using PelbeVex.DemoSystem.Core.Elements;
    using PelbeVex.DemoSystem.Core.Repositories;

    public class ElementFactoriesManager
    {
        private Dictionary<string, IElementFactory> ElementsFactories;

        protected static ElementFactoriesManager instance;

        #region Singleton

        /// <summary>
        /// The constructor is private, so only the static constructor below can create the
        /// instance.
        /// </summary>
        private ElementFactoriesManager()
        {
            this.ElementsFactories = new Dictionary<string, IElementFactory>();
        }

        public static ElementFactoriesManager Instance()
        {
            return ElementFactoriesManager.instance; 
        }

        static ElementFactoriesManager()
        {
            // Runs before the class is first used, so Instance never returns null.
            ElementFactoriesManager.instance = new ElementFactoriesManager();
        }

        #endregion

        public void ScanAssembly(string assemblyFile)
        {
            //Open the file
            Assembly mAssembly = Assembly.LoadFile(assemblyFile);
                       
            //Look for relevant class types in the given assembly
            foreach(Type mType in mAssembly.GetTypes())
            {
                bool implementsInterface = false;
                
                //Determine whether this class implements the desired interface
                foreach(Type mInterface in mType.GetInterfaces())
                {
                    // Only the simple interface name is compared, so an interface of this name in
                    // any namespace counts.
                    if(mInterface.Name == "IElementFactory")
                    {
                        implementsInterface = true;
                    }
                }

                //If valid, add it to our buffer
                if(implementsInterface)
                {
                    IElementFactory factory = null;
                    try
                    {
                        // Types without a usable parameterless constructor throw
                        // MissingMethodException and are skipped; other exceptions pass through.
                        factory = (IElementFactory) mAssembly.CreateInstance(mType.FullName);
                    }
                    catch (MissingMethodException e)
                    {
                        //Do nothing
                        continue;
                    }
                    if (factory != null)
                    {
                        string tagName = factory.GetElementTagName();
                        //Add it to dictionary of factories using the element tag name as the key
                        try
                        {
                            // A repeated or null tag makes Add throw; both become
                            // DuplicatedFactoryFound, and the scan stops with the factories added
                            // so far kept.
                            this.ElementsFactories.Add(tagName, factory);
                        }
                        catch (Exception e)
                        {
                            throw new DuplicatedFactoryFound(tagName);
                        }
                    }
                }
            }      
        }
        
        public IElementFactory GetFactory(string elementName)
        { 
            try
            {
                // A missing or null name makes the indexer throw, and that is rethrown as
                // ApropiateFactoryNotFound.
                return this.ElementsFactories[elementName]; 
            }
            catch (Exception e)
            {
                throw new ApropiateFactoryNotFound(elementName); 
            }
        }

        #region Access Methods

        public string[] GetList()
        { 
            // Holds the tag names in dictionary enumeration order; with no factories registered
            // the array is empty.
            string[] mArray = new string[this.ElementsFactories.Count];
            int count = 0;
            foreach (string elementName in this.ElementsFactories.Keys)
            {
                mArray[count] = elementName;
                count++;
            }
            return mArray; 
        }

        #endregion

        #region Exceptions

        public class ApropiateFactoryNotFound : System.Exception
        {
            public ApropiateFactoryNotFound(string elementName) : 
                        base (String.Format("No apropiate factory class was found to handle '{0}' elements.", elementName))  { } 
        }

        public class DuplicatedFactoryFound : System.Exception
        {
            public DuplicatedFactoryFound(string elementName) : 
                base (String.Format("A factory class for elements of type '{0}' was already found!.", elementName))  { } 
        }

        #endregion
    }
}
