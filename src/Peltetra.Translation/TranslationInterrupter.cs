/*
 * Specializes MessageCounters so that invoking InterruptTranslation stops translation by throwing
 * a GenerationException, which carries the localized generation-errors message and the
 * MessageManager given at construction.
 */
using Peltetra.Representation;

namespace Peltetra.Translation {
    using System;

    [Serializable]
    internal sealed class TranslationInterrupter<TType, TPred, TFunc, TOp, TObj, TFact, TVar> : MessageCounters {
        private readonly Resources _resources;
        private readonly MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _messages;

        internal TranslationInterrupter(Resources resources, MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> messages) {
            _resources = resources;
            _messages = messages;
        }

        internal override void InterruptTranslation() {
            throw new GenerationException<TType, TPred, TFunc, TOp, TObj, TFact, TVar>(_resources.GenerationErrorsFound, _messages);
        }
    }
}
