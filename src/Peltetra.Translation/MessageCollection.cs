/*
 * Collects messages about one kind of source element and counts them by kind, while also raising
 * the counters shared by every collection of a manager. Each Add overload builds a message with or
 * without a position and routes it to a private or internal helper that appends it and updates
 * both counts. The fatal variants then ask the shared counters to interrupt translation at once.
 * NotifyErrors interrupts only if this collection holds an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class MessageCollection<T> : IEnumerable<Message<T>>
    {
        /// <summary>
        /// Shared with sibling collections, so its totals span all of them, while the three fields
        /// below count this collection only.
        /// </summary>
        private readonly MessageCounters _counters;

        private int _semanticWarningCount;
        private int _semanticErrorCount;
        private int _syntacticErrorCount;
        private readonly IList<Message<T>> _messages;

        internal MessageCollection(MessageCounters counters)
        {
            _counters = counters;
            _messages = new List<Message<T>>();
        }

        /// <summary>
        /// Messages are kept in insertion order.
        /// </summary>
        public Message<T> this[int index]
        {
            get { return _messages[index]; }
        }

        public int Count
        {
            get { return _messages.Count; }
        }

        public int SemanticWarningCount
        {
            get { return _semanticWarningCount; }
        }

        public int SemanticErrorCount
        {
            get { return _semanticErrorCount; }
        }

        public int SyntacticErrorCount
        {
            get { return _syntacticErrorCount; }
        }

        /// <summary>
        /// Warnings are not included.
        /// </summary>
        public int TotalErrorCount
        {
            get { return _semanticErrorCount + _syntacticErrorCount; }
        }

        /// <summary>
        /// Unlike the error helpers this one is internal, so a caller can add a prebuilt warning
        /// message.
        /// </summary>
        internal void AddSemanticWarning(Message<T> message)
        {
            _messages.Add(message);
            _semanticWarningCount++;
            _counters.SemanticWarnings++;
        }

        internal void AddSemanticWarning(T source, MessageCode code)
        {
            AddSemanticWarning(new MessageWithoutPosition<T>(
                source, MessageType.SemanticWarning, code));
        }

        internal void AddSemanticWarning(T source, MessageCode code, int position)
        {
            AddSemanticWarning(new MessageWithPosition<T>(
                source, MessageType.SemanticWarning, code, position));
        }

        private void AddSemanticError(Message<T> message)
        {
            _messages.Add(message);
            _semanticErrorCount++;
            _counters.SemanticErrors++;
        }

        internal void AddSemanticError(T source, MessageCode code)
        {
            AddSemanticError(new MessageWithoutPosition<T>(
                source, MessageType.SemanticError, code));
        }

        internal void AddSemanticError(T source, MessageCode code, int position)
        {
            AddSemanticError(new MessageWithPosition<T>(
                source, MessageType.SemanticError, code, position));
        }

        /// <summary>
        /// The error is stored and counted before the interruption, so it is already present
        /// whatever InterruptTranslation then does.
        /// </summary>
        internal void AddSemanticFatalError(T source, MessageCode code, int position)
        {
            AddSemanticError(source, code, position);
            _counters.InterruptTranslation();
        }

        internal void AddSemanticFatalError(T source, MessageCode code)
        {
            AddSemanticError(source, code);
            _counters.InterruptTranslation();
        }

        private void AddSyntacticError(Message<T> message)
        {
            _messages.Add(message);
            _syntacticErrorCount++;
            _counters.SyntacticErrors++;
        }

        internal void AddSyntacticError(T source, MessageCode code)
        {
            AddSyntacticError(new MessageWithoutPosition<T>(
                source, MessageType.SyntacticError, code));
        }

        internal void AddSyntacticError(T source, MessageCode code, int position)
        {
            AddSyntacticError(new MessageWithPosition<T>(
                source, MessageType.SyntacticError, code, position));
        }

        internal void AddSyntacticFatalError(T source, MessageCode code, int position)
        {
            AddSyntacticError(source, code, position);
            _counters.InterruptTranslation();
        }

        internal void AddSyntacticFatalError(T source, MessageCode code)
        {
            AddSyntacticError(source, code);
            _counters.InterruptTranslation();
        }

        /// <summary>
        /// Looks only at this collection's errors; MessageManager.NotifyErrors looks at the shared
        /// totals.
        /// </summary>
        internal void NotifyErrors()
        {
            if (TotalErrorCount > 0)
                _counters.InterruptTranslation();
        }

        /// <summary>
        /// Yields messages in the order they were added.
        /// </summary>
        public IEnumerator<Message<T>> GetEnumerator()
        {
            return _messages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
