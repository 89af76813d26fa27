/*
 * An action keeps its fact preconditions, deletions and additions as arrays of fact indexes, plus
 * an optional complex condition and effect object. IsApplicableTo asks only the complex condition.
 * ApplyTo builds a child state from a copy of the given one, clears the deleted fact bits, sets
 * the added ones and then lets the effect object change the copy. The public arrays are shared,
 * not copied, so whoever fills an action owns them, and the No* fields give every member a
 * non-null or explicit empty default.
 */
using System.Text;

namespace Peltetra.Core {

    /// <summary>
    /// Definition of an action.
    /// </summary>
    /// <remarks>
    /// A (grounded) action is a state-changing transition from one environment state to another. An action
    /// has form <pre>a(x) = &lt;pre(a), eff(a)&gt;;</pre> a precondition and an effect. Action's precondition is a
    /// (sufficient) condition that must hold in the state to which the action is applied. State changes
    /// caused by the action are specified by the effect of the action. An action effect consists of two
    /// kinds of state alterations. Action's <em>add</em> is a list of things which become true in the state
    /// resulting from application of the action, while action's <em>delete</em> is a list of things which
    /// become false in the (new) state.
    /// </remarks>
    [System.Serializable]
    [System.CLSCompliant(true)]
    public sealed class Action {

        /// <summary>
        /// An arbitrary negative action identifier. <see cref="Id"/>.
        /// </summary>
        public const int NoId = -1;

        /// <summary>
        /// The lowest possible identifier of an action. Must be non-negative. <see cref="Id"/>.
        /// </summary>
        /// <remarks>Since the initial value of action identifiers may be scenario-specific, it can be
        /// always set externally. However, for programming and debugging accommodation, zero was chosen
        /// as default initial value.</remarks>
        public const int FirstId = 0;

        /// <summary>
        /// An arbitrary negative action condition.
        /// </summary>
        public const IActionCondition NoPrecondition = null;

        /// <summary>
        /// An arbitrary negative action effect.
        /// </summary>
        public const IActionEffect NoEffect = null;

        /// <summary>
        /// Identifier of the action. It is the index of the action in the planning problem action array.
        /// It should be thus non-negative and be set by the problem loader.
        /// It is a read &amp; write action member. <see cref="NoId"/>.
        /// </summary>
        public int Id;

        /// <summary>
        /// A list of facts to be true for the action to be applicable. The alternative name for the list
        /// is positive action precondition. This is just a simpler precondition about facts - optional
        /// <see cref="Precondition"/> is more complex and may be non-fact. However, this is the simpler
        /// one - since for a particular pair of fact and action, these facts can be used for faster plan
        /// generation (computation of opportunities for problem planning acceleration). Besides, not all
        /// information about precondition is fact-related.
        /// </summary>
        public int[] Preconditions;

        /// <summary>
        /// Additional action variables high-level structures needed to describe internal action structure, such as
        /// atoms built from fact and variables. For action they represent all variables (even external ones)
        /// present in <see cref="Precondition"/>. A read &amp; write action member.
        /// </summary>
        public int[] Variables;

        /// <summary>
        /// Complex, extra action precondition as an instance of a class implementing
        /// <see cref="IActionCondition"/>. It can be <see cref="NoPrecondition"/>.
        /// </summary>
        public IActionCondition Precondition;

        /// <summary>
        /// A list of facts to be removed from the explicit part of the state if the action is applied.
        /// It is the action's negative effect.
        /// </summary>
        public int[] Deletions;

        /// <summary>
        /// A list of facts to be added to the explicit part of the state if the action is applied.
        /// It is the action's positive effect.
        /// </summary>
        public int[] Additions;

        /// <summary>
        /// Complex action effect as an instance of a class implementing <see cref="IActionEffect"/>.
        /// It can be <see cref="NoEffect"/>.
        /// </summary>
        public IActionEffect Effect;

        /// <summary>
        /// Stores every argument as given; arrays are kept by reference, so later changes made by
        /// the caller show up in the action. Id should equal the action's position in the problem's
        /// action array, because the relaxed planner indexes its action nodes and plan bits by it.
        /// </summary>
        public Action(
            int id, int[] preconditions, int[] variables, IActionCondition precondition,
            int[] deletions, int[] additions, IActionEffect effect
        ) {
            Id = id;
            Preconditions = preconditions;
            Variables = variables;
            Precondition = precondition;
            Deletions = deletions;
            Additions = additions;
            Effect = effect;
        }

        /// <summary>
        /// Uses NoId and the shared empty arrays, so ApplyTo and ToString can loop over every array
        /// without null checks; an action built this way changes no fact but still yields a new
        /// child state.
        /// </summary>
        public Action() : this(NoId, NoPreconditions, NoVariables, NoPrecondition, NoDeletions, NoAdditions, NoEffect) {
        }

        /// <summary>
        /// Only the complex Precondition is consulted; the fact list Preconditions is not read
        /// here, so an action with no complex condition is reported applicable in every state.
        /// </summary>
        public bool IsApplicableTo(State state) {
            return Precondition == null || Precondition.IsTrueIn(state, this);
        }

        /// <summary>
        /// The child state copies the facts and variables of the given state, points back to it as
        /// parent and has a plan length one higher; the given state itself is left unchanged.
        /// </summary>
        public State ApplyTo(State state) {
            State resultState = new State(state, this);
            int[] resultFacts = resultState.Facts;

            foreach (int deletion in Deletions) {
                // Fact f lives in word f / 32 at bit f % 32; fact 37, for example, is bit 5 of
                // word 1, and the inverted mask clears only that bit.
                resultFacts[deletion / 32] &= ~(1 << (deletion % 32));
            }
            // Additions run after deletions, so a fact listed in both ends up true in the
            // resulting state.
            foreach (int addition in Additions) {
                resultFacts[addition / 32] |= 1 << (addition % 32);
            }
            // The effect sees the state after all fact changes and may alter any part of it
            // further.
            if (Effect != null) {
                Effect.ApplyTo(resultState, this);
            }

            return resultState;
        }

        /// <summary>
        /// Writes the indexes in array order as a bracketed, comma separated list such as [3, 7];
        /// an empty array gives [].
        /// </summary>
        private static void AppendFacts(StringBuilder buffer, int[] indexes) {
            bool first = true;

            buffer.Append("[");
            first = true;
            foreach (int index in indexes) {
                if (first) {
                    first = false;
                } else {
                    buffer.Append(", ");
                }
                buffer.Append(index);
            }
            buffer.Append("]");
        }

        /// <summary>
        /// Writes id, the four index arrays and the two complex parts on separate lines, printing
        /// None for a missing condition or effect; the complex parts describe themselves in the
        /// context of this action.
        /// </summary>
        public override string ToString() {
            StringBuilder buffer = new StringBuilder("Id: ");

            buffer.Append(Id);
            buffer.AppendLine();
            buffer.Append("Preconditions: ");
            AppendFacts(buffer, Preconditions);
            buffer.AppendLine();
            buffer.Append("Variables: ");
            AppendFacts(buffer, Variables);
            buffer.AppendLine();
            buffer.Append("Deletions: ");
            AppendFacts(buffer, Deletions);
            buffer.AppendLine();
            buffer.Append("Additions: ");
            AppendFacts(buffer, Additions);
            buffer.AppendLine();
            buffer.Append("Precondition: ");
            if (Precondition == null) {
                buffer.Append("None");
            } else {
                buffer.Append(Precondition.ToString(this));
            }
            buffer.AppendLine();
            buffer.Append("Effect: ");
            if (Effect == null) {
                buffer.Append("None");
            } else {
                buffer.Append(Effect.ToString(this));
            }

            return buffer.ToString();
        }

        /// <summary>
        /// All four empty No* arrays below refer to this single instance; it is declared before
        /// them, so it is already set when their static initializers run.
        /// </summary>
        private static readonly int[] EmptyIntArray = new int[0];

        /// <summary>
        /// An arbitrary array of facts with total zero length.
        /// </summary>
        public static readonly int[] NoPreconditions = EmptyIntArray;

        /// <summary>
        /// An arbitrary array of variables with total zero length.
        /// </summary>
        public static readonly int[] NoVariables = EmptyIntArray;

        /// <summary>
        /// An arbitrary array of facts with total zero length.
        /// </summary>
        public static readonly int[] NoDeletions = EmptyIntArray;

        /// <summary>
        /// An arbitrary array of facts with total zero length.
        /// </summary>
        public static readonly int[] NoAdditions = EmptyIntArray;
    }
}
