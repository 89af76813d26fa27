/*
 * Groups one message collection per kind of source element met during translation, from knowledge
 * providers down to types. All of these collections are wired to a single set of counters. The
 * counters object is a translation interrupter that is given this manager. The count properties
 * read those shared counters, so they sum over every collection. NotifyErrors interrupts
 * translation when any collection has recorded an error.
 */
using System;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        /// <summary>
        /// One instance shared by every collection below; each Add on any of them updates it.
        /// </summary>
        private readonly MessageCounters _counters;

        private readonly MessageCollection<IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>
            _knowledgeProviderMessages;

        private readonly MessageCollection<IKnowledge<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>
            _knowledgeMessages;

        private readonly MessageCollection<IDomain<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>
            _domainMessages;

        private readonly MessageCollection<IProblem<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>
            _problemMessages;

        /// <summary>
        /// Metrics, operands and operations are keyed only by the variable identifier type, and
        /// objects by type and object identifiers.
        /// </summary>
        private readonly MessageCollection<IMetric<TVar>> _metricMessages;
        private readonly MessageCollection<IObject<TType, TObj>> _objectMessages;
        private readonly MessageCollection<IOperand<TVar>> _operandMessages;
        private readonly MessageCollection<IOperation<TVar>> _operationMessages;

        private readonly MessageCollection<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>
            _operatorMessages;

        private readonly MessageCollection<ISignature<TType, TPred, TObj>> _predicateMessages;
        private readonly MessageCollection<InequalityPredicate<TType, TPred>> _inequalityPredicateMessages;
        private readonly MessageCollection<ISignature<TType, TFunc, TObj>> _functionMessages;
        private readonly MessageCollection<IInstance<TPred, TObj>> _factMessages;
        private readonly MessageCollection<IInstance<TFunc, TObj>> _variableMessages;
        private readonly MessageCollection<IType<TType>> _typeMessages;

        internal MessageManager(Resources resources)
        {
            // This manager is passed while its collection fields below are still unassigned, so
            // they hold their values only once this constructor has finished.
            _counters = new TranslationInterrupter<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>(resources, this);

            // Every collection receives the same counters object, which is what lets the count
            // properties report totals across all of them.
            _knowledgeProviderMessages = new MessageCollection<IKnowledgeProvider<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(_counters);

            _knowledgeMessages = new MessageCollection<IKnowledge<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(_counters);

            _domainMessages = new MessageCollection<IDomain<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(_counters);

            _problemMessages = new MessageCollection<IProblem<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(_counters);

            _metricMessages = new MessageCollection<IMetric<TVar>>(
                _counters);

            _objectMessages = new MessageCollection<IObject<TType, TObj>>(
                _counters);

            _operandMessages = new MessageCollection<IOperand<TVar>>(
                _counters);

            _operationMessages = new MessageCollection<IOperation<TVar>>(
                _counters);

            _operatorMessages = new MessageCollection<IOperator<
                TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(_counters);

            _predicateMessages = new MessageCollection<ISignature<TType, TPred, TObj>>(
                _counters);

            _inequalityPredicateMessages = new MessageCollection<InequalityPredicate<TType, TPred>>(
                _counters);

            _functionMessages = new MessageCollection<ISignature<TType, TFunc, TObj>>(
                _counters);

            _factMessages = new MessageCollection<IInstance<TPred, TObj>>(
                _counters);

            _variableMessages = new MessageCollection<IInstance<TFunc, TObj>>(
                _counters);

            _typeMessages = new MessageCollection<IType<TType>>(
                _counters);
        }

        /// <summary>
        /// Summed over all collections, unlike the per-collection SemanticWarningCount.
        /// </summary>
        public int SemanticWarningCount
        {
            get { return _counters.SemanticWarnings; }
        }

        public int SemanticErrorCount
        {
            get { return _counters.SemanticErrors; }
        }

        public int SyntacticErrorCount
        {
            get { return _counters.SyntacticErrors; }
        }

        /// <summary>
        /// Semantic plus syntactic errors across all collections, with warnings excluded.
        /// </summary>
        public int TotalErrorCount
        {
            get { return _counters.SemanticErrors + _counters.SyntacticErrors; }
        }

        public MessageCollection<IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> KnowledgeProviderMessages
        {
            get { return _knowledgeProviderMessages; }
        }

        public MessageCollection<IKnowledge<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> KnowledgeMessages
        {
            get { return _knowledgeMessages; }
        }

        public MessageCollection<IDomain<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> DomainMessages
        {
            get { return _domainMessages; }
        }

        public MessageCollection<IProblem<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> ProblemMessages
        {
            get { return _problemMessages; }
        }

        public MessageCollection<IMetric<TVar>> MetricMessages
        {
            get { return _metricMessages; }
        }

        public MessageCollection<IObject<TType, TObj>> ObjectMessages
        {
            get { return _objectMessages; }
        }

        public MessageCollection<IOperand<TVar>> OperandMessages
        {
            get { return _operandMessages; }
        }

        public MessageCollection<IOperation<TVar>> OperationMessages
        {
            get { return _operationMessages; }
        }

        public MessageCollection<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> OperatorMessages
        {
            get { return _operatorMessages; }
        }

        /// <summary>
        /// Predicates and functions share the ISignature shape, differing in whether the predicate
        /// or the function identifier type is used.
        /// </summary>
        public MessageCollection<ISignature<TType, TPred, TObj>> PredicateMessages
        {
            get { return _predicateMessages; }
        }

        /// <summary>
        /// Inequality predicates are reported with the concrete InequalityPredicate type rather
        /// than an interface.
        /// </summary>
        public MessageCollection<InequalityPredicate<TType, TPred>> InequalityPredicateMessages
        {
            get { return _inequalityPredicateMessages; }
        }

        public MessageCollection<ISignature<TType, TFunc, TObj>> FunctionMessages
        {
            get { return _functionMessages; }
        }

        /// <summary>
        /// Facts are instances over predicate identifiers, and variables below are instances over
        /// function identifiers.
        /// </summary>
        public MessageCollection<IInstance<TPred, TObj>> FactMessages
        {
            get { return _factMessages; }
        }

        public MessageCollection<IInstance<TFunc, TObj>> VariableMessages
        {
            get { return _variableMessages; }
        }

        public MessageCollection<IType<TType>> TypeMessages
        {
            get { return _typeMessages; }
        }

        /// <summary>
        /// Same test as MessageCollection.NotifyErrors but on the shared totals, so an error in any
        /// collection triggers the interruption.
        /// </summary>
        internal void NotifyErrors()
        {
            if (TotalErrorCount > 0)
                _counters.InterruptTranslation();
        }
    }
}
