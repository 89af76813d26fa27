/*
 * An exception that carries only a message; its constructor is internal, so only this assembly
 * creates it.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [global::System.CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlDomainStreamNotSetException : RepresentationException
    {
        #region Constructors

        internal XmlDomainStreamNotSetException(string message)
            : base(message)
        {
        }

        #endregion
    }
}
