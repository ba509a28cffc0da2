using System;

namespace PelbeVex.DemoSystem.Core.Controllers
{
    /// <summary>
    /// Excepción para falta de parámetros en el XML del SequenceController
    /// </summary>
    public class NoSequenceDataSpecifiedException : Exception
    {
        /// <summary>
        /// The message embeds the full OuterXml of the failing node so the bad element can be
        /// located.
        /// </summary>
        public NoSequenceDataSpecifiedException(string SequenceText)
            :
            base(String.Format("There was no \"sequencedata\" in sequence controller: {0}.",SequenceText))
        {}
    }

    /// <summary>
    /// Excepción para falta de parámetros en el XML del SequenceController
    /// </summary>
    public class NoAnimControllersSpecifiedException : Exception
    {
        /// <summary>
        /// Same as the previous exception, but raised when &lt;animatorcontrollers&gt; is absent.
        /// </summary>
        public NoAnimControllersSpecifiedException(string SequenceText)
            :
            base(String.Format("There was no \"animatorcontrollers\" in sequence controller: {0}.", SequenceText))
        { }
    }
}
