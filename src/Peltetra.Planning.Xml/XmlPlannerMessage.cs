/*
 * Base for planner messages: each carries a message type and text, and subclasses say whether
 * file, line and column details exist. The default ordering sorts by message type, then by text
 * with string.CompareTo. Subclasses may override it to sort by location first.
 */
using System;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public abstract class XmlPlannerMessage : IComparable<XmlPlannerMessage>
    {
        private readonly XmlPlannerMessageType _type;
        private readonly string _text;

        protected internal XmlPlannerMessage(
            XmlPlannerMessageType type,
            string text)
        {
            _type = type;
            _text = text;
        }

        public XmlPlannerMessageType Type
        {
            get
            {
                return _type;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
        }

        public abstract Boolean HasFileInfo { get; }

        public abstract XmlPlannerMessageFileType FileType { get; }

        public abstract string FilePath { get; }

        public abstract int LineNumber { get; }

        public abstract int LinePosition { get; }

        public virtual int CompareTo(XmlPlannerMessage other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Subtracting the enum values gives a signed difference, so lower type values sort
            // first.
            int result = _type - other._type;
            if (result == 0)
            {
                result = _text.CompareTo(other._text);
            }
            return result;
        }
    }
}
