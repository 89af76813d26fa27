/*
 * Holds, as one object, what a translation produces: messages, the actions and a four-level
 * activation table, counts of facts, goals, variables, operators and actions, the initial state,
 * goal facts, an optional functional goal and metric, and encoder/decoder pairs for facts,
 * variables and actions. The constructor and every setter are internal, so only code in this
 * assembly can build and fill an instance, while outside callers can only read it. Setters store
 * whatever they are given without checks, so any property the producer never assigns stays null or
 * zero. HasFunctionalGoal and HasMetric are the only derived values, each a null test on its
 * field.
 */
using System;

using Peltetra.Core;
using Peltetra.Functional;

namespace Peltetra.Translation
{
    /// <summary>
    /// Binary serialization through this attribute captures every private field below, so each
    /// non-null field's runtime type, including the message manager, state, encoders and decoders,
    /// must itself be serializable or serializing an instance fails.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        /// <summary>
        /// Of the seven type parameters, three reach only the message manager and the other four
        /// reach the message manager and the encoder and decoder fields; nothing else in the class
        /// uses them.
        /// </summary>
        private MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _messages;
        /// <summary>
        /// Jagged at all four levels: each inner array may have its own length and any level may be
        /// null, so readers should check lengths at each level rather than assume a rectangular
        /// shape.
        /// </summary>
        private int[][][][] _actionActivationTable;
        private Core.Action[] _actions;
        /// <summary>
        /// Counts are stored apart from the arrays they describe; nothing here keeps ActionCount
        /// equal to Actions.Length or ConditionalVariableCount equal to the number of true entries
        /// in ConditionalVariables, so the producer must set both sides together.
        /// </summary>
        private int _actionCount;
        private int _factCount;
        private int _goalCount;
        private int _variableCount;
        private bool[] _conditionalVariables;
        private int _conditionalVariableCount;
        private int _operatorCount;

        private int[] _actionCounts;
        private int[] _preconditionCounts;
        
        private State _initialState;
        private int[] _goalFacts;

        private ICondition _functionalGoal;
        private IFunction _metric;

        private InstanceEncoder<TPred, TObj> _factEncoder;
        private InstanceDecoder<TPred, TObj> _factDecoder;
        private InstanceEncoder<TFunc, TObj> _variableEncoder;
        private InstanceDecoder<TFunc, TObj> _variableDecoder;
        private InstanceEncoder<TOp, TObj> _actionEncoder;
        private InstanceDecoder<TOp, TObj> _actionDecoder;
        
        /// <summary>
        /// Leaves every reference null and every count zero until code in this assembly assigns the
        /// properties.
        /// </summary>
        internal TranslationResult()
        {
        }
        
        #region Properties
        
        public MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> Messages
        {
            get
            {
                return _messages;
            }
            internal set
            {
                _messages = value;
            }
        }
        
        /// <summary>
        /// Like the other array properties, the getter returns the stored array itself rather than
        /// a copy, so a caller writing into it changes what every other reader of this result sees;
        /// the internal setter only stops outside code from replacing the whole array.
        /// </summary>
        public int[][][][] ActionActivationTable
        {
            get
            {
                return _actionActivationTable;
            }
            internal set
            {
                _actionActivationTable = value;
            }
        }
        
        public Core.Action[] Actions
        {
            get
            {
                return _actions;
            }
            internal set
            {
                _actions = value;
            }
        }
        
        public int FactCount
        {
            get
            {
                return _factCount;
            }
            internal set
            {
                _factCount = value;
            }
        }
        
        public int GoalCount
        {
            get
            {
                return _goalCount;
            }
            internal set
            {
                _goalCount = value;
            }
        }
        
        public int VariableCount
        {
            get
            {
                return _variableCount;
            }
            internal set
            {
                _variableCount = value;
            }
        }
        
        public bool[] ConditionalVariables
        {
            get
            {
                return _conditionalVariables;
            }
            internal set
            {
                _conditionalVariables = value;
            }
        }
        
        public int ConditionalVariableCount
        {
            get
            {
                return _conditionalVariableCount;
            }
            internal set
            {
                _conditionalVariableCount = value;
            }
        }
        
        public int OperatorCount
        {
            get
            {
                return _operatorCount;
            }
            internal set
            {
                _operatorCount = value;
            }
        }
        
        public int ActionCount
        {
            get
            {
                return _actionCount;
            }
            internal set
            {
                _actionCount = value;
            }
        }
        
        public int[] ActionCounts
        {
            get
            {
                return _actionCounts;
            }
            internal set
            {
                _actionCounts = value;
            }
        }
        
        public int[] PreconditionCounts
        {
            get
            {
                return _preconditionCounts;
            }
            internal set
            {
                _preconditionCounts = value;
            }
        }
        
        public State InitialState
        {
            get
            {
                return _initialState;
            }
            internal set
            {
                _initialState = value;
            }
        }
        
        public int[] GoalFacts
        {
            get
            {
                return _goalFacts;
            }
            internal set
            {
                _goalFacts = value;
            }
        }
        
        /// <summary>
        /// Derived rather than stored: a result whose producer never assigns FunctionalGoal, or
        /// assigns null, reports false here and FunctionalGoal returns null.
        /// </summary>
        public bool HasFunctionalGoal
        {
            get
            {
                return _functionalGoal != null;
            }
        }
        public ICondition FunctionalGoal
        {
            get
            {
                return _functionalGoal;
            }
            internal set
            {
                _functionalGoal = value;
            }
        }
        
        /// <summary>
        /// Works the same way as HasFunctionalGoal, testing only whether Metric holds a non-null
        /// function.
        /// </summary>
        public bool HasMetric
        {
            get
            {
                return _metric != null;
            }
        }
        public IFunction Metric
        {
            get
            {
                return _metric;
            }
            internal set
            {
                _metric = value;
            }
        }

        /// <summary>
        /// Each encoder and its matching decoder are set through separate properties and the class
        /// never checks that they agree, so they should be assigned as a pair.
        /// </summary>
        public InstanceEncoder<TPred, TObj> FactEncoder
        {
            get
            {
                return _factEncoder;
            }
            internal set
            {
                _factEncoder = value;
            }
        }
        
        public InstanceDecoder<TPred, TObj> FactDecoder
        {
            get
            {
                return _factDecoder;
            }
            internal set
            {
                _factDecoder = value;
            }
        }
        
        public InstanceEncoder<TFunc, TObj> VariableEncoder
        {
            get
            {
                return _variableEncoder;
            }
            internal set
            {
                _variableEncoder = value;
            }
        }
        
        public InstanceDecoder<TFunc, TObj> VariableDecoder
        {
            get
            {
                return _variableDecoder;
            }
            internal set
            {
                _variableDecoder = value;
            }
        }
        
        public InstanceEncoder<TOp, TObj> ActionEncoder
        {
            get
            {
                return _actionEncoder;
            }
            internal set
            {
                _actionEncoder = value;
            }
        }
        
        public InstanceDecoder<TOp, TObj> ActionDecoder
        {
            get
            {
                return _actionDecoder;
            }
            internal set
            {
                _actionDecoder = value;
            }
        }
        
        #endregion
    }
}
