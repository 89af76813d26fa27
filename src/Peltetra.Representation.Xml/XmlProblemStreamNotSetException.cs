/*
 * Exception for a problem stream that has not been set; its internal constructor means only this
 * assembly can create it.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [global::System.CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlProblemStreamNotSetException : RepresentationException
    {
        #region Constructors

        internal XmlProblemStreamNotSetException(string message)
            : base(message)
        {
        }

        #endregion
    }
}
