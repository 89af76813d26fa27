/*
 * Holds one relaxed planning outcome: whether the goals were reachable, the number of achiever
 * picks, the first plan node and a bit set of plan actions by id. The bit set is the planner's own
 * buffer, so all fields change on the next Plan call.
 */
using System;

namespace Peltetra.Core {
    /// <summary>
    /// Encapsulates the result given by a RelaxedPlanner run.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class RelaxedPlannerResult {
        public bool PlanFound;
        public int PlanLength;
        public RelaxedPlanNode FirstPlanNode;
        public readonly int[] PlanActionList;

        internal RelaxedPlannerResult(int[] planActionList) {
            PlanActionList = planActionList;
            PlanFound = true;
        }

        internal void Clear() {
            PlanFound = true;
            PlanLength = 0;
            FirstPlanNode = null;
            Array.Clear(PlanActionList, 0, PlanActionList.Length);
        }
    }
}
