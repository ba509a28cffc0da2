/*
 * Keeps one registry, per process, that maps an editor name to the factory building its preview
 * context. ScanAssembly loads an assembly from a file path, picks every type that implements an
 * interface named IPreviewContextFactory, creates an instance of it and registers it under the
 * name it reports. GetFactory then looks a factory up by that name, so the assemblies must be
 * scanned before the first lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PelbeVex.DemoSystem.Core.Ogre;

namespace PelbeVex.DemoSystem.Core.Managers
{
	/// <summary>
	/// PreviewContext factories manager. singleton
	/// </summary>
	public class PreviewContextFactoriesManager
	{
		// Singleton
      
        protected static PreviewContextFactoriesManager instance;

        private PreviewContextFactoriesManager()
        {
            PreviewContextFactories = new Dictionary<string, IPreviewContextFactory>();
        }
 
        /// <summary>
        /// The static constructor builds the single instance before Instance is first called, so
        /// callers never see a null instance.
        /// </summary>
        static PreviewContextFactoriesManager()
        {
            instance = new PreviewContextFactoriesManager();
        }
 
        public static PreviewContextFactoriesManager Instance()
        {
            return instance;
        }
        

		// Definiciones para la carga de clases generadoras en dll
       	public class ApropiateFactoryNotFound : Exception {
	      public ApropiateFactoryNotFound(string editorName):base(
	          String.Format("No apropiate factory class was found to preview '{0}' editor.",editorName))
	      {
	      }
	    }

	    public class DuplicatedFactoryFound : Exception {
	      public DuplicatedFactoryFound(string editorName):base(
	          String.Format("A factory class for editor previewer of type '{0}' was already found!.",editorName))
	      {
	      }
	    }
		
		// Resto de la clase
		private Dictionary<string, IPreviewContextFactory> PreviewContextFactories;

      
        /// Scan the assembly and register a preview context factory for each editor
        /// A second factory for the same editor throws DuplicatedFactoryFound
        public void ScanAssembly(string assemblyFile) {

            Assembly oAssembly = Assembly.LoadFile(assemblyFile);
            foreach(Type oType in oAssembly.GetTypes()) {
            	
                // It is needed to check it these way since Type.IsAssignableFrom doesn't work with DLL's
                bool isFactory = false;
                // Only the simple interface name is compared, so an interface of that name in any
                // namespace marks the type as a factory.
                foreach (Type iface in oType.GetInterfaces()) {
                	if (iface.Name == "IPreviewContextFactory") {
                		isFactory = true;
                	}
                }
                
                if (isFactory) {
                	
                    IPreviewContextFactory oFactory = null;
	                try {
	                    // Needs a public parameterless constructor; without one the
	                    // MissingMethodException is swallowed and the type is skipped.
	                    oFactory = (IPreviewContextFactory)oAssembly.CreateInstance(oType.FullName);
	                } catch (MissingMethodException ) {
	                }
                    
	                if (oFactory!=null) {
					   string editorName = oFactory.EditorName;
	                   try {
	                       // Add throws when the name is already present; factories registered
	                       // earlier in the same scan stay in the dictionary.
	                       this.PreviewContextFactories.Add(editorName, oFactory);
	                   } catch (Exception ) {
	                       throw new DuplicatedFactoryFound(editorName);
	                   }
	                }
                }
            }
        }

        /// GetFactory

      public IPreviewContextFactory GetFactory(string editorName) {
            try {
                // An unknown name makes the indexer throw, which is turned into
                // ApropiateFactoryNotFound.
                return PreviewContextFactories[editorName];
            } catch (Exception ) {
                throw new ApropiateFactoryNotFound(editorName);
            }
        }
	}
}
