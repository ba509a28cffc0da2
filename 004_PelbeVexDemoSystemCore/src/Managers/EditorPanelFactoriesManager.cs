using System;
using System.Reflection;
using System.Collections.Generic;
using PelbeVex.DemoSystem.Core.Editors;

namespace PelbeVex.DemoSystem.Core.Managers
{
    /// <summary>
    /// EditorPanel factories manager. singleton
    /// </summary>
    public class EditorPanelFactoriesManager
    {
        // Singleton
      
        protected static EditorPanelFactoriesManager instance;

        /// <summary>
        /// Private so the static constructor's instance is the only one.
        /// </summary>
        private EditorPanelFactoriesManager()
        {
            EditorPanelFactories = new Dictionary<string, IEditorPanelFactory>();
        }
 
        /// <summary>
        /// The runtime runs this once, before the first use, so Instance never returns null.
        /// </summary>
        static EditorPanelFactoriesManager()
        {
            instance = new EditorPanelFactoriesManager();
        }
 
        public static EditorPanelFactoriesManager Instance()
        {
            return instance;
        }
		
        // Definiciones para la carga de clases generadoras en dll
        public class ApropiateFactoryNotFound : Exception {
	      public ApropiateFactoryNotFound(string editorName):base(
	          String.Format("No apropiate factory class was found to editor panel '{0}'.", editorName))
	      {
	      }
	    }

	    public class DuplicatedFactoryFound : Exception {
	      public DuplicatedFactoryFound(string editorName):base(
	          String.Format("A factory class for editor panel of type '{0}' was already found!.", editorName))
	      {
	      }
	    }
		
		// Resto de la clase
		private Dictionary<string, IEditorPanelFactory> EditorPanelFactories;

      
        /// Scan the assembly and register an editor panel factory for each element type
        /// A second factory for the same element type throws DuplicatedFactoryFound
        public void ScanAssembly(string assemblyFile) {

            // LoadFile loads the file by path, so the same assembly at two paths loads twice.
            Assembly oAssembly = Assembly.LoadFile(assemblyFile);
            foreach(Type oType in oAssembly.GetTypes()) {
            	
                // It is needed to check it these way since Type.IsAssignableFrom doesn't work with DLL's
                bool isFactory = false;
                foreach (Type iface in oType.GetInterfaces()) {
                	// Matched by simple name, so an interface of that name in any namespace
                	// counts.
                	if (iface.Name == "IEditorPanelFactory") {
                		isFactory = true;
                	}
                }
                
                if (isFactory) {
                	
                    IEditorPanelFactory oFactory = null;
	                // Types without a public parameterless constructor are skipped instead of
	                // stopping the scan.
	                try {
	                    oFactory = (IEditorPanelFactory)oAssembly.CreateInstance(oType.FullName);
	                } catch (MissingMethodException ) {
	                }
                    
	                if (oFactory!=null) {
					   string editElementType = oFactory.ElementType;
	                   // Factories are keyed by element type; a second one for the same type
	                   // aborts the scan.
	                   try {
	                       this.EditorPanelFactories.Add(editElementType, oFactory);
	                   } catch (Exception ) {
	                       throw new DuplicatedFactoryFound(editElementType);
	                   }
	                }
                }
            }
        }

        /// GetFactory

        public IEditorPanelFactory GetFactory(string editorName) {
            // The key is an element type, and any failed lookup is reported as no factory found.
            try {
                return EditorPanelFactories[editorName];
            } catch (Exception ) {
                throw new ApropiateFactoryNotFound(editorName);
            }
        }
    }
}
