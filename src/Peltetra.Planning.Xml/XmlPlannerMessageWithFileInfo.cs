/*
 * Message variant that records which file, path, line and column it refers to. Its ordering puts
 * located messages before the others and sorts them by file type, then line, then column, and only
 * then by the base message type and text.
 */
using System;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    internal sealed class XmlPlannerMessageWithFileInfo : XmlPlannerMessage
    {
        private readonly XmlPlannerMessageFileType _fileType;
        private readonly string _filePath;
        private readonly int _lineNumber;
        private readonly int _linePosition;

        internal XmlPlannerMessageWithFileInfo(
            XmlPlannerMessageType type,
            string text,
            XmlPlannerMessageFileType fileType,
            string filePath,
            int lineNumber,
            int linePosition)
            : base(type, text)
        {
            _fileType = fileType;
            _filePath = filePath;
            _lineNumber = lineNumber;
            _linePosition = linePosition;
        }

        public override Boolean HasFileInfo
        {
            get
            {
                return true;
            }
        }

        public override XmlPlannerMessageFileType FileType
        {
            get
            {
                return _fileType;
            }
        }

        public override string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        public override int LineNumber
        {
            get
            {
                return _lineNumber;
            }
        }

        public override int LinePosition
        {
            get
            {
                return _linePosition;
            }
        }

        private int CompareToWithFileInfo(XmlPlannerMessage other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            int result = _fileType - other.FileType;
            if (result == 0)
            {
                result = _lineNumber - other.LineNumber;
                if (result == 0)
                {
                    result = _linePosition - other.LinePosition;
                    if (result == 0)
                    {
                        // Messages at equal locations fall back to the base ordering by message
                        // type and text.
                        result = base.CompareTo(other);
                    }
                }
            }
            return result;
        }

        public override int CompareTo(XmlPlannerMessage other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            int result = 0;

            // A message without file info always ranks after this one, because -1 is returned
            // without reading any of its fields.
            if (other.HasFileInfo)
            {
                result = CompareToWithFileInfo(other);
            }
            else
            {
                result = -1;
            }

            return result;
        }
    }
}
