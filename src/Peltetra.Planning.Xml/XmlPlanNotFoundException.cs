using System;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// The exception thrown when the planner found no plan; its messages tell why.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlPlanNotFoundException : Exception
    {
        private readonly XmlPlannerMessageCollection _messages;

        internal XmlPlanNotFoundException(string message, XmlPlannerMessageCollection messages)
            : base(message)
        {
            _messages = messages;
        }

        public XmlPlannerMessageCollection Messages
        {
            get
            {
                return _messages;
            }
        }
    }
}
