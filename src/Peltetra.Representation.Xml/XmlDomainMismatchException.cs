using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// XmlDomainMismatchException is thrown when the XML representation does not match the domain.
    /// </summary>
    [Serializable, System.CLSCompliant(true)]
    public sealed class XmlDomainMismatchException : RepresentationException
    {
        #region Constructor

        /// <summary>
        /// The internal constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        internal XmlDomainMismatchException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The deserialization constructor.
        /// </summary>
        /// <param name="info">
        /// The SerializationInfo that holds the serialized object data 
        /// about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The StreamingContext that contains contextual information 
        /// about the source or destination.
        /// </param>
        private XmlDomainMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
