/*
 * Defines a serializable exception whose parameterless and inner-exception-only constructors take
 * their message from a resource string looked up under the current UI culture.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace Peltetra.Representation
{

    [Serializable]
    [CLSCompliant(true)]
    public class RepresentationException : Exception
    {
        /// <summary>
        /// Delegates to the inner-exception constructor with null, so it also gets the resource
        /// message rather than the default one from Exception.
        /// </summary>
        public RepresentationException() : this((Exception)null) { }
        public RepresentationException(string message) : base(message, null) { }
        public RepresentationException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Creates a new Resources on every call, whose ResourceManager takes its base name from
        /// the Resources type.
        /// </summary>
        public RepresentationException(Exception innerException) : base((new Resources()).RetrievingErrorFound, innerException) { }
        protected RepresentationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    internal sealed class Resources
    {
        private readonly ResourceManager _resources;

        internal Resources()
        {
            _resources = new ResourceManager(GetType());
        }

        internal string RetrievingErrorFound
        {
            get { return _resources.GetString("RetrievingErrorFound", Culture); }
        }

        static CultureInfo Culture
        {
            get { return CultureInfo.CurrentUICulture; }
        }
    }

}
