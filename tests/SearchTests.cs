/*
 * Runs A* and enforced hill climbing over tiny hand-built planning tasks, checks the plans they
 * return, and checks one relaxed-plan heuristic value. Each task is made of actions with
 * precondition, deletion and addition fact lists, a table per fact that tells which operator
 * precondition slots the fact fills, and goal bit masks; states keep their facts as bits in int
 * words. AStar and EnforcedHillClimbing build searchers for the shared two-operator chain,
 * EnforcedHillClimbingPlan builds one for operators passed in, and PlanOf turns the returned goal
 * state into action ids by following parent links.
 */
using System;
using System.Collections.Generic;
using Peltetra.Core;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;
using Xunit;
using Action = Peltetra.Core.Action;

namespace Peltetra.Tests
{
    /// <summary>
    /// Three facts; operator 0 turns fact 0 into fact 1 and operator 1 turns fact 1 into fact 2,
    /// each with one action and one precondition slot. Joined the way XmlPlanner's algorithms join them.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Facts 0, 1 and 2 all fit in the first bit word of a state.
        /// </summary>
        const int FactCount = 3;
        /// <summary>
        /// The arguments run id, preconditions, variables, then deletions and additions, as
        /// EnforcedHillClimbingPlan's reordering of { preconditions, additions, deletions } shows;
        /// so action 0 needs fact 0, deletes it and adds fact 1.
        /// </summary>
        static readonly Action[] Actions =
        {
            new Action(0, new[] { 0 }, Action.NoVariables, null, new[] { 0 }, new[] { 1 }, null),
            new Action(1, new[] { 1 }, Action.NoVariables, null, new[] { 1 }, new[] { 2 }, null),
        };
        /// <summary>
        /// Each operator has one action and one precondition slot.
        /// </summary>
        static readonly int[] ActionCounts = { 1, 1 };
        static readonly int[] PreconditionCounts = { 1, 1 };
        /// <summary>
        /// Indexed by fact, then operator, then precondition slot; the innermost entry is 1 when
        /// that fact fills the slot. Fact 0 fills operator 0's slot, fact 1 fills operator 1's, and
        /// fact 2 fills none.
        /// </summary>
        static readonly int[][][][] Table =
        {
            new[] { new[] { new[] { 1 } }, new[] { new[] { 0 } } },
            new[] { new[] { new[] { 0 } }, new[] { new[] { 1 } } },
            new[] { new[] { new[] { 0 } }, new[] { new[] { 0 } } },
        };

        static State Initial(int fact)
        {
            State state = new State(FactCount, 0);
            // Only the given fact is true: Initial(2) sets bit 2, value 4, in word 0.
            state.Facts[0] = 1 << fact;
            return state;
        }

        static ISearchAlgorithm<State> AStar(State initial, int goal)
        {
            // Goals are a bit mask over facts, so goal 2 becomes 0b100.
            int[] goals = { 1 << goal };
            IStateCostProvider<State> cost = new FunctionalStateCostProvider(new PlanLengthGetter());
            // 2 is the operator count and 1 the number of goal facts, the same position where
            // EnforcedHillClimbingPlan passes the pop count of its goal mask.
            RelaxedPlanner relaxed = new RelaxedPlanner(FactCount, Actions, 2, ActionCounts, Table, 1, goals);
            // One plan-length cost provider serves both as path cost and inside the relaxed-plan
            // heuristic, and states are compared by their facts alone.
            return new AStarAlgorithm<State>(
                new ConstantInitialStateProvider<State>(initial),
                new GoalStateVerifier(null, goals, null),
                new StateSuccessorsProvider(Actions, new ConjunctionActionSelector(2, PreconditionCounts, 2, ActionCounts, Table)),
                cost, new RelaxedPlanHeuristic(relaxed, cost), new StateParentalManager(), new FactsOnlyStateEqualityComparer());
        }

        static ISearchAlgorithm<State> EnforcedHillClimbing(State initial, int goal)
        {
            int[] goals = { 1 << goal };
            // Unlike AStar, the relaxed-planning inputs go straight to the algorithm instead of
            // through a separate planner and heuristic.
            return new EnforcedHillClimbingAlgorithm(
                new ConstantInitialStateProvider<State>(initial), new GoalStateVerifier(null, goals, null),
                new FunctionalStateCostProvider(new PlanLengthGetter()),
                FactCount, Actions, 2, PreconditionCounts, ActionCounts, Table, 1, goals, new FactsOnlyStateEqualityComparer());
        }

        /// <summary>Enforced hill climbing over operators of one action each, given as { preconditions, additions, deletions }.</summary>
        static List<int> EnforcedHillClimbingPlan(int factCount, int initial, int goal, params int[][][] operators)
        {
            int n = operators.Length;
            Action[] actions = new Action[n];
            // table[f][o][slot] holds one entry per action of operator o, and that entry is 1 when
            // slot's precondition is fact f.
            int[][][][] table = new int[factCount][][][];
            for (int a = 0; a < n; a++)
            {
                // Each action takes its operator's index as id, so the returned plan lists
                // operator indices.
                actions[a] = new Action(a, operators[a][0], Action.NoVariables, null, operators[a][2], operators[a][1], null);
            }
            for (int f = 0; f < factCount; f++)
            {
                table[f] = Array.ConvertAll(operators, o => Array.ConvertAll(o[0], p => new[] { p == f ? 1 : 0 }));
            }
            int[] goals = { goal };
            // Every operator gets exactly one action.
            int[] ones = Array.ConvertAll(operators, o => 1);
            State state = new State(factCount, 0);
            state.Facts[0] = initial;
            // The goal count is the pop count of the mask; for example, 0b0110 gives 2.
            return PlanOf(new EnforcedHillClimbingAlgorithm(
                new ConstantInitialStateProvider<State>(state), new GoalStateVerifier(null, goals, null),
                new FunctionalStateCostProvider(new PlanLengthGetter()), factCount, actions, n,
                Array.ConvertAll(operators, o => o[0].Length), ones, table, System.Numerics.BitOperations.PopCount((uint)goal), goals, new FactsOnlyStateEqualityComparer()).Search());
        }

        static List<int> PlanOf(State state)
        {
            List<int> plan = new List<int>();
            // Walks back from the goal state through Parent until it reaches the state with no
            // applied action. Inserting at index 0 restores the order in which the actions were
            // applied, and a start that already meets the goal gives an empty plan.
            for (; state.AppliedAction != null; state = state.Parent)
            {
                plan.Insert(0, state.AppliedAction.Id);
            }
            return plan;
        }

        [Fact]
        public void AStarAndEnforcedHillClimbingFindTheTwoStepPlan()
        {
            // Fact 0 reaches fact 2 only through operator 0 and then operator 1.
            Assert.Equal(new[] { 0, 1 }, PlanOf(AStar(Initial(0), 2).Search()));
            Assert.Equal(new[] { 0, 1 }, PlanOf(EnforcedHillClimbing(Initial(0), 2).Search()));
        }

        /// <summary>
        /// In the first case the start is facts 2 and 3 and the goal is facts 1 and 2: operator 4
        /// deletes 3 and adds 0, giving { 0, 2 }, then operator 1 deletes 0 and adds 1, giving { 1,
        /// 2 }. In the second case the start is fact 2: operator 1 swaps 2 for 0, then operator 3
        /// adds 2 and 1, and { 0, 1, 2 } holds both goals.
        /// </summary>
        [Fact]
        public void EnforcedHillClimbingSearchesAgainTheStatesThatAFailedExpansionOrRoundLeft()
        {
            // An empty deletion list.
            int[] none = new int[0];
            // A pruned expansion takes the successors it had queued out of the visited set.
            Assert.Equal(new[] { 4, 1 }, EnforcedHillClimbingPlan(4, 0b1100, 0b0110,
                new[] { new[] { 2 }, new[] { 0, 3 }, new[] { 1 } }, new[] { new[] { 0 }, new[] { 1 }, new[] { 0, 3 } },
                new[] { new[] { 3, 2 }, new[] { 1, 0 }, new[] { 3, 2 } }, new[] { new[] { 3, 0 }, new[] { 1 }, none },
                new[] { new[] { 3 }, new[] { 0 }, new[] { 3 } }));
            // The round with every action searches again the states that the failed helpful-only round reached.
            Assert.Equal(new[] { 1, 3 }, EnforcedHillClimbingPlan(4, 0b0100, 0b0110,
                new[] { new[] { 0 }, new[] { 3, 2 }, new[] { 0 } }, new[] { new[] { 2 }, new[] { 0 }, new[] { 2, 3 } },
                new[] { new[] { 0 }, new[] { 1 }, new[] { 0 } }, new[] { new[] { 0 }, new[] { 2, 1 }, new[] { 3 } },
                new[] { new[] { 1 }, new[] { 3, 0 }, new[] { 1 } }));
        }

        [Fact]
        public void AnUnreachableGoalEndsInResultNotFound()
        {
            // From fact 2 no operator applies, since row 2 of the table fills no slot, and no
            // action adds fact 0, so both searches throw instead of returning a state.
            Assert.Throws<ResultNotFoundException>(() => AStar(Initial(2), 0).Search());
            Assert.Throws<ResultNotFoundException>(() => EnforcedHillClimbing(Initial(2), 0).Search());
        }

        [Fact]
        public void ARelaxedPlanKeepsTheGoalsQueuedAfterAGoalThatIsAlsoAPrecondition()
        {
            // Facts a, g1, g2, g3; a is true, all the others are goals. Operators 0 and 1 turn a into g1
            // and g2 on layer 1; operator 2 needs g1 and reaches g3 on layer 2. The relaxed plan takes all three.
            Action[] actions =
            {
                new Action(0, new[] { 0 }, Action.NoVariables, null, Action.NoDeletions, new[] { 1 }, null),
                new Action(1, new[] { 0 }, Action.NoVariables, null, Action.NoDeletions, new[] { 2 }, null),
                new Action(2, new[] { 1 }, Action.NoVariables, null, Action.NoDeletions, new[] { 3 }, null),
            };
            // Fact a fills the only slot of operators 0 and 1, g1 fills operator 2's, and g2 and
            // g3 fill none.
            int[][][][] table =
            {
                new[] { new[] { new[] { 1 } }, new[] { new[] { 1 } }, new[] { new[] { 0 } } },
                new[] { new[] { new[] { 0 } }, new[] { new[] { 0 } }, new[] { new[] { 1 } } },
                new[] { new[] { new[] { 0 } }, new[] { new[] { 0 } }, new[] { new[] { 0 } } },
                new[] { new[] { new[] { 0 } }, new[] { new[] { 0 } }, new[] { new[] { 0 } } },
            };
            // 3 operators with one action each, and 3 goals: the mask 0b1110 sets g1, g2 and g3
            // but not a.
            RelaxedPlanner relaxed = new RelaxedPlanner(4, actions, 3, new[] { 1, 1, 1 }, table, 3, new[] { 0b1110 });
            State initial = new State(4, 0);
            // Only a, bit 0, is true, so operators 0 and 1 apply at once, and operator 2 has to
            // wait for g1 on the next layer.
            initial.Facts[0] = 1;
            int[] helpful;
            // The value 3 counts all three operators: g1 serving both as a goal and as operator
            // 2's precondition must not drop g2 or g3.
            Assert.Equal(3f, new RelaxedPlanHeuristic(relaxed, new FunctionalStateCostProvider(new PlanLengthGetter())).GetHeuristicCost(initial, out helpful));
            // The first word of helpful comes back with three bits set.
            Assert.Equal(0b111, helpful[0]);
        }
    }
}
