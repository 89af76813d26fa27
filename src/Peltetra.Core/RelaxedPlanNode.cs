/*
 * Wraps one chosen action of a relaxed plan; the planner links these nodes through Next from the
 * lowest layer level upward.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// A node in a simple list and a constructable part of the relaxed plan itself
    /// represented by the final instance of a <see cref="NodeList&lt;RelaxedPlanNode&gt;"/>.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class RelaxedPlanNode : Node<RelaxedPlanNode> {
        public const RelaxedPlanNode None = null;

        public readonly Action Action;

        internal RelaxedPlanNode(Action action) {
            this.Action = action;
        }
    }
}
