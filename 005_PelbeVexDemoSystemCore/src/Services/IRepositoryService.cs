/*
 * Service contract for looking up elements by name or by type, adding elements, and getting
 * movable elements by a group string.
 */
using System;
using System.Collections.Generic;

using PelbeVex.DemoSystem.Core.Elements;

namespace PelbeVex.DemoSystem.Core.Services {
    public interface IRepositoryService : IService {

        Element GetElement(string elementName);
        Element[] GetElements(string typeName);
        Element[] GetElements(Type type);
        void AddElement(Element newElement);

        List<MovableElement> GetMovableElementsByGroup(string p);
    }
}
