/*
 * Exercises the numeric condition, effect and expression classes directly on small states,
 * checking both evaluated results and their text forms. Action-based classes address action slots
 * that the action's variable array maps to state variables.
 */
using Peltetra.Core;
using Peltetra.Functional;
using Xunit;
using Action = Peltetra.Core.Action;

namespace Peltetra.Tests
{
    public class FunctionalTests
    {
        /// <summary>
        /// The values are copied into the state's variable array in order, so index i of the
        /// arguments is variable vi.
        /// </summary>
        static State StateWith(params float[] variables)
        {
            State state = new State(1, variables.Length);
            variables.CopyTo(state.Variables, 0);
            return state;
        }

        [Fact]
        public void ActionClassesResolveTheirSlotsThroughTheActionVariables()
        {
            State state = StateWith(1f, 6f, 3f);
            // The action's variable array maps slot 0 to v2 and slot 1 to v1, so slot (0, 1)
            // compares v2 = 3 with v1 = 6. 3 < 6 holds, and the text names the resolved variables.
            Action action = new Action(0, Action.NoPreconditions, new[] { 2, 1 }, null, Action.NoDeletions, Action.NoAdditions, null);

            Assert.True(new ActionVariableVariableInferiority(0, 1).IsTrueIn(state, action));
            Assert.Equal("v2 < v1", new ActionVariableVariableInferiority(0, 1).ToString(action));

            // Slot 1 (v1 = 6) is divided by slot 0 plus one (v2 + 1 = 4), giving 1.5, and the
            // other variables stay the same.
            new ActionVariableResultDivisionAssignment(1, new ActionVariableOneSum(0)).ApplyTo(state, action);
            Assert.Equal(new[] { 1f, 1.5f, 3f }, state.Variables);
        }

        [Fact]
        public void EffectsWriteTheLeftSlotWithTheRightValue()
        {
            State state = StateWith(8f, 2f);
            float[] globalVariables = { 5f };
            // The effects run in order: v0 = 8 / 2 = 4, then the global variable becomes 5 - v1 =
            // 3, and v1 stays 2.
            new MultipleEffectList(new IEffect[]
            {
                new VariableVariableDivisionAssignment(0, 1),
                new GlobalVariableVariableSubtractionAssignment(0, 1, globalVariables),
            }).ApplyTo(state);

            Assert.Equal(new[] { 4f, 2f }, state.Variables);
            Assert.Equal(3f, globalVariables[0]);
            Assert.Equal("v0 /= v1", new VariableVariableDivisionAssignment(0, 1).ToString());
        }

        [Fact]
        public void ConjunctionNeedsEveryConditionAndDisjunctionOne()
        {
            State state = StateWith(2f);
            // With v0 = 2, 2 > 1 holds and 2 < 1 does not, so the conjunction fails and the
            // disjunction succeeds.
            ICondition[] conditions = { new VariableConstantSuperiority(0, 1f), new VariableOneInferiority(0) };

            Assert.False(new MultipleConditionConjunction(conditions).IsTrueIn(state));
            Assert.True(new MultipleConditionDisjunction(conditions).IsTrueIn(state));
            Assert.False(new MultipleConditionDisjunction(new[] { new VariableZeroEquality(0) }).IsTrueIn(state));
            // With v0 = 3 the expression v0 - 1 is 2, and 2 is not above 2, so the non-superiority
            // condition holds.
            Assert.True(new ConstantResultNonSuperiority(2f, new VariableOneSubtraction(0)).IsTrueIn(StateWith(3f)));
        }

        [Fact]
        public void MaximisedMetricsAreNegated()
        {
            State state = StateWith(4f, 1f);

            // With v0 = 4 and v1 = 1, negation gives -4, and -(4 - 1) gives -3.
            Assert.Equal(-4f, new NegatedVariableAccess(0).GetResultIn(state));
            Assert.Equal(-3f, new ResultNegation(new VariableVariableSubtraction(0, 1)).GetResultIn(state));
        }
    }
}
