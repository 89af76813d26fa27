using System;
using System.Collections.Generic;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// The messages a planner run produced: parser errors, errors and warnings.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlPlannerMessageCollection : IEnumerable<XmlPlannerMessage>
    {
        private readonly List<XmlPlannerMessage> _messages = new List<XmlPlannerMessage>();

        internal XmlPlannerMessageCollection()
        {
        }

        public int Count
        {
            get
            {
                return _messages.Count;
            }
        }

        /// <summary>
        /// Gets the number of parser errors and errors.
        /// </summary>
        public int TotalErrorCount
        {
            get
            {
                return Count - WarningCount;
            }
        }

        public int WarningCount
        {
            get
            {
                return _messages.FindAll(message => message.Type == XmlPlannerMessageType.Warning).Count;
            }
        }

        internal void Add(XmlPlannerMessage message)
        {
            _messages.Add(message);
        }

        /// <summary>
        /// Sorts the messages: those with file information first, by file, line and column.
        /// </summary>
        public void Sort()
        {
            _messages.Sort();
        }

        public IEnumerator<XmlPlannerMessage> GetEnumerator()
        {
            return _messages.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
