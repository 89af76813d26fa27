/*
 * An exception that carries the message manager holding the messages gathered during generation,
 * so a caller who catches it can inspect every recorded warning and error. The manager is written
 * to serialization data under one key by GetObjectData. The private constructor reads it back
 * under that same key. This lets the manager travel with the base exception state.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class GenerationException<TType, TPred, TFunc, TOp, TObj, TFact, TVar> : Exception
    {
        private const string MessagesName = "messages";

        private readonly MessageManager<
            TType, TPred, TFunc, TOp, TObj, TFact, TVar> _messages;

        internal GenerationException(string message, MessageManager<
            TType, TPred, TFunc, TOp, TObj, TFact, TVar> messages)
            : this(message, null, messages)
        {
        }

        internal GenerationException(string message, Exception innerException,
            MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> messages)
            : base(message, innerException)
        {
            _messages = messages;
        }

        /// <summary>
        /// Serialization constructor that reads the manager under the key GetObjectData writes and
        /// casts it to the exact generic manager type.
        /// </summary>
        private GenerationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            var type = typeof(MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar>);
            object messages = info.GetValue(MessagesName, type);

            _messages = (MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar>)messages;
        }

        public MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> Messages
        {
            get { return _messages; }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Base state is written first, then the manager under MessagesName.
            info.AddValue(MessagesName, _messages);
        }
    }
}
