/*
 * Effect that applies several effects to one state in array order, each receiving the same state
 * object after the previous one has run.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class MultipleEffectList : IEffect
    {
        private readonly IEffect[] _effects;

        public MultipleEffectList(IEffect[] effects)
        {
            _effects = effects;
        }

        public void ApplyTo(State state)
        {
            foreach (IEffect effect in _effects)
            {
                effect.ApplyTo(state);
            }
        }

        public override string ToString()
        {
            // An empty list prints as an empty string.
            return string.Join("; ", Array.ConvertAll(_effects, effect => effect.ToString()));
        }
    }
}
