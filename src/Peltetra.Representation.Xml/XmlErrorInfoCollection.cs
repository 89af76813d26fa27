using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// The errors found by an <see cref="XmlParser"/>, in the order they were found.
    /// </summary>
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlErrorInfoCollection : ReadOnlyCollection<XmlErrorInfo>
    {
        #region Constructors

        internal XmlErrorInfoCollection()
            : base(new List<XmlErrorInfo>())
        {
        }

        #endregion

        internal void Add(Stream stream, int lineNumber, int linePosition, string message)
        {
            Items.Add(new XmlErrorInfo(stream, lineNumber, linePosition, message));
        }
    }
}
