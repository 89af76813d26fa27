/*
 * A planner message with only a type and text: HasFileInfo is false and each file-location
 * property throws InvalidOperationException, so callers check HasFileInfo before reading them. In
 * sorting it goes after any message that has file information.
 */
using System;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    internal sealed class XmlPlannerMessageWithoutFileInfo : XmlPlannerMessage
    {
        internal XmlPlannerMessageWithoutFileInfo(
            XmlPlannerMessageType type,
            string text)
            : base(type, text)
        {
        }

        public override Boolean HasFileInfo
        {
            get
            {
                return false;
            }
        }

        public override XmlPlannerMessageFileType FileType
        {
            get
            {
                // There is no file type to give; the getters below throw for the same reason.
                throw new InvalidOperationException();
            }
        }

        public override string FilePath
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public override int LineNumber
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public override int LinePosition
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Messages with file information come first, as XmlPlannerMessageWithFileInfo.CompareTo says.
        /// </summary>
        public override int CompareTo(XmlPlannerMessage other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Returning 1 puts this message after one with file information; two messages without
            // it are ordered by the base comparison.
            return other.HasFileInfo ? 1 : base.CompareTo(other);
        }
    }
}
