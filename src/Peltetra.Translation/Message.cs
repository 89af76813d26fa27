/*
 * Abstract base for a translation message, pairing the element it concerns with a message type and
 * code; subclasses decide whether a position exists.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public abstract class Message<T>
    {
        private readonly T _source;
        private readonly MessageType _type;
        private readonly MessageCode _code;

        protected internal Message(T source, MessageType type, MessageCode code)
        {
            _source = source;
            _type = type;
            _code = code;
        }

        /// <summary>
        /// Test HasPosition before reading Position, since a subclass may throw when there is none.
        /// </summary>
        public abstract bool HasPosition { get; }
        public abstract int Position { get; }

        public T Source
        {
            get { return _source; }
        }

        public MessageType Type
        {
            get { return _type; }
        }

        public MessageCode Code
        {
            get { return _code; }
        }
    }
}
