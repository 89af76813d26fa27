using System;
using System.IO;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// An error found while reading an input stream, with its line and column.
    /// </summary>
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlErrorInfo
    {
        #region Fields

        [NonSerialized]
        private readonly Stream _stream;
        private readonly int _lineNumber;
        private readonly int _linePosition;
        private readonly string _message;

        #endregion

        #region Constructors

        internal XmlErrorInfo(Stream stream, int lineNumber, int linePosition, string message)
        {
            _stream = stream;
            _lineNumber = lineNumber;
            _linePosition = linePosition;
            _message = message;
        }

        #endregion

        /// <summary>
        /// The stream the parser read the error from.
        /// </summary>
        public Stream Stream
        {
            get { return _stream; }
        }

        public int LineNumber
        {
            get { return _lineNumber; }
        }

        public int LinePosition
        {
            get { return _linePosition; }
        }

        public string Message
        {
            get { return _message; }
        }
    }
}
