/*
 * Condition that combines several conditions with logical AND, evaluating them in array order
 * against the same state and stopping at the first failure.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class MultipleConditionConjunction : ICondition
    {
        private readonly ICondition[] _conditions;

        public MultipleConditionConjunction(ICondition[] conditions)
        {
            _conditions = conditions;
        }

        public bool IsTrueIn(State state)
        {
            foreach (ICondition condition in _conditions)
            {
                if (!condition.IsTrueIn(state))
                {
                    return false;
                }
            }
            // This is reached only if every condition passed, so an empty array yields true.
            return true;
        }

        public override string ToString()
        {
            // Each part is parenthesized, e.g. "(1 < v0) and (gv2 < 0)"; an empty array yields an
            // empty string.
            return string.Join(" and ", Array.ConvertAll(_conditions, condition => "(" + condition + ")"));
        }
    }
}
