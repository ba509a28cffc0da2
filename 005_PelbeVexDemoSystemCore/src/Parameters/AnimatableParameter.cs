using System;
using System.Xml;
using System.ComponentModel;
namespace PelbeVex.DemoSystem.Core.Parameters
{
    /// <summary>
    /// Handlers receive the same object passed to Set, which is null when the parameter is cleared.
    /// </summary>
    public delegate void AnimatableParameterEvent( object newValue );
    /// <summary>
    /// An class which represents parameters which can be animated, that is have a valid value at every point in the demo.
    /// </summary>
    [TypeConverter( "PelbeVex.DemoSystem.Core.Parameters.AnimatableParameterConverter" )]
    public abstract class AnimatableParameter : Parameter
    {
        public AnimatableParameter( string paramName, bool isRequired ) : base(paramName, isRequired)
        {
        }
    
        /// <summary>
        /// Animatables can be accesed using special Key-Value objects. Accessing them as if they were a float/string would cause no compile-time errors
        /// but generate undefined behaviour in runtime.
        /// You can use these objects to modify them directly during runtime.
        /// </summary>
        [Browsable( false )]
        public object Value
        {
            // The property setter goes straight to the subclass and leaves isPresent and the
            // Change event untouched; use Set when listeners must be told.
            set
            {
                this.set( value );
            }
            get
            {
                return this.get();
            }
        }

        /// <summary>
        /// Rise when the parameter's value has changed.
        /// Parameters are always initialized, so use define if you really want to affect the initial value also.
        /// </summary>
        public event AnimatableParameterEvent Change;

        /// <summary>
        /// Changes the parameter's value
        /// </summary>
        /// <param name="newValue">The new value. This is the actual Key-Value object, not a string/float.</param>
        public void Set( object newValue )
        {
            // A null clears presence but keeps the previously stored value, so get still returns
            // the old one.
            if (newValue == null)
            {
                this.isPresent = false;
            }
            else
            {
                // The value is stored before isPresent is raised, so a cast failure in the
                // subclass leaves presence unchanged and skips the event.
                this.set( newValue );
                this.isPresent = true;
            }
            // Copy-free null check: listeners fire for every call, including null and unchanged
            // values.
            if (Change != null)
            {
                Change( newValue );
            }
        }
        /// <summary>
        /// Gets the parameter's value.
        /// </summary>
        /// <returns>The kew-value object</returns>
        public object Get()
        {
            return this.get();
        }

        /// <summary>
        /// Parses the definition from the given Xml node.
        /// Does most of the time not need to be overidden, but in some cases it might.
        /// </summary>
        /// <param name="xmlData">The xml data.</param>
        /// <returns>true if node was found, false otherwise</returns>
        protected abstract override bool ParseParameter( XmlNode xmlData );
        /// <summary>
        /// Sets the value, which must be of the animatable-specific key-value type.
        /// </summary>
        /// <param name="newValue">The key-value object.</param>
        protected abstract void set(object newValue);
        /// <summary>
        /// Gets the value, which is of the animatable-specific key-value type.
        /// </summary>
        /// <returns>The key-value object.</returns>
        protected abstract object get();
        /// <summary>
        /// Retrieves the definition from the given string.
        /// </summary>
        /// <param name="data">The string to parse.</param>
        public abstract void Parse(String data);

    }
}
