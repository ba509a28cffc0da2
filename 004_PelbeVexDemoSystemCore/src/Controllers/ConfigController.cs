using System.Xml;

using PelbeVex.DemoSystem.Core.Config;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Controllers
{
    /// <summary>
    /// Wraps one Config instance created at construction. Parse, Link and Serialize all act on that
    /// same instance.
    /// </summary>
    public class ConfigController
    {
        private Config.Config demoConfig;

        /// <summary>
        /// Devuelve la configuración del demo.
        /// </summary>
        public Config.Config DemoConfig
        {
            get { return demoConfig; }
        }


        /// <summary>
        /// Crea la instancia de Configuración que después deberá parsearse.
        /// </summary>
        public ConfigController()
        {
            this.demoConfig = new Config.Config();
        }
        
        
        /// <summary>
        /// Carga la configuración desde un XML.
        /// </summary>
        /// <param name="xmlData">XML de la configuración.</param>
        public void Parse(XmlNode xmlData)
        {
            // Parse can be called again on the same instance. What that does is left to
            // Config.Parse.
            this.demoConfig.Parse(xmlData);
        }


        /// <summary>
        /// Genera el XML serializado de toda la configuración.
        /// </summary>
        /// <returns>XML de toda la configuración.</returns>
        public string Serialize()
        {
        	// serializeController returns an empty string, so this output currently equals
        	// SerializeDemo.
        	return this.demoConfig.Serialize()+serializeController();            
        }
        
        /// <summary>
        /// Genera el xml serializado de todo lo que se usa en PlayDemo
        /// </summary>
        /// <returns></returns>
        public string SerializeDemo()
        {
        	return this.demoConfig.Serialize();
        }
        
        /// <summary>
        /// Genera el xml serializado de todo lo que se usa en QuickEditor
        /// </summary>
        /// <returns></returns>
        private string serializeController()
        {
        	return "";
        }
        
        
        /// <summary>
        /// Conecta los elementos que utiliza la configuración con cada uno de sus elementos.
        /// </summary>
        /// <param name="elmRepository">Repositorio de Elementos.</param>
        public void Link(ElementsRepository elmRepository)
        {
        	// Call this after Parse, so that the parsed settings have element ids to resolve.
        	this.demoConfig.Link(elmRepository);
        }
    }
}
