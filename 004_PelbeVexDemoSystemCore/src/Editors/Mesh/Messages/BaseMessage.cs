/*
 * Abstract preview message that adds the mesh element it concerns to the context id and editor
 * name passed on to PreviewMessage.
 */
using System;
using PelbeVex.DemoSystem.Core.Elements.Resources;

namespace PelbeVex.DemoSystem.Core.Editors.Mesh.Messages
{
	public abstract class BaseMessage : PreviewMessage
	{
        protected MeshElement meshElement;
        
        public BaseMessage(uint ContextId, String EditorName) : base(ContextId, EditorName) 	{
		}
		
        public MeshElement MeshElement
        {
            get { return meshElement; }
            set { meshElement = value; }
        }
    }
}
