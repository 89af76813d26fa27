/*
 * Keeps an action selected only if its bit is set in every precondition row of its operator, that
 * is, when each of its precondition slots is enabled by some true fact. The operators' action bits
 * are packed back to back in the selection list, so operator n's bits start right after those of
 * operator n - 1 and may begin in the middle of a word.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// Requires that actions using a particular fact are found at least once.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ConjunctionActionSelector : ActionSelector {

        public ConjunctionActionSelector(
            int operatorCount, int[] preconditionCounts, int actionCount, int[] actionCounts, int[][][][] actionActivationTable
        )
            : base(operatorCount, preconditionCounts, actionCount, actionCounts, actionActivationTable) {
        }

        /// <summary>
        /// Narrows the action selection list down to the actions found in every precondition row
        /// of their operator.
        /// </summary>
        /// <param name="actionSelectionList">Action activation list made up from all relevant actions.</param>
        /// <param name="actionActivationRow">Set of actions related to fulfilled facts
        /// grouped according to particular facts.</param>
        /// <param name="actionCounts">Number of actions of each operator.</param>
        protected override void FillActionSelectionList(
            int[] actionSelectionList, int[][][] actionActivationRow, int[] actionCounts
        ) {
            int actionRowLength;
            int preconditionSize;
            int lastActionRow;
            int i, action;
            uint unsignedAction;
            // shiftMinusOne is the bit offset inside word bitestIndex where the current operator's
            // actions begin; both values carry over from one operator to the next.
            int shiftMinusOne = 0;
            int bitestIndex = 0;
            int actionSelectionIndex = 0;
            int bitesCanBeFilled = 0;
            int operatorCount = actionActivationRow.Length;

            //Cut the matrix for each operator independently.
            for (int operatorIndex = 0; operatorIndex < operatorCount; operatorIndex++) {
                int[][] operatorActionRows = actionActivationRow[operatorIndex];
                actionRowLength = actionCounts[operatorIndex];
                int actionRowBits = actionRowLength;

                foreach (var precondAction in operatorActionRows) {
                    actionSelectionIndex = bitestIndex;
                    actionRowBits = actionRowLength;
                    preconditionSize = precondAction.Length;
                    lastActionRow = preconditionSize - 1;

                    for (i = 0; i < preconditionSize; i++) {
                        action = precondAction[i];

                        // bitesCanBeFilled is the number of bits left in the current word for this
                        // operator; when the operator starts mid-word, the OR with uint.MaxValue
                        // >> bitesCanBeFilled sets the low shiftMinusOne bits so the AND leaves
                        // the previous operator's bits alone.
                        bitesCanBeFilled = 32 - shiftMinusOne;

                        if (bitesCanBeFilled == 32) {
                            actionSelectionList[actionSelectionIndex] &= action << shiftMinusOne;
                        } else {
                            actionSelectionList[actionSelectionIndex] &= action << shiftMinusOne | (int)(uint.MaxValue >> bitesCanBeFilled);
                        }
                        // A row word that does not fit into the remaining bits spills its high
                        // part into the next word, where it is ANDed together with -1 <<
                        // shiftMinusOne so the bits above the spill keep their value.
                        if (i != lastActionRow || actionRowBits > bitesCanBeFilled) {
                            actionSelectionIndex++;

                            if (bitesCanBeFilled != 32) {
                                unsignedAction = (uint)action;
                                actionSelectionList[actionSelectionIndex] &= (int)(unsignedAction >> bitesCanBeFilled) | -1 << shiftMinusOne;
                            }
                            if (i != lastActionRow) {
                                actionRowBits -= 32;
                            }
                        }
                    }
                }

                // Worked case with operators of 40 and 10 actions: operator 0 fills word 0 and 8
                // bits of word 1, so shiftMinusOne becomes 8; operator 1 then occupies bits 8 to
                // 17 of word 1 and shiftMinusOne ends at 18. An operator with no precondition row
                // or no action moves on by its action count all the same.
                bitestIndex += (shiftMinusOne + actionRowLength) / 32;
                shiftMinusOne = (shiftMinusOne + actionRowLength) % 32;

                if (shiftMinusOne != 32 && shiftMinusOne != 0) {
                    actionSelectionList[bitestIndex] |= -1 << shiftMinusOne; //Leave the bits of the following operators unrestricted
                }
            }
        }
    }
}
