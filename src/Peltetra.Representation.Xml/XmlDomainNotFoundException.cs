using System;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// Represents the error that occurs when no problem definition is found although one is required.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlDomainNotFoundException : RepresentationException
    {
        internal XmlDomainNotFoundException(String message)
            : base(message)
        {

        }
    }
}
