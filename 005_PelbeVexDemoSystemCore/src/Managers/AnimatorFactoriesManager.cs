/*
 * Keeps a process-wide registry from animator tag names to factory objects found by reflection.
 * ScanAssembly loads an assembly file, creates an instance of each type that implements an
 * interface named IAnimatorFactory, and files it under the tag it reports. GetFactory then maps a
 * tag met in a script to its factory, and GetList lists what was registered. Scans must run before
 * lookups, and each tag can be registered only once across all scans.
 */
namespace PelbeVex.DemoSystem.Core.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    
    using PelbeVex.DemoSystem.Serialization;
    using PelbeVex.DemoSystem.Core.Animators;

    public class AnimatorFactoriesManager
    {
        #region Class Constructor and Singleton Instance
        
        private Dictionary<string, IAnimatorFactory> AnimatorsFactories;
        protected static AnimatorFactoriesManager instance;

        protected AnimatorFactoriesManager()
        {
            this.AnimatorsFactories = new Dictionary<string, IAnimatorFactory>();
        }

        /// <summary>
        /// The static constructor creates the single instance before the class is first used.
        /// </summary>
        static AnimatorFactoriesManager()
        {
            AnimatorFactoriesManager.instance = new AnimatorFactoriesManager();
        }

        public static AnimatorFactoriesManager Instance()
        {
            return AnimatorFactoriesManager.instance; 
        }

        #endregion

        #region Public Methods
        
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
                    // Only the simple interface name is compared, so an interface with this name
                    // in any namespace counts.
                    if(mInterface.Name == "IAnimatorFactory")
                    {
                        implementsInterface = true;
                    }
                }

                //If valid, add it to our buffer
                if(implementsInterface)
                {
                    IAnimatorFactory factory = null;
                    try
                    {
                        // Types without a usable parameterless constructor raise
                        // MissingMethodException and are skipped; any other exception is not
                        // caught here.
                        factory = (IAnimatorFactory) mAssembly.CreateInstance(mType.FullName);
                    }
                    catch (MissingMethodException e)
                    {
                        //Do nothing
                        continue;
                    }
                    if (factory != null)
                    {
                        string tagName = factory.GetAnimatorTagName();
                        //Add it to dictionary of factories using the animator rag name as the key
                        try
                        {
                            // A repeated or null tag makes Add throw; either is reported as
                            // DuplicatedFactoryFound, and the scan stops with the factories added
                            // so far kept. Scanning the same file twice therefore throws at its
                            // first factory.
                            this.AnimatorsFactories.Add(tagName, factory);
                        }
                        catch (Exception e)
                        {
                            throw new DuplicatedFactoryFound(tagName);
                        }
                    }
                }
            }      
        }
        
        public IAnimatorFactory GetFactory(string animatorName)
        { 
            try
            {
                // An unknown or null name makes the indexer throw, and that is rethrown as
                // ApropiateFactoryNotFound.
                return this.AnimatorsFactories[animatorName]; 
            }
            catch (Exception e)
            {
                throw new ApropiateFactoryNotFound(animatorName); 
            }
        }

        #region Access Methods

        public object[,] GetList()
        { 
            // Each row holds a factory's tag name and its animator type as text; the string array
            // is returned as object[,], with rows in dictionary enumeration order.
            string[,] mArray = new string[this.AnimatorsFactories.Count,2];
            int count = 0;
            foreach (string animatorName in this.AnimatorsFactories.Keys)
            {
                mArray[count, 0] = this.AnimatorsFactories[animatorName].GetAnimatorTagName();
                mArray[count, 1] = this.AnimatorsFactories[animatorName].GetAnimatorType().ToString();
                count++;
            }
            return mArray; 
        }

        #endregion
        #endregion

        #region Exceptions

        public class ApropiateFactoryNotFound : System.Exception
        {
            public ApropiateFactoryNotFound(string animatorName) : 
                        base (String.Format("No apropiate factory class was found to handle '{0}' animators.", animatorName))  { } 
        }

        public class DuplicatedFactoryFound : System.Exception
        {
            public DuplicatedFactoryFound(string animatorName) : 
                base (String.Format("A factory class for animators of type '{0}' was already found!.", animatorName))  { } 
        }

        #endregion
    }
}
