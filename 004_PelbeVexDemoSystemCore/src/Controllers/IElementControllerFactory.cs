/*
 * Declares a factory for element controllers: it builds one either from an XML node or from a bare
 * element name, both with the element and controller repositories, and reports its element tag
 * name.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Controllers
{
    public interface IElementControllerFactory
    {
        ElementController CreateElementController(XmlNode xmlData, Core.Repositories.ElementsRepository elmRepository, ElementControllerRepository elmCtrlRepository);
        string GetElementTagName();
        ElementController CreateNewElementController(string elmName, ElementsRepository elmRepository, ElementControllerRepository elmCtrlRepository);
    }
}
