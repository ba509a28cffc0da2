/*
 * Abstract thread message that tags each preview request with a context id and the name of the
 * editor that sent it. Both are fixed at construction, and subclasses supply MessageName.
 */
using System;
using PelbeVex.DemoSystem.Core.Repositories;
using Math3D;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Threading;

namespace PelbeVex.DemoSystem.Core.Editors
{
    public abstract class PreviewMessage : ThreadMessage
    {
        public abstract String MessageName
        {
            get;
        }

        protected uint contextId;

        public uint ContextId
        {
            get { return contextId; }
        }

        /// <summary>
        /// The constructor always overwrites this empty default, so passing a null EditorName
        /// leaves it null.
        /// </summary>
        protected String editorName = "";

        public String EditorName
        {
            get { return editorName; }
        }

        public PreviewMessage(uint ContextId, String EditorName)
        {
            this.contextId = ContextId;
            this.editorName = EditorName;
        }
    }
}
