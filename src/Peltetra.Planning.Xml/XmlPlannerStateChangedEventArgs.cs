/*
 * Immutable event data for a planner state change: the previous and current state, the time taken
 * and a message collection. All values are set by internal code at construction and are only read
 * afterwards.
 */
using System;

namespace Peltetra.Planning.Xml
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlPlannerStateChangedEventArgs : EventArgs
    {
        private readonly XmlPlannerState _previousState;
        private readonly XmlPlannerState _currentState;
        private readonly TimeSpan _timeTaken;
        private readonly XmlPlannerMessageCollection _messages;

        internal XmlPlannerStateChangedEventArgs(
            XmlPlannerState previousState,
            XmlPlannerState currentState,
            TimeSpan timeTaken,
            XmlPlannerMessageCollection messages)
        {
            _previousState = previousState;
            _currentState = currentState;
            _timeTaken = timeTaken;
            _messages = messages;
        }

        public XmlPlannerState PreviousState
        {
            get
            {
                return _previousState;
            }
        }

        public XmlPlannerState CurrentState
        {
            get
            {
                return _currentState;
            }
        }

        public TimeSpan TimeTaken
        {
            get
            {
                return _timeTaken;
            }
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
