/*
 * Condition that combines several conditions with logical OR, evaluating them in array order and
 * stopping at the first that holds, so later ones may not run.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class MultipleConditionDisjunction : ICondition
    {
        private readonly ICondition[] _conditions;

        public MultipleConditionDisjunction(ICondition[] conditions)
        {
            _conditions = conditions;
        }

        public bool IsTrueIn(State state)
        {
            foreach (ICondition condition in _conditions)
            {
                if (condition.IsTrueIn(state))
                {
                    return true;
                }
            }
            // This is reached only when no condition held, so an empty array gives false.
            return false;
        }

        public override string ToString()
        {
            return string.Join(" or ", Array.ConvertAll(_conditions, condition => "(" + condition + ")"));
        }
    }
}
