using System;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// Represents the error that occurs when the input breaks the XML rules or the input schema.
    /// </summary>
    [global::System.CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlErrorsFoundException : RepresentationException
    {
        #region Fields

        private readonly XmlErrorInfoCollection _errors;

        #endregion

        #region Constructors

        internal XmlErrorsFoundException(string message, XmlErrorInfoCollection errors)
            : base(message)
        {
            _errors = errors;
        }

        #endregion

        /// <summary>
        /// The errors found, with their stream, line and column.
        /// </summary>
        public XmlErrorInfoCollection Errors
        {
            get { return _errors; }
        }
    }
}
