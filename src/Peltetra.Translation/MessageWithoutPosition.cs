/*
 * A message with no position: HasPosition is false and reading Position throws
 * InvalidOperationException, so callers must check HasPosition first.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class MessageWithoutPosition<T> : Message<T>
    {
        internal MessageWithoutPosition(T source, MessageType type, MessageCode code) : base(source, type, code) { }

        public override bool HasPosition
        {
            get { return false; }
        }

        public override int Position
        {
            get { throw new InvalidOperationException(); }
        }
    }
}
