/*
 * Turns a state into a bit set of selectable actions. The activation table is indexed by fact,
 * operator and precondition slot, and each entry is a bit row over that operator's actions; for
 * every true fact the matching rows are ORed into one scratch row per operator and slot. A
 * subclass then merges those rows into the selection list, whose bit i stands for action i. Both
 * buffers are allocated once and reused, so the array returned by GetActionSelectionList is
 * overwritten by the next call.
 */
using System;
namespace Peltetra.Core {

    /// <summary>
    /// Selects actions on the basis of the facts which hold in a given state.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public abstract class ActionSelector {
        private readonly int _operatorCount;
        private readonly int[] _preconditionCounts;
        private readonly int _actionCount;
        private readonly int[] _actionCounts;
        /// <summary>
        /// Indexed as [fact][operator][precondition slot][word]; its length gives the number of
        /// facts scanned in each state.
        /// </summary>
        private readonly int[][][][] _actionActivationTable;
        private readonly int _factCount;

        /// <summary>
        /// Per-call scratch rows indexed as [operator][slot][word], holding the actions that at
        /// least one true fact enables in that slot.
        /// </summary>
        private int[][][] _actionActivationRow;
        private int[] _actionSelectionList;

        protected abstract void FillActionSelectionList(int[] actionSelectionList, int[][][] actionActivationRow, int[] actionCounts);

        protected ActionSelector(
            int operatorCount, int[] preconditionCounts, int actionCount, int[] actionCounts, int[][][][] actionActivationTable
        ) {
            _operatorCount = operatorCount;
            _preconditionCounts = preconditionCounts;
            _actionCount = actionCount;
            _actionCounts = actionCounts;
            _actionActivationTable = actionActivationTable;
            _factCount = actionActivationTable.Length;

            CreateActionActivationRow();
            CreateActionSelectionList();
        }

        private void CreateActionActivationRow() {
            _actionActivationRow = new int[_operatorCount][][];

            for (int i = 0; i < _operatorCount; i++) {
                int actionCount = _actionCounts[i];
                int preconditionCount = _preconditionCounts[i];
                _actionActivationRow[i] = new int[preconditionCount][];
                for (int j = 0; j < preconditionCount; j++) {
                    // One bit per action of the operator, rounded up to whole words; 40 actions
                    // need (40 + 31) / 32 = 2 words.
                    int rowLength = (actionCount + 31) / 32;
                    _actionActivationRow[i][j] = new int[rowLength];
                }
            }
        }

        private void ClearActionActivationRow() {
            for (int i = 0; i < _operatorCount; i++) {
                int preconditionCount = _preconditionCounts[i];
                for (int j = 0; j < preconditionCount; j++) {
                    int[] bits = _actionActivationRow[i][j];
                    Array.Clear(bits, 0, bits.Length);
                }
            }
        }

        private void FillActionActivationRow(State state) {
            int[] stateFacts = state.Facts;

            ClearActionActivationRow();
            for (int i = 0; i < _factCount; i++) {
                // Only true facts contribute, and their rows are combined with OR, so an action is
                // enabled in a slot as soon as any true fact enables it there.
                if ((stateFacts[i / 32] & (0x01 << (i % 32))) != 0) {
                    int[][][] pcond = _actionActivationTable[i];

                    for (int j = 0; j < _operatorCount; j++) {
                        int[][] prow = pcond[j];//Facts then action activation rows
                        int prows = prow.Length;

                        for (int k = 0; k < prows; k++) {
                            int[] act = prow[k]; //Action set for current fact-operator combination, stored in bits
                            int actLength = act.Length;

                            for (int m = 0; m < actLength; m++) {
                                _actionActivationRow[j][k][m] |= act[m];
                            }
                        }
                    }
                }
            }
        }

        private void CreateActionSelectionList() {
            int actionSelectionListLength = (_actionCount + 31) / 32;
            _actionSelectionList = new int[actionSelectionListLength];

            for (int i = 0; i < actionSelectionListLength; i++) {
                // Starts with every bit set, so a subclass can narrow the list by ANDing rows into
                // it; bits past the last action stay set as well.
                _actionSelectionList[i] = -1;
            }
        }

        private void ClearActionSelectionList() {
            for (int listLength = _actionSelectionList.Length, i = 0; i < listLength; i++) {
                _actionSelectionList[i] = -1;
            }
        }

        /// <summary>
        /// Gets an action selection list in the given state. State must be of the same type as the one from which
        /// Action Activation Table was constructed.
        /// </summary>
        /// <param name="state">The state in which actions are selected.</param>
        /// <returns>Action activation list.</returns>
        public int[] GetActionSelectionList(State state) {
            // The scratch rows must be filled before the list is reset and handed to the subclass,
            // which reads both of them.
            FillActionActivationRow(state);
            ClearActionSelectionList();
            FillActionSelectionList(_actionSelectionList, _actionActivationRow, _actionCounts);

            return _actionSelectionList;
        }
    }
}
