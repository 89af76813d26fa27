/*
 * A state stores facts as a bit set in int words and numeric variables as floats, together with a
 * link to the parent state, the action that produced it and the number of steps from the root.
 * Children made through Action.ApplyTo copy both arrays, so parents stay untouched. Three equality
 * levels exist, facts only, facts plus masked variables and facts plus all variables, each with a
 * matching hash that the comparer classes use for hashed lookups.
 */
using System;
using System.Text;

namespace Peltetra.Core {

    /// <summary>
    /// A representation of (environment) state.
    /// </summary>
    /// <remarks>
    /// A <em>state</em> (often referred to as <em>world state</em>) represents a snapshot
    /// of the state of the environment at a particular time instant. This is achieved by storing some
    /// <em>parameters</em> of the world in a collection. Such definition is quite general without
    /// practical usage. This general representation must be simplified if we want something useful that can
    /// be reasoned about. The set of things needed to represent the state can be affected considerably by
    /// the view that an agent (reasoner) might take about the world.
    /// <hr/>
    /// Most automated planning systems and domain independent planners adopt the closed world and
    /// Herbrand assumptions. They take the initial situation to be known completely. In addition to action
    /// preconditions and effects, integrity constraints, runtime and static constraints, and domain axioms
    /// and predicates are considered. The latter type is used to describe facts true in all states and facts
    /// that persist over the entire planning session. Propositions in a state are constrained to contain
    /// only positive literals.
    /// </remarks>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class State : IEquatable<State> {
        /// <summary>
        /// Serves both as the rounding term when sizing the fact array and as the multiplier in
        /// every hash function below.
        /// </summary>
        private const int OverlappingAvoidanceRangeSize = 31;

        /// <summary>
        /// A null reference of type <see cref="State"/>.
        /// </summary>
        public const State NoParent = null;

        /// <summary>
        /// An arbitrary negative action.
        /// </summary>
        public const Action NoAppliedAction = null;

        /// <summary>
        /// A reference to the state from which the current state was reached by applying the current
        /// action to the parent.
        /// </summary>
        public State Parent;

        /// <summary>
        /// Plan length from the initial state to this state.
        /// </summary>
        public int PlanLength;

        /// <summary>
        /// The action which was applied to the parent state to obtain the current state.
        /// </summary>
        public Action AppliedAction;

        /// <summary>
        /// A collection of facts (true propositions with constant arguments) that comprise the state.
        /// Index of a fact is a 0-based index of a bit in this collection.
        /// </summary>
        public int[] Facts;

        /// <summary>
        /// Variables are partial descriptions of the state of the world (such as location, temperatures) whose
        /// values are not directly controlled by actions. These are natural-value dinamic state values that
        /// help describe the environment prior to and after each action instance.
        /// Index of a variable is a 0-based index of a value in this collection.
        /// </summary>
        public float[] Variables;

        /// <summary>
        /// Arrays are taken by reference; SetParent sets the plan length one above the parent's
        /// when a parent is given.
        /// </summary>
        public State(State parent, Action appliedAction, int[] facts, float[] variables) {
            SetParent(parent);
            AppliedAction = appliedAction;
            Facts = facts;
            Variables = variables;
        }

        public State(int factCount, int variableCount) {
            // Rounds up to whole words: 33 facts need (33 + 31) / 32 = 2 words.
            Facts = new int[(factCount + OverlappingAvoidanceRangeSize) / 32];
            Variables = new float[variableCount];
        }

        public State(int[] facts, int variableCount) {
            Facts = facts;
            Variables = new float[variableCount];
        }

        /// <summary>
        /// Copies the parent's arrays so that changes to the child leave the parent intact; the
        /// parent must not be null, since its arrays are read.
        /// </summary>
        internal State(State parent, Action appliedAction) {
            SetParent(parent);
            AppliedAction = appliedAction;
            Facts = (int[])Parent.Facts.Clone();
            Variables = (float[])Parent.Variables.Clone();
        }

        public State() {
            Facts = NoFacts;
            Variables = NoVariables;
        }

        public void SetParent(State parent) {
            Parent = parent;

            // Without a parent PlanLength keeps its current value, 0 for a new state.
            if (parent != null) {
                PlanLength = parent.PlanLength + 1;
            }
        }

        public override bool Equals(object obj) {
            State other = obj as State;

            return (other != null) && Equals(other);
        }

        /// <summary>
        /// Compares word by word over this state's fact array only; the other state must have at
        /// least as many words, and parent, action and plan length are ignored.
        /// </summary>
        public bool FactsOnlyEquals(State other) {
            int[] facts = Facts;
            int[] otherFacts = other.Facts;

            for (int i = 0, factsLength = facts.Length; i < factsLength; i++) {
                if (facts[i] != otherFacts[i]) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Facts must match first; then only variables whose mask entry is true are compared.
        /// </summary>
        public bool SomeVariablesEquals(State other, bool[] variables) {
            if (FactsOnlyEquals(other)) {
                float[] stateVariables = Variables;
                float[] otherStateVariables = other.Variables;

                for (int i = 0, vLength = stateVariables.Length; i < vLength; i++) {
                    if (variables[i] && stateVariables[i] != otherStateVariables[i]) {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires equal facts and every variable equal under float !=, so a NaN variable makes a
        /// state unequal even to itself.
        /// </summary>
        public bool Equals(State other) {
            if (FactsOnlyEquals(other)) {
                float[] stateVariables = Variables;
                float[] otherStateVariables = other.Variables;

                for (int i = 0, vLength = stateVariables.Length; i < vLength; i++) {
                    if (stateVariables[i] != otherStateVariables[i]) {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Folds the words in order as hash = 31 * hash + word; fact words {5, 1} give 31 * 5 + 1 =
        /// 156. Equal fact arrays always give equal hashes, matching FactsOnlyEquals.
        /// </summary>
        public int GetFactsOnlyHashCode() {
            int hash = 0;

            foreach (var fact in Facts) {
                hash = OverlappingAvoidanceRangeSize * hash + fact.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Continues the facts hash with the masked variables only, so states equal under
        /// SomeVariablesEquals with the same mask hash alike.
        /// </summary>
        public int GetSomeVariablesHashCode(bool[] variables) {
            int hash = GetFactsOnlyHashCode();
            int variableCount = Variables.Length;

            for (int i = 0; i < variableCount; i++) {
                if (variables[i]) {
                    hash = OverlappingAvoidanceRangeSize * hash + Variables[i].GetHashCode();
                }
            }

            return hash;
        }

        /// <summary>
        /// Folds every variable onto the facts hash, matching the full Equals.
        /// </summary>
        public override int GetHashCode() {
            int hash = GetFactsOnlyHashCode();

            foreach (var variable in Variables) {
                hash = OverlappingAvoidanceRangeSize * hash + variable.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Indents the text by four spaces and repeats the indent after every newline, so nested
        /// descriptions line up under their heading.
        /// </summary>
        private static void AppendTabbed(StringBuilder buffer, string str) {
            buffer.Append("    ");

            foreach (var ch in str) {
                if (ch == '\n') {
                    buffer.AppendLine();
                    buffer.Append("    ");
                } else {
                    buffer.Append(ch);
                }
            }
        }

        private void AppendParent(StringBuilder buffer) {
            buffer.Append("Parent:");
            if (Parent != null) {
                buffer.AppendLine();
                // The parent is printed without its own parent and action, so the output stops one
                // level up instead of walking the whole chain.
                AppendTabbed(buffer, Parent.ToString(false));
            } else {
                buffer.Append(" None");
            }
        }

        private void AppendAppliedAction(StringBuilder buffer) {
            buffer.Append("Applied action:");
            if (AppliedAction != null) {
                buffer.AppendLine();
                AppendTabbed(buffer, AppliedAction.ToString());
            } else {
                buffer.Append(" None");
            }
        }

        private void AppendFacts(StringBuilder buffer) {
            bool first = true;
            int length = Facts.Length;

            buffer.Append("Facts: [");
            for (int i = 0; i < length; i++) {
                int test = Facts[i];
                // Tests all 32 bits of each word and prints bit j of word i as fact i * 32 + j,
                // which lists the facts in ascending order.
                for (int j = 0; j < 32; j++) {
                    if ((test & (0x01 << (j % 32))) != 0) {
                        if (first) {
                            first = false;
                        } else {
                            buffer.Append(", ");
                        }
                        buffer.Append(i * 32 + j);
                    }
                }
            }
            buffer.Append("]");
        }

        private void AppendVariables(StringBuilder buffer) {
            bool first = true;

            buffer.Append("Variables: [");
            first = true;
            foreach (var variable in Variables) {
                if (first) {
                    first = false;
                } else {
                    buffer.Append(", ");
                }
                buffer.Append(variable);
            }
            buffer.Append("]");
        }

        /// <summary>
        /// detailed adds the parent and applied action before the facts and variables; the
        /// parameterless ToString uses the detailed form.
        /// </summary>
        public string ToString(bool detailed) {
            StringBuilder buffer = new StringBuilder();

            if (detailed) {
                AppendParent(buffer);
                buffer.AppendLine();
                AppendAppliedAction(buffer);
                buffer.AppendLine();
            }

            AppendFacts(buffer);
            buffer.AppendLine();
            AppendVariables(buffer);

            return buffer.ToString();
        }

        public override string ToString() {
            return ToString(true);
        }

        /// <summary>
        /// Shared empty arrays used by the parameterless constructor.
        /// </summary>
        public static readonly int[] NoFacts = new int[0];
        public static readonly float[] NoVariables = new float[0];
    }
}
