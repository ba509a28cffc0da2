/*
 * Attribute that holds a type name as a string; the Type constructor stores FullName, so both
 * constructors produce the same form.
 */
using System;


namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
	public class ProjectionViewEditorAttribute : Attribute
	{
		private string type;

		public string Type
		{
			get{ return type; }
		}

		public ProjectionViewEditorAttribute(System.Type type)
		{
			this.type = type.FullName;
		}

		public ProjectionViewEditorAttribute(string type)
		{
			this.type = type;
		}
	}
}
