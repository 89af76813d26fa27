/*
 * A message that also stores an integer position in its source, so HasPosition is always true and
 * Position returns the stored value.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class MessageWithPosition<T> : Message<T>
    {
        private readonly int _position;

        internal MessageWithPosition(T source, MessageType type, MessageCode code, int position)
            : base(source, type, code)
        {
            _position = position;
        }

        public override bool HasPosition
        {
            get { return true; }
        }

        public override int Position
        {
            get { return _position; }
        }
    }
}
