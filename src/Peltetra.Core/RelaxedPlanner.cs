/*
 * Estimates a plan for reaching the goal facts from a state while ignoring deletions. It grows a
 * relaxed planning graph: fact layer 0 holds the state's true facts, an action enters the next
 * action layer once all its precondition facts are reached, and its additions form the following
 * fact layer, until every goal is reached or a layer adds nothing new. Goals are then grouped by
 * the layer that first reached them, and extraction walks down from the top, taking each open
 * goal's achiever and turning its preconditions into goals on their own first layers.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// One instance keeps a whole run in its fields, so calls to Plan must not overlap, and each
    /// call overwrites the result returned before.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class RelaxedPlanner {
        private readonly int _factCount;
        /// <summary>
        /// One node per fact, shared by all layers; a node's LayerIndex is the first layer in which
        /// the fact appears.
        /// </summary>
        private FactLayerNode[] _factLayerNodes;
        private Layer<FactLayerNode> _lastFactLayer;
        /// <summary>
        /// Indexed by layer level; each list holds the goals first reached on that level and is
        /// extended with subgoals during extraction.
        /// </summary>
        private NodeList<FactLayerNode>[] _goalSets;

        private readonly int _actionCount;
        private ActionLayerNode[] _actionLayerNodes;

        /// <summary>
        /// Chain of precondition-free actions, built once and reused as the start of every action
        /// layer 0.
        /// </summary>
        private ActionLayerNode _firstUnpreconditionedActionLayerNode;
        private ActionLayerNode _lastUnpreconditionedActionLayerNode;
        private Layer<ActionLayerNode> _lastActionLayer;

        private readonly int _goalCount;
        private int _reachedGoalCount;

        private readonly int _operatorCount;
        private readonly int[] _actionCounts;
        private readonly int[][][][] _actionActivationTable;

        private readonly int[] _actionSelectionList;

        private bool _planFound;
        private readonly int[] _planActionList;
        private readonly RelaxedPlannerResult _result;

        public RelaxedPlanner(
            int factCount, Action[] actions, int operatorCount, int[] actionCounts, int[][][][] actionActivationTable,
            int goalCount, int[] goals
        ) {
            _factCount = factCount;
            // goals is a fact bit set and must hold at least (factCount + 31) / 32 words.
            CreateFactNodes(goals);
            _actionCount = actions.Length;
            CreateActionNodes(actions);
            _operatorCount = operatorCount;
            _goalCount = goalCount;
            _actionCounts = actionCounts;
            _actionActivationTable = actionActivationTable;

            // One bit per action, rounded up to whole words; 70 actions need 3 words.
            int selectionListLength = (_actionCount + 31) / 32;
            _actionSelectionList = new int[selectionListLength];
            _planActionList = new int[selectionListLength];
            _result = new RelaxedPlannerResult(_planActionList);
        }

        private void CreateFactNodes(int[] goals) {
            _factLayerNodes = new FactLayerNode[_factCount];

            for (int i = 0; i < _factCount; i++) {
                bool isGoal = (goals[i / 32] & (0x01 << (i % 32))) != 0;
                _factLayerNodes[i] = new FactLayerNode(i, isGoal);
            }
        }

        private void CreateActionNodes(Action[] actions) {
            Action action;
            ActionLayerNode actionLayerNode = null;

            _actionLayerNodes = new ActionLayerNode[_actionCount];
            for (int i = 0; i < _actionCount; i++) {
                action = actions[i];

                if (action != null) {
                    // These nodes get layer 0 here; Clear skips them, so they stay on layer 0 and
                    // Layer.Add never admits them again.
                    if (action.Preconditions.Length == 0) {
                        actionLayerNode = new ActionLayerNode(0, action);
                        if (_firstUnpreconditionedActionLayerNode == null) {
                            _firstUnpreconditionedActionLayerNode = actionLayerNode;
                        } else {
                            _lastUnpreconditionedActionLayerNode.Next = actionLayerNode;
                        }
                        _lastUnpreconditionedActionLayerNode = actionLayerNode;
                    } else {
                        actionLayerNode = new ActionLayerNode(action);
                    }
                    _actionLayerNodes[i] = actionLayerNode;
                }
            }
        }

        /// <summary>
        /// Builds the bit set of actions that use factIndex in any precondition slot, ORing the
        /// fact's rows into a zeroed list with the same operator packing as
        /// ConjunctionActionSelector. Bit positions match action ids only when actions are numbered
        /// operator by operator in the order of actionCounts; with operators of 40 and 10 actions,
        /// operator 1's first action is bit 8 of word 1, that is id 40.
        /// </summary>
        private void SelectActions(int factIndex) {
            int[][][] preconditionConditionOperatorActivationDimention = _actionActivationTable[factIndex];
            int actionRowLength;
            int preconditionSize;
            int lastActionRow;
            int action;
            uint unsignedAction;
            int shiftMinusOne = 0;
            int bitestIndex = 0;
            int actionSelectionIndex = 0;
            int bitesCanBeFilled = 0;

            int actionCount = 0;

            Array.Clear(_actionSelectionList, 0, _actionSelectionList.Length);

            //Cut the matrix for each operator independently.
            for (int operatorIndex = 0; operatorIndex < _operatorCount; operatorIndex++) {
                int[][] preconditionConditionActivationDimention = preconditionConditionOperatorActivationDimention[operatorIndex];

                actionCount = _actionCounts[operatorIndex];
                actionRowLength = actionCount;

                foreach (var actionRow in preconditionConditionActivationDimention) {
                    actionSelectionIndex = bitestIndex;
                    actionRowLength = actionCount;

                    preconditionSize = actionRow.Length;
                    lastActionRow = preconditionSize - 1;
                    for (int i = 0; i < preconditionSize; i++) {
                        action = actionRow[i];

                        _actionSelectionList[actionSelectionIndex] |= action << shiftMinusOne;

                        bitesCanBeFilled = 32 - shiftMinusOne;

                        if (i != lastActionRow || actionRowLength > bitesCanBeFilled) {
                            actionSelectionIndex++;

                            if (bitesCanBeFilled != 32) {
                                unsignedAction = (uint)action;
                                _actionSelectionList[actionSelectionIndex] |= (int)(unsignedAction >> bitesCanBeFilled);
                            }
                            if (i != lastActionRow) {
                                actionRowLength -= 32;
                            }
                        }
                    }
                }

                // Operators with no precondition row or no action move on by their action count too.
                bitestIndex += (shiftMinusOne + actionCount) / 32;
                shiftMinusOne = (shiftMinusOne + actionCount) % 32;
            }
        }

        /// <summary>
        /// Facts set in the state go into fact layer 0 and the goals among them are counted; a
        /// state with no true fact leaves the layer empty and marks the plan as not found.
        /// </summary>
        private void AddInitialFacts(State initialState) {
            FactLayerNode factLayerNode;

            int[] facts = initialState.Facts;

            for (int i = 0; i < _factCount; i++) {
                if ((facts[i / 32] & (0x01 << (i % 32))) != 0) {
                    factLayerNode = _factLayerNodes[i];
                    _lastFactLayer.Add(factLayerNode);

                    if (factLayerNode.IsGoal) {
                        _reachedGoalCount++;
                    }
                }
            }

            _planFound = _lastFactLayer.FirstNode != null;
        }

        /// <summary>
        /// The stored chain is reused, but a previous run may have appended nodes after its tail,
        /// so the tail's Next is cut before the layer is filled again.
        /// </summary>
        private void AddUnpreconditionedActions() {
            _lastActionLayer.FirstNode = _firstUnpreconditionedActionLayerNode;
            _lastActionLayer.LastNode = _lastUnpreconditionedActionLayerNode;

            if (_lastUnpreconditionedActionLayerNode != null) {
                _lastUnpreconditionedActionLayerNode.Next = null;
            }
        }

        /// <summary>
        /// Each fact is processed once, in the action layer whose index equals the fact's own
        /// layer, so an action's counter rises once per reached precondition and the action joins the layer
        /// when its last precondition arrives. Difficulty sums those layer indexes: preconditions
        /// reached on fact layers 0 and 2 give 2.
        /// </summary>
        private void AddReachedActions(int factIndex) {
            ActionLayerNode actionLayerNode;
            int time = _lastActionLayer.Index;

            SelectActions(factIndex);
            for (int i = 0; i < _actionCount; i++) {
                // A slot activated for all facts (a precondition true from the start and never
                // deleted) is no precondition of the action, so only the action's own facts count.
                if ((_actionSelectionList[i / 32] & (0x01 << (i % 32))) != 0 && Array.IndexOf(_actionLayerNodes[i].Action.Preconditions, factIndex) >= 0) {
                    actionLayerNode = _actionLayerNodes[i];
                    if (++actionLayerNode.ReachedPreconditionsCount == actionLayerNode.Action.Preconditions.Length) {
                        _lastActionLayer.Add(actionLayerNode);
                    }
                    actionLayerNode.Difficulty += time;
                }
            }
        }

        private void AddReachedActions() {
            for (FactLayerNode factLayerNode = _lastFactLayer.FirstNode; factLayerNode != null; factLayerNode = factLayerNode.Next) {
                AddReachedActions(factLayerNode.FactIndex);
            }
        }

        /// <summary>
        /// Action layer 0 is built only when fact layer 0 is non-empty and some goal is still
        /// missing.
        /// </summary>
        private void AddInitialLayers(State initialState) {
            AddInitialFacts(initialState);
            if (_planFound && _reachedGoalCount < _goalCount) {
                AddUnpreconditionedActions();
                AddReachedActions();
            }
        }

        private void InitializeLayers(State initialState) {
            foreach (var node in _factLayerNodes) {
                node.Clear();
            }

            _lastFactLayer = new Layer<FactLayerNode>();

            foreach (var node in _actionLayerNodes) {
                if (node != null) {
                    node.Clear();
                }
            }

            _lastActionLayer = new Layer<ActionLayerNode>();
            _reachedGoalCount = 0;

            AddInitialLayers(initialState);
        }

        /// <summary>
        /// previousLayerIndex is the index of the fact layer being built, which AddFactLayer has
        /// already made the last one. A fact new to this layer takes this action as achiever; a
        /// fact already added to this same layer by an earlier action switches to this one when its
        /// Difficulty is lower, so with achievers of Difficulty 3 and then 1 the second wins. Facts
        /// from older layers keep their achiever.
        /// </summary>
        private void AddReachedFacts(ActionLayerNode actionLayerNode) {
            FactLayerNode factLayerNode;
            Action action = actionLayerNode.Action;
            int previousLayerIndex = _lastFactLayer.Index;

            foreach (var index in action.Additions) {
                factLayerNode = _factLayerNodes[index];
                if (_lastFactLayer.Add(factLayerNode)) {
                    if (factLayerNode.IsGoal) {
                        _reachedGoalCount++;
                    }
                    factLayerNode.AchievingAction = action;
                } else if (factLayerNode.LayerIndex == previousLayerIndex
                            && actionLayerNode.Difficulty < _actionLayerNodes[factLayerNode.AchievingAction.Id].Difficulty) {
                    factLayerNode.AchievingAction = action;
                }
            }
        }

        private void AddReachedFacts() {
            for (ActionLayerNode actionLayerNode = _lastActionLayer.FirstNode; actionLayerNode != null; actionLayerNode = actionLayerNode.Next) {
                AddReachedFacts(actionLayerNode);
            }
        }

        private void AddFactLayer() {
            Layer<FactLayerNode> factLayer = new Layer<FactLayerNode>(_lastFactLayer.Index + 1);

            factLayer.Next = _lastFactLayer;
            _lastFactLayer = factLayer;

            AddReachedFacts();
            // The new layer holds only facts never reached before, so an empty layer means the
            // graph has stopped growing and the remaining goals cannot be reached.
            _planFound = _lastFactLayer.FirstNode != null;
        }

        private void AddActionLayer() {
            Layer<ActionLayerNode> actionLayer = new Layer<ActionLayerNode>(_lastActionLayer.Index + 1);

            actionLayer.Next = _lastActionLayer;
            _lastActionLayer = actionLayer;

            AddReachedActions();
        }

        /// <summary>
        /// Fact layer 1 comes straight from action layer 0; after that, action and fact layers
        /// alternate until all goals are reached or no new fact appears.
        /// </summary>
        private void BuildPlanningGraph(State initialState) {
            InitializeLayers(initialState);

            if (_planFound && _reachedGoalCount < _goalCount) {
                AddFactLayer();
                while (_planFound && _reachedGoalCount < _goalCount) {
                    AddActionLayer();
                    AddFactLayer();
                }
            }
        }

        /// <summary>
        /// Walks the fact layers from the last down to level 1, collecting each layer's goals into
        /// the set of that level; level 0 gets no set, since initial facts need no achiever.
        /// </summary>
        private void GroupGoalsIntoSets() {
            int layerIndex = _lastFactLayer.Index;
            int setCount = layerIndex + 1;

            _goalSets = new NodeList<FactLayerNode>[setCount];

            NodeList<FactLayerNode> goalSet;
            FactLayerNode listLastNode;
            FactLayerNode factLayerNode;
            Layer<FactLayerNode> factLayer;
            for (factLayer = _lastFactLayer; layerIndex > 0; layerIndex--) {
                goalSet = new NodeList<FactLayerNode>();
                for (factLayerNode = factLayer.FirstNode; factLayerNode != null; factLayerNode = factLayerNode.Next) {
                    if (factLayerNode.IsGoal) {
                        // Adding a goal rewrites the Next link of the goal before it, so the
                        // layer's own chain is turned into the goal chain, and the tail cut below
                        // ends it.
                        goalSet.Add(factLayerNode);
                    }
                }

                listLastNode = goalSet.LastNode;
                if (listLastNode != null) {
                    listLastNode.Next = null;
                }

                _goalSets[layerIndex] = goalSet;
                factLayer = factLayer.Next;
            }
        }

        /// <summary>
        /// For each level from the top down, every goal not yet marked true there gets its achiever
        /// added to the plan bit set and to this level's node list. Precondition facts above layer
        /// 0 that are not marked true one level lower join the goal set of their own first layer,
        /// which lies below the current one. The achiever's additions are marked true at this level
        /// and the one below, so later goals skip them.
        /// </summary>
        private void ExtractPlan() {
            int layerIndex = _lastFactLayer.Index;
            int previousLayerLevel = layerIndex - 1;
            int previousLayerIndex;    //Cannot be assigned as layerIndex-1 since the layer being provessed
                                       //might not be currently the last one - e.g. goals on multiple layers.
            int nodeCount = 0;
            NodeList<FactLayerNode> goalSet;
            FactLayerNode factLayerNode, sourceLayerNode;
            Action action;
            int actionId;
            NodeList<RelaxedPlanNode> planNodeLayer = new NodeList<RelaxedPlanNode>();
            RelaxedPlanNode previousLevelNode = null;

            for (int layerLevel = layerIndex; layerLevel > 0; layerLevel--) {
                planNodeLayer.Clear();
                goalSet = _goalSets[layerLevel];
                for (factLayerNode = goalSet.FirstNode; factLayerNode != null; factLayerNode = factLayerNode.Next) {
                    if (!factLayerNode.IsTrueAtTime(layerLevel)) {
                        action = factLayerNode.AchievingAction;
                        actionId = action.Id;
                        _planActionList[actionId / 32] |= 0x01 << (actionId % 32); /*Add to the result*/
                        planNodeLayer.Add(new RelaxedPlanNode(action));

                        nodeCount++;

                        foreach (var index in action.Preconditions) {
                            sourceLayerNode = _factLayerNodes[index];
                            previousLayerIndex = sourceLayerNode.LayerIndex;

                            if (previousLayerIndex != 0 && !sourceLayerNode.IsTrueAtTime(previousLayerLevel) && !_goalSets[previousLayerIndex].Contains(sourceLayerNode)) {
                                _goalSets[previousLayerIndex].Add(sourceLayerNode);
                                sourceLayerNode.Next = null;
                            }
                        }

                        foreach (var index in action.Additions) {
                            _factLayerNodes[index].MarkAsTrue(previousLayerLevel, layerLevel);
                        }
                    }
                }
                // Appending the list of the level above puts this level's actions first, so the
                // finished chain runs from level 1 upward; an empty level simply passes the chain
                // on.
                planNodeLayer.Add(previousLevelNode);
                previousLevelNode = planNodeLayer.FirstNode;
                previousLayerLevel--;
            }

            _result.PlanFound = _planFound;
            _result.FirstPlanNode = planNodeLayer.FirstNode;
            // PlanLength counts achiever picks, so an action chosen on two levels counts twice
            // while its bit in the plan list is set once.
            _result.PlanLength = nodeCount;
        }

        /// <summary>
        /// Only layer and goal set references are dropped; the nodes are kept and cleared at the
        /// start of the next run.
        /// </summary>
        private void Reset() {
            _lastActionLayer = null;
            _lastFactLayer = null;
            _goalSets = null;
        }

        /// <summary>
        /// With no goals the graph is not built, and the cleared result reports a found plan of
        /// length 0; every call returns the same result object.
        /// </summary>
        public RelaxedPlannerResult Plan(State initialState) {
            _result.Clear();
            if (_goalCount > 0) {
                BuildPlanningGraph(initialState);
                GroupGoalsIntoSets();
                ExtractPlan();
                Reset();
            }

            return _result;
        }
    }
}
