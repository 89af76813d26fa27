/*
 * Translates a planning domain and problem, read from a knowledge provider, into the indexed form
 * the search engine consumes: dense ids for types, objects, predicates, functions and operators,
 * bit arrays of initial and goal facts, grounded actions with an activation table, an initial
 * state and a metric. Translate runs a fixed sequence of phases, and each phase reads the
 * dictionaries and arrays that earlier phases left in fields: types, objects, predicates,
 * functions, operators, problem facts and variables, use checks, id completion, actions and
 * result. Errors go to a per-call MessageManager, and NotifyErrors is called between phases. Reset
 * clears all per-translation fields afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Peltetra.Core;
using Peltetra.Functional;
using Peltetra.Representation;
using Action = Peltetra.Core.Action;

namespace Peltetra.Translation
{
	/// <summary>
	/// Generic over the caller's identifier types for types, predicates, functions, operators,
	/// objects, facts and variables; each is mapped to the int indices used throughout the
	/// generated output. Fields carry data from one phase of a Translate call to the next, so an
	/// instance handles one translation at a time.
	/// </summary>
	[CLSCompliant(true), Serializable()]
	public sealed class Translator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
	{
		/// <summary>
		/// Shared with every Signature, encoder, decoder and message manager created here; Reset
		/// does not clear it.
		/// </summary>
		private readonly Resources/*!*/ _resources;
		/// <summary>
		/// Created fresh at the start of each Translate call and handed to the result, so messages
		/// from one translation never mix with another's.
		/// </summary>
		private MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _messages;
		/// <summary>
		/// Key under which the synthetic root TypeInfo, with coherent id 0, is registered when
		/// _rootTypeEnabled is set.
		/// </summary>
		private TType _rootTypeId;
		private bool _rootTypeEnabled;
		/// <summary>
		/// Configured inequality predicates; when enabled, each becomes a two-parameter predicate
		/// over one type, with facts generated for every ordered pair of distinct objects of that
		/// type.
		/// </summary>
		private readonly InequalityPredicateSet<TType, TPred>/*!*/ _inequalityPredicates;
		private bool _inequalityPredicatesEnabled;

		#region Source representation

		private IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _knowledgeProvider;
		private IDomain<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _domain;
		private IProblem<TType, TPred, TFunc, TOp, TObj, TFact, TVar> _problem;

		#endregion

		#region Internal representation

		/// <summary>
		/// Maps each source type id to its TypeInfo, including the root id and any parent id
		/// referenced before being declared; TypeInfo.Id is the dense index used in signatures and
		/// in _types.
		/// </summary>
		private IDictionary<TType/*!*/, TypeInfo<TObj>>/*!*/ _typeInfos;
		/// <summary>
		/// Indexed by dense type id so that an error found later on a TypeInfo can be reported
		/// against the declaring source type; the root slot is never assigned.
		/// </summary>
		private IType<TType>[] _typeSources;

		private Type<TObj>[] _types;
		private int _typeCount;

		/// <summary>
		/// One fresh Object per declared object id; this reference is what arguments carry and what
		/// inequality fact generation compares with != to skip pairs of the same object.
		/// </summary>
		private IDictionary<TObj/*!*/, Object/*!*/>/*!*/ _objects;
		/// <summary>
		/// Object id to its source and bound Argument; problem facts and variables resolve their
		/// argument ids here, and the Used flags set along the way drive the ObjectNotUsed
		/// warnings.
		/// </summary>
		private IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ _objectArguments;

		private IDictionary<TPred/*!*/, ISignature<TType, TPred, TObj>/*!*/>/*!*/ _predicateSources;
		private IDictionary<TPred/*!*/, Signature<TObj>/*!*/>/*!*/ _predicates;
		private IDictionary<TPred/*!*/, PredicateInfo<TObj>/*!*/>/*!*/ _predicateInfos;
		/// <summary>
		/// Same order as the configured inequality predicates; an entry is null when
		/// AddInequalityPredicate could not register its predicate.
		/// </summary>
		private PredicateInfo<TObj>[] _inequalityPredicateInfos;
		/// <summary>
		/// Filled by CompletePredicateInfos only for predicates kept for the fact decoder, paired
		/// with _predicateMaxFactIds at the same index.
		/// </summary>
		private SignatureEntry<TPred/*!*/, TObj>[] _predicateEntries;
		private int[] _predicateMaxFactIds;
		private int _factCount;

		private IDictionary<TFunc/*!*/, ISignature<TType, TFunc, TObj>/*!*/>/*!*/ _functionSources;
		private IDictionary<TFunc/*!*/, Signature<TObj>/*!*/>/*!*/ _functions;
		private IDictionary<TFunc/*!*/, FunctionInfo<TObj>/*!*/>/*!*/ _functionInfos;
		private SignatureEntry<TFunc/*!*/, TObj>[] _functionEntries;
		/// <summary>
		/// Last variable id of each writable function, parallel to _functionEntries.
		/// </summary>
		private int[] _functionMaxVariableIds;

		private Fact<TObj>[] _initialFacts;
		private Fact<TObj>[] _goalFacts;

		/// <summary>
		/// Problem-level variables; their ids are computed in CalculateInitialVariableIds just
		/// before the result is built.
		/// </summary>
		private Variable<TObj>[] _initialVariables;
		/// <summary>
		/// Each sources array is parallel to its generated array, so a semantic error found later
		/// on the generated operation at index i is reported against the source at index i.
		/// </summary>
		private IOperation<TVar>[] _functionalInitializationSources;
		private OperationOperand<TVar>[] _functionalInitializations;
		private IOperation<TVar>[] _functionalGoalSources;
		private OperationOperand<TVar>[] _functionalGoals;
		/// <summary>
		/// One flag per state variable id, sized in CompleteFunctionInfos; passed to goal
		/// conditions and operator actions, and counted into ConditionalVariableCount.
		/// </summary>
		private bool[] _conditionalVariables;
		private IOperand<TVar> _metricTargetSource;
		private Operand _metricTarget;
		private MetricType _metricType;
		private IOperation<TVar>/*!*/ _metricTargetOperationSource;
		private int _variableCount;
		/// <summary>
		/// Values for the read-only functions' variables, sized from the read-only id chain in
		/// CompleteFunctionInfos; passed wherever effects, conditions and functions are built.
		/// </summary>
		private float[] _globalVariables;

		private IDictionary<TOp/*!*/, Signature<TObj>/*!*/>/*!*/ _operatorSignatures;
		private IDictionary<TOp/*!*/, Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/>/*!*/ _operators;
		private SignatureEntry<TOp/*!*/, TObj>[] _operatorEntries;
		private int _operatorCount;
		private int[] _operatorMaxActionIds;
		/// <summary>
		/// Indexed as [fact id][operator index][precondition index]; each innermost array is a bit
		/// set with one bit per action of that operator, 32 to an int.
		/// </summary>
		private int[][][][]/*!*/ _actionSelectionTable;

		private int _actionCount;
		/// <summary>
		/// Per executable operator, the number of action slots; RemoveUnreachableActions reduces it
		/// to the surviving actions.
		/// </summary>
		private int[] _actionCounts;
		private int[] _preconditionCounts;
		/// <summary>
		/// Indexed by global action id; slots of actions that were not generated stay null until
		/// RemoveUnreachableActions compacts the array.
		/// </summary>
		private Action[] _actions;

		#endregion

		#region Constructor and configuration options

		/// <exception cref="ArgumentNullException">If <paramref name="knowledgeProvider"/> is null.</exception>
		public Translator(IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar> knowledgeProvider)
		{
			// The inequality set shares _resources with the translator; both switches start from
			// TranslatorDefaultValue and can be changed through the properties before Translate is
			// called.
			if (knowledgeProvider == null)
				throw new ArgumentNullException("knowledgeProvider");

			_resources = new Resources();
			_knowledgeProvider = knowledgeProvider;

			_inequalityPredicates = new InequalityPredicateSet<TType, TPred>(_resources);
			_inequalityPredicatesEnabled = TranslatorDefaultValue.InequalitiesEnabled;
			_rootTypeEnabled = TranslatorDefaultValue.RootTypeEnabled;
		}

		public TType RootTypeId
		{
			get { return _rootTypeId; }
			set { _rootTypeId = value; }
		}

		public bool RootTypeEnabled
		{
			get { return _rootTypeEnabled; }
			set { _rootTypeEnabled = value; }
		}

		public InequalityPredicateSet<TType, TPred>/*!*/ InequalityPredicates
		{
			get { return _inequalityPredicates; }
		}

		public bool InequalityPredicatesEnabled
		{
			get { return _inequalityPredicatesEnabled; }
			set { _inequalityPredicatesEnabled = value; }
		}

		/// <exception cref="ArgumentNullException">If <c>value</c> is null.</exception>
		public IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar> KnowledgeProvider
		{
			get { return _knowledgeProvider; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_knowledgeProvider = value;
			}
		}

		#endregion

		#region Getting source representation

		/// <summary>
		/// Pulls the domain and problem once per translation into _domain and _problem, which every
		/// later phase reads. A null domain and a null problem are each recorded as non-fatal, so
		/// both can be reported together at the NotifyErrors call.
		/// </summary>
		private void GetKnowledge()
		{
			IKnowledge<TType, TPred, TFunc, TOp, TObj, TFact, TVar> knowledge = _knowledgeProvider.GetKnowledge();
			if (knowledge == null)
				_messages.KnowledgeProviderMessages.AddSyntacticFatalError(_knowledgeProvider, MessageCode.NullKnowledge);

			_domain = knowledge.GetDomain();
			_problem = knowledge.GetProblem();
			if (_domain == null)
				_messages.KnowledgeMessages.AddSyntacticError(knowledge, MessageCode.NullDomain);
			if (_problem == null)
				_messages.KnowledgeMessages.AddSyntacticError(knowledge, MessageCode.NullProblem);

			_messages.NotifyErrors();
		}

		/// <summary>
		/// A negative declared count is fatal; the count is compared with the number of entries
		/// actually enumerated at the end of GenerateTypes.
		/// </summary>
		private int GetTypeCount()
		{
			int typeCount = _domain.TypeCount;
			if (typeCount < 0)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.InvalidTypeCount);

			return typeCount;
		}

		/// <summary>
		/// Checks both the enumerable and its enumerator for null; the same pattern is repeated
		/// below for objects, predicates, functions and operators.
		/// </summary>
		private IEnumerator<IType<TType>>/*!*/ GetTypes()
		{
			IEnumerable<IType<TType>> types = _domain.GetTypes();
			if (types == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullTypes);

			IEnumerator<IType<TType>> enumerator = types.GetEnumerator();
			if (enumerator == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullTypesEnumerator);

			return enumerator;
		}

		#endregion

		#region Generation

		/// <summary>
		/// Assigns dense ids in enumeration order, after the root at id 0 when it is enabled. A
		/// parent id referenced before its type appears gets a placeholder TypeInfo without an id,
		/// which takes the next id when that type is declared. Example with the root enabled: B
		/// (parent A) then A (IsRoot) gives root 0 and B 1, creates a placeholder for A, then gives
		/// A 2 and makes it a subtype of the root.
		/// </summary>
		private void GenerateTypes(int typeCount, IEnumerator<IType<TType>>/*!*/ types)
		{
			int typeId = 0;
			int coherentTypeCount = 0;
			// The root adds one slot: a declared count of 3 gives a totalTypeCount of 4 and ids 0
			// to 3.
			int totalTypeCount = (_rootTypeEnabled ? typeCount + 1 : typeCount);

			_typeSources = new IType<TType>[totalTypeCount];
			_typeInfos = new Dictionary<TType, TypeInfo<TObj>>(totalTypeCount);
			TypeInfo<TObj> rootTypeInfo = null;
			if (_rootTypeEnabled)
			{
				rootTypeInfo = new TypeInfo<TObj>(coherentTypeCount);
				_typeInfos[_rootTypeId] = rootTypeInfo;
				coherentTypeCount++;
			}

			while (types.MoveNext())
			{
				IType<TType>/*!*/ type = types.Current;
				TypeInfo<TObj> typeInfo = null;

				#region Type identifier registration

				bool error = false;
				if (type == null)
				{
					_messages.DomainMessages.AddSyntacticError(_domain, MessageCode.NullType, typeId);
					error = true;
				}
				if (!error)
				{
					TType id = type.Id;
					// An existing entry that has an id means a second declaration; one without an
					// id is a placeholder created below for a forward parent reference.
					if (_typeInfos.TryGetValue(id, out typeInfo))
					{
						if (typeInfo.HasId)
						{
							_messages.TypeMessages.AddSemanticError(type, MessageCode.TypeIdAlreadyUsed);
							error = true;
						}
						else
						{
							typeInfo.Id = coherentTypeCount;
							_typeSources[coherentTypeCount] = type;
						}
					}
					else
					{
						typeInfo = new TypeInfo<TObj>(coherentTypeCount);
						_typeInfos[id] = typeInfo;
						_typeSources[coherentTypeCount] = type;
					}

					typeId++;
					coherentTypeCount++;
				}

				#endregion

				#region Parent-subtype relationship registration

				if (!error)
				{
					// Root-level types are attached under the synthetic root only when it is
					// enabled; otherwise they get no parent entry.
					if (type.IsRoot)
					{
						if (_rootTypeEnabled)
							rootTypeInfo.AddSubtypeInfo(typeInfo);
					}
					else
					{
						TType parentTypeId = type.ParentId;
						TypeInfo<TObj> parentTypeInfo;
						// The parent may not have been enumerated yet, so a placeholder without an
						// id is created; it receives an id if the parent appears later.
						if (!_typeInfos.TryGetValue(parentTypeId, out parentTypeInfo))
						{
							parentTypeInfo = new TypeInfo<TObj>();
							_typeInfos[parentTypeId] = parentTypeInfo;
						}

						parentTypeInfo.AddSubtypeInfo(typeInfo);
					}
				}

				#endregion
			}


			// Non-fatal errors from the loop are notified before the count check, which compares
			// the declared count plus the root against the ids actually handed out.
			_messages.NotifyErrors();
			_typeCount = coherentTypeCount;
			if (_typeCount != totalTypeCount)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.IncoherentTypeCount);
		}

		/// <summary>
		/// After registration, every TypeInfo, placeholders included, sets up its subtypes; when
		/// that fails, each of its subtypes is reported as having an inexistent parent, with
		/// _typeSources giving the subtype's declaration.
		/// </summary>
		private void GenerateTypes()
		{
			int typeCount = GetTypeCount();
			IEnumerator<IType<TType>> types = GetTypes();
			GenerateTypes(typeCount, types);

			MessageCollection<IType<TType>>/*!*/ typeMessages = _messages.TypeMessages;
			foreach (TypeInfo<TObj> typeInfo in _typeInfos.Values)
			{
				if (!typeInfo.SetUpSubtypes())
				{
					foreach (TypeInfo<TObj> subtypeInfo in typeInfo.SubtypeInfos)
						typeMessages.AddSemanticError(_typeSources[subtypeInfo.Id],
							MessageCode.InexistentParentType);

					_messages.NotifyErrors();
				}
			}
		}

		private int GetObjectCount()
		{
			int objectCount = _problem.ObjectCount;
			if (objectCount < 0)
				_messages.ProblemMessages.AddSyntacticFatalError(_problem, MessageCode.InvalidObjectCount);

			return objectCount;
		}

		private IEnumerator<IObject<TType, TObj>>/*!*/ GetObjects()
		{
			IEnumerable<IObject<TType, TObj>> objects = _problem.GetObjects();
			if (objects == null)
				_messages.ProblemMessages.AddSyntacticFatalError(_problem, MessageCode.NullObjects);

			IEnumerator<IObject<TType, TObj>> enumerator = objects.GetEnumerator();
			if (enumerator == null)
				_messages.ProblemMessages.AddSyntacticFatalError(_problem, MessageCode.NullObjectsEnumerator);

			return enumerator;
		}

		/// <summary>
		/// Each object gets its own Object reference and an Argument bound to that reference and
		/// its TypeInfo, and is added to its type's object list. objectIndex also counts null
		/// entries, so the final check compares every enumerated entry with the declared count.
		/// </summary>
		private void GenerateObjects(int objectCount, IEnumerator<IObject<TType, TObj>>/*!*/ objects)
		{
			int objectIndex = 0;
			_objects = new Dictionary<TObj, Object>(objectCount);
			_objectArguments = new Dictionary<TObj, SourceValuePair<IObject<TType, TObj>, Argument<TObj>>>(objectCount);

			while (objects.MoveNext())
			{
				IObject<TType, TObj> object_ = objects.Current;
				if (object_ == null)
				{
					_messages.ProblemMessages.AddSyntacticError(_problem, MessageCode.NullObject, objectIndex);
				}
				else
				{
					Object/*!*/ reference = new Object();
					TObj id = object_.Id;

					#region Object identifier registration

					try
					{
						// Add throws ArgumentException on a repeated id, which becomes
						// ObjectIdAlreadyUsed; the argument below is still registered through the
						// indexer.
						_objects.Add(id, reference);
					}
					catch (ArgumentException)
					{
						_messages.ObjectMessages.AddSemanticError(object_, MessageCode.ObjectIdAlreadyUsed);
					}

					#endregion

					#region Argument registration

					try
					{
						// The indexer throws KeyNotFoundException for an undeclared type id, which
						// skips both the argument and the object registration for this object.
						TypeInfo<TObj> typeInfo = _typeInfos[object_.TypeId];

						_objectArguments[id] = new SourceValuePair<IObject<TType, TObj>, Argument<TObj>>/*!*/(object_, new Argument<TObj>(typeInfo, reference));
						ObjectInfo<TObj>/*!*/ objectInfo = new ObjectInfo<TObj>(id, reference);
						typeInfo.AddObjectInfo(objectInfo, _typeCount);
					}
					catch (KeyNotFoundException)
					{
						_messages.ObjectMessages.AddSemanticError(object_, MessageCode.InexistentObjectType);
					}

					#endregion
				}

				objectIndex++;
			}

			_messages.NotifyErrors();
			if (objectIndex != objectCount)
				_messages.ProblemMessages.AddSyntacticFatalError(_problem, MessageCode.IncoherentObjectCount);
		}

		/// <summary>
		/// Once all objects are added, each TypeInfo's object array from SetUpObjects is stored in
		/// _types at that type's dense id.
		/// </summary>
		private void GenerateObjects()
		{
			int objectCount = GetObjectCount();
			IEnumerator<IObject<TType, TObj>> objects = GetObjects();
			GenerateObjects(objectCount, objects);

			int typeMaintenanceIndex = 0;
			_types = new Type<TObj>[_typeCount];
			foreach (TypeInfo<TObj> typeInfo in _typeInfos.Values)
			{
				_types[typeInfo.Id] = new Type<TObj>(typeInfo.SetUpObjects());
				typeMaintenanceIndex++;
			}
		}

		/// <summary>
		/// As with types, a negative count is fatal, and the declared count is compared with the
		/// enumerated one after generation.
		/// </summary>
		private int GetPredicateCount()
		{
			int predicateCount = _domain.PredicateCount;
			if (predicateCount < 0)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.InvalidPredicateCount);

			return predicateCount;
		}

		private IEnumerator<ISignature<TType, TPred, TObj>>/*!*/ GetPredicates()
		{
			IEnumerable<ISignature<TType, TPred, TObj>> predicates = _domain.GetPredicates();
			if (predicates == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullPredicates);

			IEnumerator<ISignature<TType, TPred, TObj>> enumerator = predicates.GetEnumerator();
			if (enumerator == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullPredicatesEnumerator);

			return enumerator;
		}

		/// <summary>
		/// Builds a signature from a parameter list, plus three views of the parameters for the
		/// caller: arguments maps each parameter id to an Argument created from its TypeInfo alone,
		/// indexedArguments holds those Arguments by position, and parameterTypeInfos holds their
		/// types. Operator facts and variables later resolve their argument ids through arguments,
		/// so they share these parameter Argument instances.
		/// </summary>
		private Signature<TObj>/*!*/ GenerateSignature<S>(MessageCollection<S>/*!*/ messages, S source, int index, int parameterCount, IEnumerator<IObject<TType, TObj>>/*!*/ parameters, out IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments, out Argument<TObj>[]/*!*/ indexedArguments, out TypeInfo<TObj>[]/*!*/ parameterTypeInfos)
		{
			int[] parameterTypeIds = null;
			TypeInfo<TObj> parameterTypeInfo = null;
			Argument<TObj> argumentForNull = null;
			// Allocating with a negative count throws OverflowException, which is turned into
			// InvalidParameterCount.
			try
			{
				parameterTypeIds = new int[parameterCount];
			}
			catch (OverflowException)
			{
				messages.AddSyntacticFatalError(source, MessageCode.InvalidParameterCount);
			}
			arguments = new Dictionary<TObj, SourceValuePair<IObject<TType, TObj>, Argument<TObj>>>/*!*/(parameterCount);
			indexedArguments = new Argument<TObj>[parameterCount];
			parameterTypeInfos = new TypeInfo<TObj>[parameterCount];

			int parameterIndex = 0;
			while (parameters.MoveNext())
			{
				IObject<TType, TObj> parameter = parameters.Current;

				#region Object preparation

				bool corrupted = false;
				if (parameter == null)
				{
					messages.AddSyntacticError(source, MessageCode.NullParameter, parameterIndex);
					corrupted = true;
				}
				if (!corrupted)
				{
					try
					{
						parameterTypeInfo = _typeInfos[parameter.TypeId];
						parameterTypeInfos[parameterIndex] = parameterTypeInfo;
						argumentForNull = new Argument<TObj>(parameterTypeInfo);
					}
					catch (KeyNotFoundException)
					{
						messages.AddSemanticError(source, MessageCode.InexistentParameterType, parameterIndex);
						corrupted = true;
					}
				}
				try
				{
					// A repeated parameter id is reported as ParameterIdAlreadyUsed, and the first
					// parameter's entry is kept.
					if (parameter != null)
						arguments.Add(parameter.Id, new SourceValuePair<IObject<TType, TObj>, Argument<TObj>>/*!*/(parameter, argumentForNull));
				}
				catch (ArgumentException)
				{
					messages.AddSemanticError(source, MessageCode.ParameterIdAlreadyUsed, parameterIndex);
				}

				#endregion

				#region Parameter-object registration

				if (!corrupted)
				{
					// Positions beyond the declared count throw IndexOutOfRangeException here,
					// reported as IncoherentParameterCount; the check after the loop covers too
					// few parameters.
					try
					{
						indexedArguments[parameterIndex] = argumentForNull;
						parameterTypeIds[parameterIndex] = parameterTypeInfo.Id;
					}
					catch (IndexOutOfRangeException)
					{
						messages.AddSyntacticFatalError(source, MessageCode.IncoherentParameterCount);
					}
				}

				#endregion

				parameterIndex++;
			}

			messages.NotifyErrors();
			if (parameterIndex != parameterCount)
				messages.AddSyntacticFatalError(source, MessageCode.IncoherentParameterCount);

			// The signature keeps the dense type id of each parameter: with type ids [2, 5],
			// arguments must be a subtype of type 2, then a subtype of type 5.
			return new Signature<TObj>/*!*/(_resources, index, parameterTypeIds);
		}

		private Signature<TObj>/*!*/ GenerateSignature<S>(MessageCollection<S>/*!*/ messages, S source, int index, int parameterCount, IEnumerable<IObject<TType, TObj>>/*!*/ parameters, out IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments, out Argument<TObj>[]/*!*/ indexedArguments, out TypeInfo<TObj>[]/*!*/ parameterTypeInfos)
		{
			if (parameters == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullParameters);
			IEnumerator<IObject<TType, TObj>> enumerator = parameters.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullParametersEnumerator);

			return GenerateSignature(messages, source, index, parameterCount, enumerator, out arguments, out indexedArguments, out parameterTypeInfos);
		}

		/// <summary>
		/// Used for predicates and functions, which need only the signature and parameter types;
		/// the argument maps are discarded.
		/// </summary>
		private Signature<TObj>/*!*/ GenerateSignature<S, TSig>(MessageCollection<S>/*!*/ messages, S source, int index, ISignature<TType, TSig, TObj>/*!*/ signature, out TypeInfo<TObj>[]/*!*/ parameterTypeInfos)
		{
			IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/> arguments;
			Argument<TObj>[] indexedArguments;
			return GenerateSignature(messages, source, index, signature.ParameterCount, signature.GetParameters(), out arguments, out indexedArguments, out parameterTypeInfos);
		}

		/// <summary>
		/// Registers an inequality predicate as a signature with two parameters of the same dense
		/// type. After recording the error, it returns null when the type is unknown or the id is
		/// already in _predicates.
		/// </summary>
		private PredicateInfo<TObj> AddInequalityPredicate(int predicateIndex, InequalityPredicate<TType, TPred>/*!*/ inequalityPredicate)
		{
			PredicateInfo<TObj> predicateInfo = null;
			Signature<TObj> predicateSignature;
			try
			{
				//Only generate if the object type exists.

				TType typeId = inequalityPredicate.TypeId;

				TypeInfo<TObj>/*!*/ typeInfo = _typeInfos[typeId];
				int coherentTypeId = typeInfo.Id;

				predicateSignature = new Signature<TObj>(_resources, predicateIndex, new int[]{coherentTypeId, coherentTypeId});

				TPred predicateId = inequalityPredicate.PredicateId;
				try
				{
					_predicates.Add(predicateId, predicateSignature);

					predicateInfo = new PredicateInfo<TObj>(predicateSignature, new TypeInfo<TObj>[]{typeInfo, typeInfo});
					// Marking it as an inequality keeps CheckPredicateUse from looking it up in
					// _predicateSources, where inequality predicates are never added.
					predicateInfo.IsInequality = true;
					_predicateInfos[predicateId] = predicateInfo;
				}
				catch (ArgumentException)
				{
					_messages.InequalityPredicateMessages.AddSemanticError(inequalityPredicate, MessageCode.PredicateIdAlreadyUsed);
				}
			}
			catch (KeyNotFoundException)
			{
				_messages.InequalityPredicateMessages.AddSemanticError(inequalityPredicate, MessageCode.InexistentParameterType);
			}

			return predicateInfo;
		}

		/// <summary>
		/// Sizes the predicate maps for domain predicates plus any enabled inequality predicates.
		/// The inequality predicates are registered first, so they take signature indices 0 to k-1.
		/// Returns the combined count.
		/// </summary>
		private int InitializePredicateInfos(int predicateCount)
		{
			//Size initialization.

			int totalPredicateCount = predicateCount;
			if (_inequalityPredicatesEnabled)
				totalPredicateCount = totalPredicateCount + _inequalityPredicates.Count;

			_predicates = new Dictionary<TPred, Signature<TObj>>(totalPredicateCount);
			_predicateSources = new Dictionary<TPred/*!*/, ISignature<TType, TPred, TObj>/*!*/>(totalPredicateCount);
			_predicateInfos = new Dictionary<TPred, PredicateInfo<TObj>>(totalPredicateCount);

			//Inequality predicates generation.

			if (_inequalityPredicatesEnabled)
			{
				int predicateIndex = 0;

				_inequalityPredicateInfos = new PredicateInfo<TObj>[_inequalityPredicates.Count];

				foreach (InequalityPredicate<TType, TPred>/*!*/ inequalityPredicate in _inequalityPredicates)
				{
					_inequalityPredicateInfos[predicateIndex] = AddInequalityPredicate(predicateIndex, inequalityPredicate);
					predicateIndex++;
				}

				_messages.NotifyErrors();
			}

			return totalPredicateCount;
		}

		private void GeneratePredicates(int predicateCount, IEnumerator<ISignature<TType, TPred, TObj>>/*!*/ predicates)
		{
			int totalPredicateCount = InitializePredicateInfos(predicateCount);

			// Domain predicates continue after the inequality ones: with 2 inequality and 5 domain
			// predicates the total is 7, and the domain indices run from 2 to 6.
			int predicateIndex = totalPredicateCount - predicateCount;
			int predicateId = 0;
			while (predicates.MoveNext())
			{
				ISignature<TType, TPred, TObj>/*!*/ predicate = predicates.Current;
				if (predicate == null)
				{
					_messages.DomainMessages.AddSyntacticError(_domain, MessageCode.NullPredicate, predicateId);
				}
				else
				{
					TPred id = predicate.Id;
					TypeInfo<TObj>[] parameterTypeInfos;
					Signature<TObj>/*!*/ predicateSignature = GenerateSignature(_messages.PredicateMessages, predicate, predicateIndex, predicate, out parameterTypeInfos);
					try
					{
						_predicates.Add(id, predicateSignature);
						_predicateSources[id] = predicate;

						_predicateInfos[id] = new PredicateInfo<TObj>(predicateSignature, parameterTypeInfos);
					}
					catch (ArgumentException)
					{
						_messages.PredicateMessages.AddSemanticError(predicate, MessageCode.PredicateIdAlreadyUsed);
					}
				}

				predicateIndex++;
				predicateId++;
			}

			_messages.NotifyErrors();
			// predicateIndex started at the inequality count, so reaching the total means exactly
			// predicateCount domain entries were enumerated, null ones included.
			if (predicateIndex != totalPredicateCount)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.IncoherentPredicateCount);
		}

		private void GeneratePredicates()
		{
			int predicateCount = GetPredicateCount();
			IEnumerator<ISignature<TType, TPred, TObj>>/*!*/ predicates = GetPredicates();
			GeneratePredicates(predicateCount, predicates);
		}

		private int GetFunctionCount()
		{
			int functionCount = _domain.FunctionCount;
			if (functionCount < 0)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.InvalidFunctionCount);

			return functionCount;
		}

		private IEnumerator<ISignature<TType, TFunc, TObj>>/*!*/ GetFunctions()
		{
			IEnumerable<ISignature<TType, TFunc, TObj>> functions = _domain.GetFunctions();
			if (functions == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullFunctions);

			IEnumerator<ISignature<TType, TFunc, TObj>> enumerator = functions.GetEnumerator();
			if (enumerator == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullFunctionsEnumerator);

			return enumerator;
		}

		/// <summary>
		/// Mirrors predicate generation without synthetic entries: the signature index equals the
		/// enumeration position, and a repeated id is reported as FunctionIdAlreadyUsed.
		/// </summary>
		private void GenerateFunctions(int functionCount, IEnumerator<ISignature<TType, TFunc, TObj>>/*!*/ functions)
		{
			int functionIndex = 0;
			_functions = new Dictionary<TFunc, Signature<TObj>>(functionCount);
			_functionSources = new Dictionary<TFunc/*!*/, ISignature<TType, TFunc, TObj>/*!*/>(functionCount);
			_functionInfos = new Dictionary<TFunc, FunctionInfo<TObj>>(functionCount);

			while (functions.MoveNext())
			{
				ISignature<TType, TFunc, TObj>/*!*/ function = functions.Current;

				if (function == null)
				{
					_messages.DomainMessages.AddSyntacticError(_domain, MessageCode.NullFunction, functionIndex);
				}
				else
				{
					TFunc id = function.Id;
					TypeInfo<TObj>[] parameterTypeInfos;
					Signature<TObj>/*!*/ functionSignature = GenerateSignature(_messages.FunctionMessages, function, functionIndex, function, out parameterTypeInfos);
					try
					{
						_functions.Add(id, functionSignature);
						_functionSources[id] = function;

						_functionInfos[id] = new FunctionInfo<TObj>(functionSignature, parameterTypeInfos);
					}
					catch (ArgumentException)
					{
						_messages.FunctionMessages.AddSemanticError(function, MessageCode.FunctionIdAlreadyUsed);
					}
				}

				functionIndex++;
			}

			_messages.NotifyErrors();
			if (functionIndex != functionCount)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.IncoherentFunctionCount);
		}

		private void GenerateFunctions()
		{
			int functionCount = GetFunctionCount();
			IEnumerator<ISignature<TType, TFunc, TObj>>/*!*/ functions = GetFunctions();
			GenerateFunctions(functionCount, functions);
		}

		private int GetOperatorCount()
		{
			int operatorCount = _domain.OperatorCount;
			if (operatorCount < 0)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.InvalidOperatorCount);

			return operatorCount;
		}

		private IEnumerator<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>/*!*/ GetOperators()
		{
			IEnumerable<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> operators = _domain.GetOperators();
			if (operators == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullOperators);

			IEnumerator<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> enumerator = operators.GetEnumerator();
			if (enumerator == null)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullOperatorsEnumerator);

			return enumerator;
		}

		/// <summary>
		/// Resolves each argument id in arguments, which holds either the problem's objects or an
		/// operator's parameters, and checks that its type is a subtype of the signature's
		/// parameter type at the same position. Accepted arguments are marked Used for the later
		/// use checks. Example: with signature type ids [2, 5], an object of type 2 followed by one
		/// whose type is not a subtype of 5 gives ArgumentTypeMismatch at position 1.
		/// </summary>
		private static Argument<TObj>[]/*!*/ GenerateArguments<S>(MessageCollection<S>/*!*/ messages, S source, Signature<TObj>/*!*/ signature, int argumentCount, IEnumerator<TObj>/*!*/ argumentIdsEnumerator, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments)
		{
			Argument<TObj>[] generatedArguments = new Argument<TObj>[argumentCount];
			Argument<TObj> argument;
			TObj id;
			int[] parameterTypeIds = signature.ParameterTypeIds;
			int argumentIndex = 0;
			while (argumentIdsEnumerator.MoveNext())
			{
				id = argumentIdsEnumerator.Current;

				try
				{
					// Value is the shared Argument itself, so setting Used below marks the object
					// or parameter for every later check.
					argument = arguments[id].Value;
					if (!argument.TypeInfo.IsSubtypeOf(parameterTypeIds[argumentIndex]))
					{
						messages.AddSemanticError(source, MessageCode.ArgumentTypeMismatch, argumentIndex);
					}
					else
					{
						try
						{
							generatedArguments[argumentIndex] = argument;
							argument.Used = true;
						}
						catch (IndexOutOfRangeException)
						{
							messages.AddSyntacticFatalError(source, MessageCode.IncoherentArgumentCount);
						}
					}
				}
				catch (KeyNotFoundException)
				{
					messages.AddSemanticError(source, MessageCode.InexistentObject, argumentIndex);
				}

				argumentIndex++;
			}

			messages.NotifyErrors();
			if (argumentIndex != argumentCount)
				messages.AddSyntacticFatalError(source, MessageCode.IncoherentArgumentCount);

			return generatedArguments;
		}

		/// <summary>
		/// The argument count must equal the signature's parameter count before anything is
		/// enumerated: a fact with 3 arguments on a 2-parameter predicate is a fatal
		/// ArgumentCountMismatch.
		/// </summary>
		private static Argument<TObj>[]/*!*/ GenerateArguments<S>(MessageCollection<S>/*!*/ messages, S source, Signature<TObj>/*!*/ signature, int argumentCount, IEnumerable<TObj>/*!*/ argumentIds, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments)
		{
			if (argumentCount != signature.ParameterTypeIds.Length)
				messages.AddSemanticFatalError(source, MessageCode.ArgumentCountMismatch);
			if (argumentIds == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullArgumentIds);
			IEnumerator<TObj> enumerator = argumentIds.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullArgumentIdsEnumerator);

			return GenerateArguments(messages, source, signature, argumentCount, enumerator, arguments);
		}

		/// <summary>
		/// Looks up the fact's predicate in _predicateInfos, which covers both inequality and
		/// domain predicates, and builds its arguments against that predicate's signature.
		/// </summary>
		private Fact<TObj>/*!*/ GenerateFact(IInstance<TPred, TObj>/*!*/ fact, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments)
		{
			//Only generate facts whose predicate has been successfully generated.

			PredicateInfo<TObj> signatureInfo = null;
			try
			{
				signatureInfo = _predicateInfos[fact.SignatureId];
			}
			catch (KeyNotFoundException)
			{
				_messages.FactMessages.AddSemanticFatalError(fact, MessageCode.InexistentPredicate);
			}

			int argumentCount = fact.ArgumentCount;
			IEnumerable<TObj> argumentIds = fact.GetArgumentIds();
			Argument<TObj>[] generatedArguments = GenerateArguments(_messages.FactMessages, fact, signatureInfo.Signature, argumentCount, argumentIds, arguments);
			
			return new Fact<TObj>(signatureInfo, generatedArguments);
		}

		/// <summary>
		/// Validates the declared count and the enumeration of fact definitions for an operator or
		/// the problem; the overload further down validates lists of fact ids.
		/// </summary>
		private static IEnumerator<IIdentifiedInstance<TPred, TObj, TFact>/*!*/>/*!*/ GetAndCheckFacts<S>(MessageCollection<S>/*!*/ messages, S source, int factCount, IEnumerable<IIdentifiedInstance<TPred/*!*/, TObj/*!*/, TFact/*!*/>/*!*/>/*!*/ facts)
		{
			if (factCount < 0)
				messages.AddSyntacticFatalError(source, MessageCode.InvalidFactCount);
			if (facts == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullFacts);
			IEnumerator<IIdentifiedInstance<TPred, TObj, TFact>/*!*/>/*!*/ enumerator = facts.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullFactsEnumerator);

			return enumerator;
		}

		private static IEnumerator<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/>/*!*/ GetAndCheckVariables<S>(MessageCollection<S>/*!*/ messages, S source, int variableCount, IEnumerable<IIdentifiedInstance<TFunc/*!*/, TObj/*!*/, TVar/*!*/>/*!*/>/*!*/ variables)
		{
			if (variableCount < 0)
				messages.AddSyntacticFatalError(source, MessageCode.InvalidVariableCount);
			if (variables == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullVariables);
			IEnumerator<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/>/*!*/ enumerator = variables.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, MessageCode.NullVariablesEnumerator);

			return enumerator;
		}

		/// <summary>
		/// Builds every fact definition, in enumeration order, into an array and into factsById,
		/// keyed by source fact id; SelectFacts later uses factsById to pick preconditions,
		/// effects, initial facts or goal facts. A repeated fact id is fatal.
		/// </summary>
		private Fact<TObj>[]/*!*/ GenerateFacts<S>(MessageCollection<S>/*!*/ messages, S source, int factCount, IEnumerator<IIdentifiedInstance<TPred, TObj, TFact>/*!*/>/*!*/ facts, out IDictionary<TFact/*!*/, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/>/*!*/ factsById, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments)
		{
			IIdentifiedInstance<TPred, TObj, TFact> fact;
			Fact<TObj>[] generatedFacts = new Fact<TObj>[factCount];
			factsById = new Dictionary<TFact, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>, Fact<TObj>>>(factCount);
			int factIndex = 0;
			Fact<TObj>/*!*/ generatedFact;
			while (facts.MoveNext())
			{
				fact = facts.Current;
				if (fact == null)
					messages.AddSyntacticFatalError(source, MessageCode.NullFact, factIndex);

				#region Generate argument

				generatedFact = GenerateFact(fact, arguments);

				#endregion

				#region Fact identifier registration

				try
				{
					factsById.Add(fact.Id, new SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>, Fact<TObj>>/*!*/(fact, generatedFact));
				}
				catch (ArgumentException)
				{
					_messages.FactMessages.AddSemanticFatalError(fact, MessageCode.FactIdAlreadyUsed);
				}

				#endregion

				#region Fact registration

				try
				{
					generatedFacts[factIndex] = generatedFact;
				}
				catch (IndexOutOfRangeException)
				{
					messages.AddSyntacticFatalError(source, MessageCode.IncoherentFactCount);
				}

				#endregion

				factIndex++;
			}
			
			if (factIndex != factCount)
				messages.AddSyntacticFatalError(source, MessageCode.IncoherentFactCount);

			return generatedFacts;
		}

		/// <summary>
		/// Specializes a generic fact-list code for the list being read, so a report says which
		/// list failed. Example: Goal with NullFacts gives NullGoalFacts; any code not listed, or
		/// any other action, comes back unchanged.
		/// </summary>
		private static MessageCode GetActionMessageCode(FactAction action, MessageCode code)
		{
			switch (action)
			{
				case FactAction.Initialization:
					switch (code)
					{
						case MessageCode.IncoherentFactCount:
							return MessageCode.IncoherentInitialFactCount;
						case MessageCode.InexistentFact:
							return MessageCode.InexistentInitialFact;
						case MessageCode.InvalidFactCount:
							return MessageCode.InvalidInitialFactCount;
						case MessageCode.NullFacts:
							return MessageCode.NullInitialFacts;
						case MessageCode.NullFactsEnumerator:
							return MessageCode.NullInitialFactsEnumerator;
						default:
							break;
					}
					break;
				case FactAction.Goal:
					switch (code)
					{
						case MessageCode.IncoherentFactCount:
							return MessageCode.IncoherentGoalFactCount;
						case MessageCode.InexistentFact:
							return MessageCode.InexistentGoalFact;
						case MessageCode.InvalidFactCount:
							return MessageCode.InvalidGoalFactCount;
						case MessageCode.NullFacts:
							return MessageCode.NullGoalFacts;
						case MessageCode.NullFactsEnumerator:
							return MessageCode.NullGoalFactsEnumerator;
						default:
							break;
					}
					break;
				case FactAction.Precondition:
					switch (code)
					{
						case MessageCode.IncoherentFactCount:
							return MessageCode.IncoherentPreconditionFactCount;
						case MessageCode.InexistentFact:
							return MessageCode.InexistentPreconditionFact;
						case MessageCode.InvalidFactCount:
							return MessageCode.InvalidPreconditionFactCount;
						case MessageCode.NullFacts:
							return MessageCode.NullPreconditionFacts;
						case MessageCode.NullFactsEnumerator:
							return MessageCode.NullPreconditionFactsEnumerator;
						default:
							break;
					}
					break;
				case FactAction.Addition:
					switch (code)
					{
						case MessageCode.IncoherentFactCount:
							return MessageCode.IncoherentAdditionFactCount;
						case MessageCode.InexistentFact:
							return MessageCode.InexistentAdditionFact;
						case MessageCode.InvalidFactCount:
							return MessageCode.InvalidAdditionFactCount;
						case MessageCode.NullFacts:
							return MessageCode.NullAdditionFacts;
						case MessageCode.NullFactsEnumerator:
							return MessageCode.NullAdditionFactsEnumerator;
						default:
							break;
					}
					break;
				case FactAction.Deletion:
					switch (code)
					{
						case MessageCode.IncoherentFactCount:
							return MessageCode.IncoherentDeletionFactCount;
						case MessageCode.InexistentFact:
							return MessageCode.InexistentDeletionFact;
						case MessageCode.InvalidFactCount:
							return MessageCode.InvalidDeletionFactCount;
						case MessageCode.NullFacts:
							return MessageCode.NullDeletionFacts;
						case MessageCode.NullFactsEnumerator:
							return MessageCode.NullDeletionFactsEnumerator;
						default:
							break;
					}
					break;
			}

			return code;
		}

		private static IEnumerator<TFact/*!*/>/*!*/ GetAndCheckFacts<S>(MessageCollection<S>/*!*/ messages, S source, int selectedFactCount, IEnumerable<TFact/*!*/>/*!*/ selectedFacts, FactAction selectedFactsAction)
		{
			if (selectedFactCount < 0)
				messages.AddSyntacticFatalError(source, GetActionMessageCode(selectedFactsAction, MessageCode.InvalidFactCount));
			if (selectedFacts == null)
				messages.AddSyntacticFatalError(source, GetActionMessageCode(selectedFactsAction, MessageCode.NullFacts));
			IEnumerator<TFact/*!*/>/*!*/ enumerator = selectedFacts.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, GetActionMessageCode(selectedFactsAction, MessageCode.NullFactsEnumerator));

			return enumerator;
		}

		/// <summary>
		/// Resolves a list of fact ids against factsById into an array in list order, and records
		/// the role on each fact through AddAction with its position. Several lists may select the
		/// same fact, such as a precondition that is also deleted. An unknown id is reported at its
		/// position with the action-specific InexistentFact code.
		/// </summary>
		private static Fact<TObj>[]/*!*/ SelectFacts<S>(MessageCollection<S>/*!*/ messages, S source, IDictionary<TFact/*!*/, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/>/*!*/ factsById, int selectedFactCount, IEnumerable<TFact/*!*/>/*!*/ selectedFacts, FactAction selectedFactsAction)
		{
			IEnumerator<TFact/*!*/>/*!*/ enumerator = GetAndCheckFacts(messages, source, selectedFactCount, selectedFacts, selectedFactsAction);
			// Sized by the declared count; surplus ids throw IndexOutOfRangeException below, and
			// too few are caught by the final count check.
			Fact<TObj>[] preconditions = new Fact<TObj>[selectedFactCount];
			Fact<TObj>/*!*/ fact;
			TFact id;
			int preconditionIndex = 0;

			while (enumerator.MoveNext())
			{
				id = enumerator.Current;

				#region Identifier matching

				try
				{
					fact = factsById[id].Value;

					#region Fact registration

					try
					{
						preconditions[preconditionIndex] = fact;
					}
					catch (IndexOutOfRangeException)
					{
						messages.AddSyntacticFatalError(source, GetActionMessageCode(selectedFactsAction, MessageCode.IncoherentFactCount));
					}

					#endregion

					fact.AddAction(messages, source, preconditionIndex, selectedFactsAction);
				}
				catch (KeyNotFoundException)
				{
					messages.AddSemanticError(source, GetActionMessageCode(selectedFactsAction, MessageCode.InexistentFact), preconditionIndex);
				}

				#endregion

				preconditionIndex++;
			}

			messages.NotifyErrors();
			if (preconditionIndex != selectedFactCount)
				messages.AddSyntacticFatalError(source, GetActionMessageCode(selectedFactsAction, MessageCode.IncoherentFactCount));

			return preconditions;
		}

		/// <summary>
		/// Works like GenerateFact but against _functionInfos; index is the variable's position in
		/// its list and is stored in the Variable.
		/// </summary>
		private Variable<TObj>/*!*/ GenerateVariable(IInstance<TFunc, TObj>/*!*/ variable, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments, int index)
		{
			FunctionInfo<TObj> signatureInfo = null;
			try
			{
				signatureInfo = _functionInfos[variable.SignatureId];
			}
			catch (KeyNotFoundException)
			{
				_messages.VariableMessages.AddSemanticFatalError(variable, MessageCode.InexistentFunction);
			}

			int argumentCount = variable.ArgumentCount;
			IEnumerable<TObj> argumentIds = variable.GetArgumentIds();
			Argument<TObj>[] generatedArguments = GenerateArguments(_messages.VariableMessages, variable, signatureInfo.Signature, argumentCount, argumentIds, arguments);

			return new Variable<TObj>(signatureInfo, generatedArguments, index);
		}

		/// <summary>
		/// Builds variables in enumeration order and registers them by source id in variablesById,
		/// which operations later use to resolve operand variable ids; a repeated id is fatal.
		/// </summary>
		private Variable<TObj>[]/*!*/ GenerateVariables<S>(MessageCollection<S>/*!*/ messages, S/*!*/ source, int variableCount, IEnumerator<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/>/*!*/ variables, out IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variablesById, IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ arguments)
		{
			IIdentifiedInstance<TFunc, TObj, TVar> variable;
			Variable<TObj>[] generatedVariables = new Variable<TObj>[variableCount];
			variablesById = new Dictionary<TVar, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>, Variable<TObj>>>(variableCount);
			int variableIndex = 0;
			Variable<TObj>/*!*/ generatedVariable;
			while (variables.MoveNext())
			{
				variable = variables.Current;
				if (variable == null)
					messages.AddSyntacticFatalError(source, MessageCode.NullVariable, variableIndex);

				#region Generate argument

				generatedVariable = GenerateVariable(variable, arguments, variableIndex);

				#endregion

				#region Variable identifier registration

				try
				{
					variablesById.Add(variable.Id, new SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>, Variable<TObj>>/*!*/(variable, generatedVariable));
				}
				catch (ArgumentException)
				{
					_messages.VariableMessages.AddSemanticFatalError(variable, MessageCode.VariableIdAlreadyUsed);
				}

				#endregion

				#region Variable registration

				try
				{
					generatedVariables[variableIndex] = generatedVariable;
				}
				catch (IndexOutOfRangeException)
				{
					messages.AddSyntacticFatalError(source, MessageCode.IncoherentVariableCount);
				}

				#endregion

				variableIndex++;
			}

			if (variableIndex != variableCount)
				messages.AddSyntacticFatalError(source, MessageCode.IncoherentVariableCount);

			return generatedVariables;
		}

		/// <summary>
		/// Warns, without failing, about facts whose Used flag is still clear; it must run after
		/// every SelectFacts call on the same map.
		/// </summary>
		private void CheckFactUse(IDictionary<TFact/*!*/, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/>/*!*/ facts)
		{
			foreach (SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/ pair in facts.Values)
			{
				if (!pair.Value.Used)
					_messages.FactMessages.AddSemanticWarning(pair.Source, MessageCode.FactNotUsed);
			}
		}

		/// <summary>
		/// Warns about Arguments that GenerateArguments never marked Used; the code differs for
		/// operator parameters (ArgumentNotUsed) and problem objects (ObjectNotUsed).
		/// </summary>
		private void CheckObjectUse(IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/>/*!*/ objects, MessageCode objectNotUsed)
		{
			foreach (SourceValuePair<IObject<TType, TObj>, Argument<TObj>> pair in objects.Values)
			{
				if (!pair.Value.Used)
					_messages.ObjectMessages.AddSemanticWarning(pair.Source, objectNotUsed);
			}
		}

		/// <summary>
		/// Warns about variables whose Used flag GenerateOperand never set.
		/// </summary>
		private void CheckVariableUse(IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variables)
		{
			foreach (SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/ pair in variables.Values)
			{
				if (!pair.Value.Used)
					_messages.VariableMessages.AddSemanticWarning(pair.Source, MessageCode.VariableNotUsed);
			}
		}

		/// <summary>
		/// Converts one operand and recurses through GenerateOperation for nested operations, so (x
		/// + (y * 2)) becomes an operation whose second operand is another operation. A variable
		/// operand marks both the variable and its function as used and keeps directVariableAccess,
		/// which is true for problem-level operations and false inside operators.
		/// </summary>
		private Operand GenerateOperand(IOperand<TVar> operand, IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variables, bool directVariableAccess)
		{
			switch (operand.Type)
			{
				case OperandType.Variable:
					SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/> variable;
					if (variables.TryGetValue(operand.VariableId, out variable))
					{
						Variable<TObj>/*!*/ generatedVariable = variable.Value;
						generatedVariable.FunctionInfo.Used = true;
						generatedVariable.Used = true;
						return new VariableOperand<TObj>(generatedVariable, directVariableAccess);
					}
					else
					{
						_messages.OperandMessages.AddSemanticFatalError(operand, MessageCode.InexistentVariable);
						return null;
					}
				case OperandType.Constant:
					return new ConstantOperand(operand.ConstantValue);
				case OperandType.Operation:
					IOperation<TVar> generatedOperation = operand.Operation;
					if (generatedOperation == null)
						_messages.OperandMessages.AddSyntacticFatalError(operand, MessageCode.NullOperation);

					return GenerateOperation(generatedOperation, variables, directVariableAccess);
				default:
					_messages.OperandMessages.AddSyntacticFatalError(operand, MessageCode.InvalidOperandType);
					return null;
			}
		}

		/// <summary>
		/// The declared operand count must be 2, and the enumerator must yield at least two
		/// operands; the first two are used, in order.
		/// </summary>
		private OperationOperand<TVar>/*!*/ GenerateOperation(IOperation<TVar>/*!*/ operation, IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variables, bool directVariableAccess)
		{
			int operandCount = operation.OperandCount;
			if (operandCount != 2)
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.InvalidOperandCount);

			IEnumerable<IOperand<TVar>> operands = operation.GetOperands();
			if (operands == null)
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.NullOperands);
			IEnumerator<IOperand<TVar>> operandEnumerator = operands.GetEnumerator();
			if (operandEnumerator == null)
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.NullOperandsEnumerator);

			if (!operandEnumerator.MoveNext())
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.IncoherentOperandCount);
			IOperand<TVar> operand1 = operandEnumerator.Current;
			if (operand1 == null)
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.NullOperand, 0);
			SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/> variable;
			// Inside an operator, an assignment-type effect whose first operand is a variable
			// clears IsReadOnly on that variable's function; CompleteFunctionInfos uses this flag
			// to split functions between _globalVariables and the state. Problem initializations
			// pass directVariableAccess true, so assigning a function there does not clear the
			// flag.
			if (!directVariableAccess && IsEffect(operation.Type) && operand1.Type == OperandType.Variable && variables.TryGetValue(operand1.VariableId, out variable))
				variable.Value.FunctionInfo.IsReadOnly = false;
			
			if (!operandEnumerator.MoveNext())
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.IncoherentOperandCount);
			IOperand<TVar> operand2 = operandEnumerator.Current;
			if (operand2 == null)
				_messages.OperationMessages.AddSyntacticFatalError(operation, MessageCode.NullOperand, 1);

			// Both operands are converted only after both source operands have been read and
			// checked.
			return new OperationOperand<TVar>(_messages.OperationMessages, operation, operation.Type, _messages.OperandMessages, operand1, GenerateOperand(operand1, variables, directVariableAccess), operand2, GenerateOperand(operand2, variables, directVariableAccess));
		}

		/// <summary>
		/// Applies the same specialization as GetActionMessageCode to operation lists: Effect with
		/// NullOperation gives NullEffectOperation, and codes not listed pass through.
		/// </summary>
		private static MessageCode GetSectionMessageCode(OperationSection section, MessageCode code)
		{
			switch (section)
			{
				case OperationSection.Initialization:
					switch (code)
					{
						case MessageCode.InvalidOperationCount:
							return MessageCode.InvalidInitializationOperationCount;
						case MessageCode.NullOperation:
							return MessageCode.NullInitializationOperation;
						case MessageCode.NullOperations:
							return MessageCode.NullInitializationOperations;
						case MessageCode.NullOperationsEnumerator:
							return MessageCode.NullInitializationOperationsEnumerator;
						case MessageCode.IncoherentOperationCount:
							return MessageCode.IncoherentInitializationOperationCount;
						default:
							break;
					}
					break;
				case OperationSection.Goal:
					switch (code)
					{
						case MessageCode.InvalidOperationCount:
							return MessageCode.InvalidGoalOperationCount;
						case MessageCode.NullOperation:
							return MessageCode.NullGoalOperation;
						case MessageCode.NullOperations:
							return MessageCode.NullGoalOperations;
						case MessageCode.NullOperationsEnumerator:
							return MessageCode.NullGoalOperationsEnumerator;
						case MessageCode.IncoherentOperationCount:
							return MessageCode.IncoherentGoalOperationCount;
						default:
							break;
					}
					break;
				case OperationSection.Precondition:
					switch (code)
					{
						case MessageCode.InvalidOperationCount:
							return MessageCode.InvalidPreconditionOperationCount;
						case MessageCode.NullOperation:
							return MessageCode.NullPreconditionOperation;
						case MessageCode.NullOperations:
							return MessageCode.NullPreconditionOperations;
						case MessageCode.NullOperationsEnumerator:
							return MessageCode.NullPreconditionOperationsEnumerator;
						case MessageCode.IncoherentOperationCount:
							return MessageCode.IncoherentPreconditionOperationCount;
						default:
							break;
					}
					break;
				case OperationSection.Effect:
					switch (code)
					{
						case MessageCode.InvalidOperationCount:
							return MessageCode.InvalidEffectOperationCount;
						case MessageCode.NullOperation:
							return MessageCode.NullEffectOperation;
						case MessageCode.NullOperations:
							return MessageCode.NullEffectOperations;
						case MessageCode.NullOperationsEnumerator:
							return MessageCode.NullEffectOperationsEnumerator;
						case MessageCode.IncoherentOperationCount:
							return MessageCode.IncoherentEffectOperationCount;
						default:
							break;
					}
					break;
			}

			return code;
		}

		/// <summary>
		/// Returns the generated operations and, through operationSources, the source operations at
		/// the same indices. Operation kinds are not checked here; GenerateInitialState and
		/// GenerateFunctionalGoal check them later and report against the source at the same index.
		/// </summary>
		private OperationOperand<TVar>/*!*/[]/*!*/ GenerateOperations<S>(MessageCollection<S>/*!*/ messages, S/*!*/ source, int operationCount, IEnumerable<IOperation<TVar>/*!*/>/*!*/ operations, IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variables, bool directVariableAccess, out IOperation<TVar>/*!*/[]/*!*/ operationSources, OperationSection section)
		{
			if (operationCount < 0)
				messages.AddSyntacticFatalError(source, GetSectionMessageCode(section, MessageCode.InvalidOperationCount));
			if (operations == null)
				messages.AddSyntacticFatalError(source, GetSectionMessageCode(section, MessageCode.NullOperations));
			IEnumerator<IOperation<TVar>/*!*/>/*!*/ enumerator = operations.GetEnumerator();
			if (enumerator == null)
				messages.AddSyntacticFatalError(source, GetSectionMessageCode(section, MessageCode.NullOperationsEnumerator));

			operationSources = null;
			try
			{
				operationSources = new IOperation<TVar>[operationCount];
			}
			catch (IndexOutOfRangeException)
			{
				messages.AddSyntacticFatalError(source, GetSectionMessageCode(section, MessageCode.InvalidOperationCount));
			}
			OperationOperand<TVar>[]/*!*/ functionalOperations = new OperationOperand<TVar>[operationCount];
			int operationIndex = 0;
			while (enumerator.MoveNext())
			{
				IOperation<TVar>/*!*/ operation = enumerator.Current;

				if (operation == null)
					messages.AddSyntacticFatalError(source, GetSectionMessageCode(section, MessageCode.NullOperation), operationIndex);

				try
				{
					operationSources[operationIndex] = operation;
					functionalOperations[operationIndex] = GenerateOperation(operation, variables, directVariableAccess);
				}
				catch (IndexOutOfRangeException)
				{
					messages.AddSyntacticFatalError(source, MessageCode.IncoherentOperationCount);
				}

				operationIndex++;
			}

			if (operationCount != operationIndex)
				messages.AddSyntacticFatalError(source, MessageCode.IncoherentOperationCount);

			return functionalOperations;
		}

		/// <summary>
		/// Classifies operation kinds: conditions are accepted as functional goals, effects as
		/// initializations, and the arithmetic kinds in IsFunction as metric targets. No kind
		/// belongs to more than one of the three sets.
		/// </summary>
		private static bool IsCondition(OperationType operationType)
		{
			switch (operationType)
			{
				case OperationType.Conjunction:
				case OperationType.Inequality:
				case OperationType.Disjunction:
				case OperationType.Equality:
				case OperationType.NonInferiority:
				case OperationType.Inferiority:
				case OperationType.NonSuperiority:
				case OperationType.Superiority:
					return true;
				default:
					return false;
			}
		}

		private static bool IsEffect(OperationType operationType)
		{
			switch (operationType)
			{
				case OperationType.Assignment:
				case OperationType.SubtractionAssignment:
				case OperationType.DivisionAssignment:
				case OperationType.SumAssignment:
				case OperationType.MultiplicationAssignment:
					return true;
				default:
					return false;
			}
		}

		private static bool IsFunction(OperationType operationType)
		{
			switch (operationType)
			{
				case OperationType.Sum:
				case OperationType.Division:
				case OperationType.Multiplication:
				case OperationType.Subtraction:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Starts from the initial fact bits and _variableCount slots, then applies every problem
		/// initialization as one merged effect; each initialization must be an effect. GetEffect
		/// receives a fresh local conditional array, so whatever the initializations record there
		/// is not seen in _conditionalVariables or in the result.
		/// </summary>
		private State GenerateInitialState()
		{
			int[] initialFactsBitArray = GetInitialFactsBitArray();
			State state = new State(initialFactsBitArray, _variableCount);

			int functionalInitializationCount = _functionalInitializations.Length;
			bool[] conditionalVariables = new bool[_conditionalVariables.Length];
			if (functionalInitializationCount > 0)
			{
				IEffect[] effects = new IEffect[functionalInitializationCount];
				OperationOperand<TVar> initialization;
				for (int operationIndex = 0; operationIndex < functionalInitializationCount; operationIndex++)
				{
					initialization = _functionalInitializations[operationIndex];
					if (!IsEffect(initialization.OperationType))
						_messages.OperationMessages.AddSemanticFatalError(_functionalInitializationSources[operationIndex], MessageCode.OperationIsNotEffect);

					effects[operationIndex] = initialization.GetEffect(_globalVariables, conditionalVariables);
				}
				IEffect mergedEffect = new MultipleEffectList(effects);
				// Errors for non-effect initializations are notified before the merged effect is
				// applied to the state.
				_messages.NotifyErrors();
				mergedEffect.ApplyTo(state);
			}

			return state;
		}

		/// <summary>
		/// Returns null when the problem has no functional goals; otherwise the goals are combined
		/// into one MultipleConditionConjunction. Unlike the initial state, the goals receive the
		/// shared _conditionalVariables, which CreateResult counts only after this call.
		/// </summary>
		private ICondition GenerateFunctionalGoal()
		{
			ICondition goal = null;
			int functionalGoalCount = _functionalGoals.Length;

			if (functionalGoalCount > 0)
			{
				ICondition[] conditions = new ICondition[functionalGoalCount];
				OperationOperand<TVar> condition;
				
				for (int operationIndex = 0; operationIndex < functionalGoalCount; operationIndex++)
				{
					condition = _functionalGoals[operationIndex];
					if (!IsCondition(condition.OperationType))
						_messages.OperationMessages.AddSemanticFatalError(_functionalGoalSources[operationIndex], MessageCode.OperationIsNotCondition);

					conditions[operationIndex] = condition.GetCondition(_globalVariables, _conditionalVariables);
				}
				goal = new MultipleConditionConjunction(conditions);
			}

			return goal;
		}

		/// <summary>
		/// Without a metric, plan length is used. A variable target is read by its variable index,
		/// and an operation target must be arithmetic and is given a fresh array of _variableCount
		/// flags. Maximization wraps either target in a negation, so maximizing x becomes
		/// minimizing -x. A constant target is rejected.
		/// </summary>
		private IFunction GenerateMetric()
		{
			IFunction metric = null;
			if (_problem.HasMetric)
			{
				switch (_metricTarget.OperandType)
				{
					case OperandType.Variable:
						switch (_metricType)
						{
							case MetricType.Minimization:
								metric = new VariableAccess(_metricTarget.VariableIndex);
								break;
							case MetricType.Maximization:
								metric = new NegatedVariableAccess(_metricTarget.VariableIndex);
								break;
						}
						break;
					case OperandType.Operation:
						metric = _metricTarget.GetFunction(_globalVariables, new bool[_variableCount]);
						if (!IsFunction(_metricTarget.OperationType))
							_messages.OperationMessages.AddSemanticFatalError(_metricTargetOperationSource, MessageCode.OperationIsNotFunction);
						if (_metricType == MetricType.Maximization)
							metric = new ResultNegation(metric);
						break;
					case OperandType.Constant:
					default:
						_messages.OperandMessages.AddSemanticFatalError(_metricTargetSource, MessageCode.InvalidMetricTargetType);
						break;
				}
			}
			else
			{
				metric = new Peltetra.Core.PlanLengthGetter();
			}

			return metric;
		}

		/// <summary>
		/// Builds one operator in a fixed order: parameters, then fact and variable definitions
		/// bound to those parameters, then the fact lists and functional preconditions and effects,
		/// which refer to the definitions by id. Use checks run last, once every reference has set
		/// its Used flag. An operator with no additions, deletions or functional effects is fatal.
		/// </summary>
		private Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ GenerateOperator(int index, IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ op)
		{
			IDictionary<TObj/*!*/, SourceValuePair<IObject<TType, TObj>/*!*/, Argument<TObj>/*!*/>/*!*/> arguments;
			Argument<TObj>[]/*!*/ indexedArguments;
			TypeInfo<TObj>[]/*!*/ parameterTypeInfos;
			Signature<TObj>/*!*/ signature = GenerateSignature(_messages.OperatorMessages, op, index, op.ParameterCount, op.GetParameters(), out arguments, out indexedArguments, out parameterTypeInfos);

			IDictionary<TFact/*!*/, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/>/*!*/ factsById;
			int factCount = op.FactCount;
			Fact<TObj>[]/*!*/ facts = GenerateFacts(_messages.OperatorMessages, op, factCount, GetAndCheckFacts(_messages.OperatorMessages, op, factCount, op.GetFacts()), out factsById, arguments);

			IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variablesById;
			int variableCount = op.VariableCount;
			Variable<TObj>[]/*!*/ variables = GenerateVariables(_messages.OperatorMessages, op, variableCount, GetAndCheckVariables(_messages.OperatorMessages, op, variableCount, op.GetVariables()), out variablesById, arguments);

			// Preconditions, deletions and additions all select from the same factsById, so one
			// fact definition can play several roles.
			Fact<TObj>[]/*!*/ preconditions = SelectFacts(_messages.OperatorMessages, op, factsById, op.PreconditionCount, op.GetPreconditionIds(), FactAction.Precondition);
			Fact<TObj>[]/*!*/ negativeEffect = SelectFacts(_messages.OperatorMessages, op, factsById, op.DeletionCount, op.GetDeletionIds(), FactAction.Deletion);
			Fact<TObj>[]/*!*/ positiveEffect = SelectFacts(_messages.OperatorMessages, op, factsById, op.AdditionCount, op.GetAdditionIds(), FactAction.Addition);
			CheckFactUse(factsById);

			IOperation<TVar>[] functionalPreconditionSources;
			// Passing false for directVariableAccess lets effect assignments clear IsReadOnly in
			// GenerateOperation.
			OperationOperand<TVar>[]/*!*/ functionalPreconditions = GenerateOperations(_messages.OperatorMessages, op, op.FunctionalPreconditionCount, op.GetFunctionalPreconditions(), variablesById, false, out functionalPreconditionSources, OperationSection.Precondition);
			IOperation<TVar>[] functionalEffectSources;
			OperationOperand<TVar>[]/*!*/ functionalEffects = GenerateOperations(_messages.OperatorMessages, op, op.FunctionalEffectCount, op.GetFunctionalEffects(), variablesById, false, out functionalEffectSources, OperationSection.Effect);

			CheckObjectUse(arguments, MessageCode.ArgumentNotUsed);
			CheckVariableUse(variablesById);

			if (positiveEffect.Length == 0 && negativeEffect.Length == 0 && functionalEffects.Length == 0)
				_messages.OperatorMessages.AddSemanticFatalError(op, MessageCode.OperatorWithNoEffects);

			return new Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>(op, _messages.OperatorMessages, signature, parameterTypeInfos, indexedArguments, facts, variables, preconditions, functionalPreconditionSources, functionalPreconditions, positiveEffect, negativeEffect, functionalEffectSources, functionalEffects, _messages.OperationMessages);
		}

		/// <summary>
		/// Each operator takes its enumeration position as its signature index; its signature goes
		/// to _operatorSignatures, which the action encoder receives, and the operator goes to
		/// _operators.
		/// </summary>
		private void GenerateOperators(int operatorCount, IEnumerator<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/>/*!*/ operators)
		{
			IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ source;
			Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ op;
			TOp opId;
			int operatorIndex = 0;

			_operatorSignatures = new Dictionary<TOp, Signature<TObj>>(operatorCount);
			_operators = new Dictionary<TOp, Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>>(operatorCount);
			while (operators.MoveNext())
			{
				source = operators.Current;
				if (source == null)
					_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.NullOperator, operatorIndex);
				opId = source.Id;

				op = GenerateOperator(operatorIndex, source);

				try
				{
					_operatorSignatures.Add(opId, op.Signature);
				}
				catch (ArgumentException)
				{
					_messages.OperatorMessages.AddSemanticFatalError(source, MessageCode.OperatorIdAlreadyUsed);
				}

				_operators.Add(opId, op);
				operatorIndex++;
			}

			if (operatorIndex != operatorCount)
				_messages.DomainMessages.AddSyntacticFatalError(_domain, MessageCode.IncoherentOperatorCount);
		}

		/// <summary>
		/// _operatorCount starts as the number of registered operators; CompleteOperators lowers it
		/// for unexecutable ones.
		/// </summary>
		private void GenerateOperators()
		{
			int operatorCount = GetOperatorCount();
			IEnumerator<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/>/*!*/ operators = GetOperators();
			GenerateOperators(operatorCount, operators);
			_operatorCount = _operators.Count;
		}

		/// <summary>
		/// Generates every ordered pair of distinct objects of each inequality predicate's type:
		/// objects a, b and c give 6 facts, (a,b), (a,c), (b,a), (b,c), (c,a) and (c,b), so n
		/// objects give n*(n-1). The list is empty when inequalities are disabled.
		/// </summary>
		private ICollection<Fact<TObj>> GetInequalityFacts()
		{
			ICollection<Fact<TObj>> inequalityFacts = new List<Fact<TObj>>();
			if (_inequalityPredicatesEnabled)
			{
				foreach (PredicateInfo<TObj> inequalityPredicateInfo in _inequalityPredicateInfos)
				{
					TypeInfo<TObj> typeInfo = inequalityPredicateInfo.ParameterTypeInfos[0];
					Object[] objects = typeInfo.Objects;
					foreach (Object object1 in objects)
					{
						foreach (Object object2 in objects)
						{
							if (object1 != object2)
							{
								Fact<TObj> fact = new Fact<TObj>(inequalityPredicateInfo, new Argument<TObj>[]{new Argument<TObj>(typeInfo, object1), new Argument<TObj>(typeInfo, object2)});
								// Passing null messages and source with position 0 records the
								// initialization role without any list to report against.
								fact.AddAction<object>(null, null, 0, FactAction.Initialization);
								
								inequalityFacts.Add(fact);
							}
						}
					}
				}
			}

			return inequalityFacts;
		}

		/// <summary>
		/// Builds the problem's fact definitions over the problem objects, then the initial list
		/// with the inequality facts first and the declared initial facts after them, then the goal
		/// list. GetInitialFactsBitArray relies on this order to turn an index back into a position
		/// in the problem's own list.
		/// </summary>
		private void GenerateInitialAndGoalFacts()
		{
			IDictionary<TFact/*!*/, SourceValuePair<IIdentifiedInstance<TPred, TObj, TFact>/*!*/, Fact<TObj>/*!*/>/*!*/>/*!*/ factsById;
			int factCount = _problem.FactCount;
			GenerateFacts(_messages.ProblemMessages, _problem, factCount, GetAndCheckFacts(_messages.ProblemMessages, _problem, factCount, _problem.GetFacts()), out factsById, _objectArguments);

			ICollection<Fact<TObj>>/*!*/ inequalityFacts = GetInequalityFacts();
			Fact<TObj>[]/*!*/ initialFacts = SelectFacts(_messages.ProblemMessages, _problem, factsById, _problem.InitialFactCount, _problem.GetInitialFactIds(), FactAction.Initialization);

			int inequalityFactCount = inequalityFacts.Count;
			int initialFactCount = initialFacts.Length;
			_initialFacts = new Fact<TObj>[inequalityFactCount + initialFactCount];
			// CopyTo fills the front of the array; Array.Copy then places the declared initial
			// facts right after the inequality facts.
			inequalityFacts.CopyTo(_initialFacts, 0);
			Array.Copy(initialFacts, 0, _initialFacts, inequalityFactCount, initialFactCount);
			_goalFacts = SelectFacts(_messages.ProblemMessages, _problem, factsById, _problem.GoalFactCount, _problem.GetGoalFactIds(), FactAction.Goal);

			CheckFactUse(factsById);
		}

		/// <summary>
		/// Builds the problem variables over the problem objects, then the initializations and
		/// functional goals with direct variable access, then the metric target. For an operation
		/// target, its source is kept so GenerateMetric can report a non-arithmetic operation
		/// against it.
		/// </summary>
		private void GenerateInitialAndGoalFunctions()
		{
			IDictionary<TVar/*!*/, SourceValuePair<IIdentifiedInstance<TFunc, TObj, TVar>/*!*/, Variable<TObj>/*!*/>/*!*/>/*!*/ variablesById;
			int variableCount = _problem.VariableCount;
			_initialVariables = GenerateVariables(_messages.ProblemMessages, _problem, variableCount, GetAndCheckVariables(_messages.ProblemMessages, _problem, variableCount, _problem.GetVariables()), out variablesById, _objectArguments);
			_functionalInitializations = GenerateOperations(_messages.ProblemMessages, _problem, _problem.FunctionalInitializationCount, _problem.GetFunctionalInitializations(), variablesById, true, out _functionalInitializationSources, OperationSection.Initialization);
			_functionalGoals = GenerateOperations(_messages.ProblemMessages, _problem, _problem.FunctionalGoalCount, _problem.GetFunctionalGoals(), variablesById, true, out _functionalGoalSources, OperationSection.Goal);
			
			if (_problem.HasMetric)
			{
				IMetric<TVar>/*!*/ metric = _problem.GetMetric();
				if (metric == null)
					_messages.ProblemMessages.AddSyntacticFatalError(_problem, MessageCode.NullMetric);
				_metricTargetSource = metric.GetTarget();
				if (_metricTargetSource == null)
					_messages.MetricMessages.AddSyntacticFatalError(metric, MessageCode.NullMetricTarget);
				// Generated with direct access like the other problem-level operands, so the
				// metric target does not clear IsReadOnly on any function.
				_metricTarget = GenerateOperand(_metricTargetSource, variablesById, true);
				if (_metricTarget.OperandType == OperandType.Operation)
					_metricTargetOperationSource = _metricTargetSource.Operation;
				_metricType = metric.Type;
				// Only minimization and maximization are accepted; GenerateMetric switches on the
				// same two values.
				switch (_metricType)
				{
					case MetricType.Minimization:
					case MetricType.Maximization:
						break;
					default:
						_messages.MetricMessages.AddSyntacticFatalError(metric, MessageCode.InvalidMetricType);
						break;
				}
			}

			CheckVariableUse(variablesById);
		}

		/// <summary>
		/// Inequality predicates are skipped because they were never added to _predicateSources and
		/// so have no source to report against.
		/// </summary>
		private void CheckPredicateUse()
		{
			PredicateInfo<TObj> predicateInfo;
			TPred predicateId;
			foreach (KeyValuePair<TPred/*!*/, PredicateInfo<TObj>/*!*/> kvp in _predicateInfos)
			{
				predicateInfo = kvp.Value;
				if (!predicateInfo.Used)
				{
					predicateId = kvp.Key;
					if (!predicateInfo.IsInequality)
						_messages.PredicateMessages.AddSemanticWarning(_predicateSources[predicateId], MessageCode.PredicateNotUsed);
				}
			}
		}

		private void CheckFunctionUse()
		{
			foreach (KeyValuePair<TFunc/*!*/,FunctionInfo<TObj>/*!*/> kvp in _functionInfos)
			{
				if (!kvp.Value.Used)
					_messages.FunctionMessages.AddSemanticWarning(_functionSources[kvp.Key], MessageCode.FunctionNotUsed);
			}
		}

		/// <summary>
		/// Problem-wide warnings for objects, predicates and functions; these run after all facts,
		/// variables and operands exist, so every Used flag has been set.
		/// </summary>
		private void CheckUses()
		{
			CheckObjectUse(_objectArguments, MessageCode.ObjectNotUsed);
			CheckPredicateUse();
			CheckFunctionUse();
		}

		/// <summary>
		/// Visits predicate infos in dictionary order and passes each CalculateDerived the previous
		/// predicate, or a blank info for the first one. Only predicates that are not static and
		/// either do not have FactsWay Deletion or have initial facts get decoder entries; the rest
		/// are removed from _predicates, which the fact encoder receives.
		/// </summary>
		private void CompletePredicateInfos()
		{
			PredicateInfo<TObj> derivedInformation = new PredicateInfo<TObj>();
			int predicateCount = _predicateInfos.Count;
			_predicateEntries = new SignatureEntry<TPred, TObj>[predicateCount];
			_predicateMaxFactIds = new int[predicateCount];
			int predicateIndex = 0;
			PredicateInfo<TObj> predicate;
			foreach (KeyValuePair<TPred/*!*/, PredicateInfo<TObj>/*!*/> kvp in _predicateInfos)
			{
				predicate = kvp.Value;
				predicate.CalculateDerived(derivedInformation);
				if (!predicate.IsStatic && (predicate.FactsWay != FactWay.Deletion || predicate.InitialFacts.Count > 0))
				{
					_predicateEntries[predicateIndex] = new SignatureEntry<TPred, TObj>(kvp.Key, kvp.Value.Signature);
					// Last fact id of the predicate: with InstanceIdOffset 4 and MaxInstancesCount
					// 6 it is 9.
					_predicateMaxFactIds[predicateIndex] = predicate.Signature.InstanceIdOffset + predicate.MaxInstancesCount - 1;
					predicateIndex++;
				}
				else
				{
					_predicates.Remove(kvp.Key);
				}

				// The chain also advances past removed predicates, so their id ranges stay counted
				// in _factCount.
				derivedInformation = predicate;
			}
			// Total fact ids, taken from the last predicate in the chain: an offset of 4 plus 6
			// instances gives 10.
			_factCount = derivedInformation.Signature.InstanceIdOffset + derivedInformation.MaxInstancesCount;

			Array.Resize(ref _predicateEntries, predicateIndex);
			Array.Resize(ref _predicateMaxFactIds, predicateIndex);
		}

		/// <summary>
		/// Gives executable operators consecutive indices and chains them like predicates; each
		/// records its action count and dynamic precondition count, which size the action selection
		/// table. Unexecutable operators get a warning, are removed from _operatorSignatures and
		/// from _operatorCount, and are left out of the chain.
		/// </summary>
		private void CompleteOperators()
		{
			Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> derivedInformation = new Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>();
			_operatorEntries = new SignatureEntry<TOp, TObj>[_operatorCount];
			_operatorMaxActionIds = new int[_operatorCount];
			_actionCounts = new int[_operatorCount];
			_preconditionCounts = new int[_operatorCount];
			int operatorIndex = 0;
			Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> op;
			TOp opId;
			Signature<TObj> signature;
			IList<TOp/*!*/>/*!*/ unexecutableOperators = new List<TOp/*!*/>();
			foreach (KeyValuePair<TOp/*!*/, Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/> kvp in _operators)
			{
				op = kvp.Value;
				opId = kvp.Key;

				if (op.IsExecutable)
				{
					op.Index = operatorIndex;
					op.CalculateDerived(derivedInformation);
					signature = op.Signature;
					_operatorEntries[operatorIndex] = new SignatureEntry<TOp, TObj>(opId, signature);
					_operatorMaxActionIds[operatorIndex] = signature.InstanceIdOffset + op.MaxInstancesCount - 1;
					_actionCounts[operatorIndex] = op.MaxInstancesCount;
					_preconditionCounts[operatorIndex] = op.DynamicPreconditionCount;

					derivedInformation = op;
					operatorIndex++;
				}
				else
				{
					_operatorSignatures.Remove(opId);
					unexecutableOperators.Add(opId);
					_operatorCount--;

					_messages.OperatorMessages.AddSemanticWarning(op.Source, MessageCode.UnexecutableOperator);
				}
			}

			// Removal from _operators happens after the loop because a Dictionary cannot be
			// modified while it is being enumerated.
			foreach (TOp/*!*/ operatorId in unexecutableOperators)
				_operators.Remove(operatorId);

			Array.Resize(ref _operatorEntries, _operatorCount);
			Array.Resize(ref _operatorMaxActionIds, _operatorCount);
			Array.Resize(ref _actionCounts, _operatorCount);
			Array.Resize(ref _preconditionCounts, _operatorCount);
			// Total action ids, taken from the last executable operator, or from the blank
			// starting operator when none is executable.
			_actionCount = derivedInformation.Signature.InstanceIdOffset + derivedInformation.MaxInstancesCount;
		}

		/// <summary>
		/// Splits functions into two id chains. Functions still marked read-only are chained in
		/// derivedWriteableInformation, removed from _functions, which the variable encoder
		/// receives, and used to size _globalVariables. The others are chained in
		/// derivedInformation, get decoder entries and size the state through _variableCount.
		/// Example: a writable chain ending at offset 3 with 5 instances gives 8 state variables.
		/// </summary>
		private void CompleteFunctionInfos()
		{
			FunctionInfo<TObj> derivedInformation = new FunctionInfo<TObj>();
			FunctionInfo<TObj> derivedWriteableInformation = new FunctionInfo<TObj>();
			int functionCount = _functionInfos.Count;
			_functionEntries = new SignatureEntry<TFunc, TObj>[functionCount];
			_functionMaxVariableIds = new int[functionCount];
			int functionIndex = 0;
			FunctionInfo<TObj> function;
			foreach (KeyValuePair<TFunc/*!*/, FunctionInfo<TObj>/*!*/> kvp in _functionInfos)
			{
				function = kvp.Value;

				if (function.IsReadOnly)
				{
					function.CalculateDerived(derivedWriteableInformation);
					_functions.Remove(kvp.Key);
					derivedWriteableInformation = function;
				}
				else
				{
					function.CalculateDerived(derivedInformation);
					_functionEntries[functionIndex] = new SignatureEntry<TFunc, TObj>(kvp.Key, kvp.Value.Signature);
					_functionMaxVariableIds[functionIndex] = function.Signature.InstanceIdOffset + function.MaxInstancesCount - 1;
					derivedInformation = function;
					functionIndex++;
				}
			}
			_variableCount = derivedInformation.Signature.InstanceIdOffset + derivedInformation.MaxInstancesCount;
			_conditionalVariables = new bool[_variableCount];
			int globalVariableCount = derivedWriteableInformation.Signature.InstanceIdOffset + derivedWriteableInformation.MaxInstancesCount;
			_globalVariables = new float[globalVariableCount];

			Array.Resize(ref _functionEntries, functionIndex);
			Array.Resize(ref _functionMaxVariableIds, functionIndex);
		}

		/// <summary>
		/// Allocates an empty bit set for every fact, operator and dynamic precondition, with one
		/// bit per action slot of the operator. An operator with 70 actions uses (70 + 31) / 32 = 3
		/// ints per precondition list, so memory grows with facts times total preconditions times
		/// words.
		/// </summary>
		private void InitializeActionSelectionTable()
		{
			_actionSelectionTable = new int[_factCount][][][];
			for (int factIndex = 0; factIndex < _factCount; factIndex++)
			{
				int[][][] operatorActivationTable = new int[_operatorCount][][];
				_actionSelectionTable[factIndex] = operatorActivationTable;
				for (int operatorIndex = 0; operatorIndex < _operatorCount; operatorIndex++)
				{
					int preconditionCount = _preconditionCounts[operatorIndex];
					int[][] operatorActivationList = new int[preconditionCount][];
					operatorActivationTable[operatorIndex] = operatorActivationList;

					int actionCount = (_actionCounts[operatorIndex] + 32 - 1) / 32;

					for (int preconditionIndex = 0; preconditionIndex < preconditionCount; preconditionIndex++)
					{
						//The OutOfMemoryExceptions thrown here (if any) are not catched to prevent from generating a huge set of useless messages.
						operatorActivationList[preconditionIndex] = new int[actionCount];
					}
				}
			}
		}

		/// <summary>
		/// Compacts a bit set to the surviving actions: new bit i is set when old bit actionIds[i]
		/// is set. With actionIds [0, 2, 5] and old bits 2 and 5 set, the result has bits 1 and 2
		/// set.
		/// </summary>
		private static int[]/*!*/ FilterActionActivationList(int[]/*!*/ actionList, int[]/*!*/ actionIds)
		{
			int actionCount = actionIds.Length;
			int[] reducedActionList = new int[(actionCount + 32 - 1) / 32];
			for (int newActionIndex = 0; newActionIndex < actionCount; newActionIndex++)
			{
				int oldActionIndex = actionIds[newActionIndex];
				if ((actionList[oldActionIndex / 32] & (1 << (oldActionIndex % 32))) != 0)
					reducedActionList[newActionIndex / 32] |= 1 << (newActionIndex % 32);
			}

			return reducedActionList;
		}

		/// <summary>
		/// Applies the compaction to this operator's precondition lists under every fact.
		/// </summary>
		private void FilterActionActivationTable(int operatorIndex, int[]/*!*/ actionIds)
		{
			foreach (int[][][]/*!*/ factActivationTable in _actionSelectionTable)
			{
				int[][] preconditionActivationLists = factActivationTable[operatorIndex];
				for (int preconditionIndex = 0; preconditionIndex < preconditionActivationLists.Length; preconditionIndex++)
					preconditionActivationLists[preconditionIndex] = FilterActionActivationList(preconditionActivationLists[preconditionIndex], actionIds);
			}
		}

		/// <summary>
		/// Treats _actions as consecutive per-operator blocks, _actionCounts[op] slots each in
		/// operator index order, and packs the non-null actions to the front. Each surviving action
		/// gets its new global position as Id, and its operator's offset moves to where its block
		/// now starts. The activation bit sets are filtered with the old local indices of the
		/// survivors, in ascending order.
		/// </summary>
		private void RemoveUnreachableActions()
		{
			Action[] editedActions = new Action[_actions.Length];
			Action/*!*/ action;
			int allActionIndexA = 0;
			int allActionIndexB = 0;
			int oldIndex;
			Signature<TObj> signature;

			List<int> newInstanceIds = new List<int>();
			List<int> indexMap = new List<int>();
			for (int operatorIndex = 0; operatorIndex < _operatorCount; operatorIndex++)
			{
				oldIndex = allActionIndexA + _actionCounts[operatorIndex];
				signature = _operatorEntries[operatorIndex].Signature;
				int oldInstanceIdOffset = signature.InstanceIdOffset;
				int newInstanceIdOffset = allActionIndexB;
				int currentActionCount = 0;
				
				newInstanceIds.Clear();
				indexMap.Clear();

				for (; allActionIndexA < oldIndex; allActionIndexA++)
				{
					action = _actions[allActionIndexA];
					if (action != null)
					{
						editedActions[allActionIndexB] = action;
						
						// Example: with old offset 10 and new offset 7, an action with Id 13 adds
						// 10 here and local index 3 to indexMap before its Id becomes
						// allActionIndexB.
						newInstanceIds.Add(action.Id - oldInstanceIdOffset + newInstanceIdOffset);
						indexMap.Add(action.Id - oldInstanceIdOffset);
						action.Id = allActionIndexB;

						allActionIndexB++;
						currentActionCount++;
					}
				}

				_actionCounts[operatorIndex] = currentActionCount;
				signature.InstanceIdOffset = newInstanceIdOffset;
				// When none of the operator's actions survive, this is the last id of the previous
				// operator, and the action count is 0.
				_operatorMaxActionIds[operatorIndex] = allActionIndexB - 1;

				signature.SetInitialInstanceIds(newInstanceIds.ToArray(), InitialInstancesBound.Maximum);
				FilterActionActivationTable(operatorIndex, indexMap.ToArray());
			}

			Array.Resize(ref editedActions, allActionIndexB);
			_actions = editedActions;
			_actionCount = allActionIndexB;
		}

		/// <summary>
		/// The table must exist before the operators fill it and the action array; compaction then
		/// needs both filled.
		/// </summary>
		private void GenerateActions()
		{
			InitializeActionSelectionTable();
			_actions = new Action[_actionCount];

			foreach (Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ op in _operators.Values)
			{
				op.GenerateActions(_actionSelectionTable, _actions, _globalVariables, _conditionalVariables);
			}

			RemoveUnreachableActions();
		}

		/// <summary>
		/// Operators are completed last, after the fact and variable id ranges are fixed.
		/// </summary>
		private void CompleteGeneratedInfo()
		{
			CompletePredicateInfos();
			CompleteFunctionInfos();
			CompleteOperators();
		}

		/// <summary>
		/// Sets one bit per initial fact id in (_factCount + 31) / 32 words and reports a fact that
		/// is listed twice. Bits are set only for predicates that are not static and whose FactsWay
		/// is not Addition.
		/// </summary>
		private int[]/*!*/ GetInitialFactsBitArray()
		{
			int[] initialFactsBitArray = new int[(_factCount + 32 - 1) / 32];

			Dictionary<int/*!*/, Dictionary<int/*!*/, int>/*!*/>/*!*/ initialFactsByPredicate = new Dictionary<int, Dictionary<int, int>>(_predicates.Count);
			Dictionary<int/*!*/, int>/*!*/ initialFactsByIdWithinPredicate;
			int predicateId;
			PredicateInfo<TObj> info;
			int factId;
			int initialFactCount = _initialFacts.Length;
			Fact<TObj>/*!*/ initialFact;
			for (int initialFactIndex = 0; initialFactIndex < initialFactCount; initialFactIndex++)
			{
				initialFact = _initialFacts[initialFactIndex];
				predicateId = initialFact.Signature.Index;
				if (!initialFactsByPredicate.TryGetValue(predicateId, out initialFactsByIdWithinPredicate))
				{
					initialFactsByIdWithinPredicate = new Dictionary<int, int>();
					initialFactsByPredicate[predicateId] = initialFactsByIdWithinPredicate;
				}

				factId = initialFact.Id;

				try
				{
					if (factId != Signature<TObj>.NoInstanceId) //Facts that have no bit of their own share this id.
						initialFactsByIdWithinPredicate.Add(factId, factId);
				}
				catch (ArgumentException)
				{
					// Turns the index in _initialFacts back into a position in the problem's
					// initial list: with 6 inequality facts and 4 declared ones, index 8 gives 8 -
					// 10 + 4 = 2.
					_messages.ProblemMessages.AddSemanticFatalError(_problem, MessageCode.InitialFactAlreadyPresent, initialFactIndex - initialFactCount + _problem.InitialFactCount); //The inequality facts come first.
				}

				info = initialFact.PredicateInfo;
				if (!info.IsStatic && info.FactsWay != FactWay.Addition)
					initialFactsBitArray[factId / 32] |= 1 << (factId % 32);
			}

			return initialFactsBitArray;
		}

		/// <summary>
		/// A goal on a static predicate, or on one whose FactsWay is Deletion, is reported as
		/// UnreachableGoal unless it is already initial. Ids are computed here with CalculateId
		/// before the duplicate check.
		/// </summary>
		private int[]/*!*/ GetGoalFactsBitArray()
		{
			int[] goalFactsBitArray = new int[(_factCount + 32 - 1) / 32];

			Dictionary<int/*!*/, Dictionary<int/*!*/, int>/*!*/>/*!*/ goalFactsByPredicate = new Dictionary<int, Dictionary<int, int>>(_predicates.Count);
			Dictionary<int/*!*/, int>/*!*/ goalFactsByIdWithinPredicate;
			int predicateId;
			PredicateInfo<TObj> info;
			int factId;
			int goalFactCount = _goalFacts.Length;
			Fact<TObj>/*!*/ goalFact;
			for (int goalFactIndex = 0; goalFactIndex < goalFactCount; goalFactIndex++)
			{
				goalFact = _goalFacts[goalFactIndex];
				info = goalFact.PredicateInfo;
				if (info.IsStatic || info.FactsWay == FactWay.Deletion)
				{
					if (!goalFact.IsInitial)
						_messages.ProblemMessages.AddSemanticFatalError(_problem, MessageCode.UnreachableGoal, goalFactIndex);
				}

				predicateId = goalFact.Signature.Index;
				if (!goalFactsByPredicate.TryGetValue(predicateId, out goalFactsByIdWithinPredicate))
				{
					goalFactsByIdWithinPredicate = new Dictionary<int, int>();
					goalFactsByPredicate[predicateId] = goalFactsByIdWithinPredicate;
				}

				goalFact.CalculateId(); //By construction, global identifiers will not be affected by this calculation.
				factId = goalFact.Id;

				try
				{
					if (factId != Signature<TObj>.NoInstanceId) //Facts that have no bit of their own share this id.
						goalFactsByIdWithinPredicate.Add(factId, factId);
				}
				catch (ArgumentException)
				{
					_messages.ProblemMessages.AddSemanticFatalError(_problem, MessageCode.GoalFactAlreadyPresent, goalFactIndex);
				}

				// Goals on static predicates get no bit, and neither do initial goals whose
				// predicate's FactsWay is Addition; neither kind counts toward GoalCount.
				if (!info.IsStatic && (info.FactsWay != FactWay.Addition || !goalFact.IsInitial))
					goalFactsBitArray[factId / 32] |= 1 << (factId % 32);
			}

			return goalFactsBitArray;
		}

		/// <summary>
		/// Computes each problem variable's id and reports two initial variables of one function
		/// that resolve to the same id as VariableAlreadyDefined. CreateResult runs it before
		/// building the functional goal and initial state from operations that refer to these
		/// variables.
		/// </summary>
		private void CalculateInitialVariableIds()
		{
			Dictionary<int/*!*/, Dictionary<int/*!*/, int>/*!*/>/*!*/ initialVariablesByFunction = new Dictionary<int, Dictionary<int, int>>(_functions.Count);
			Dictionary<int/*!*/, int>/*!*/ initialVariablesByIdWithinFunction;
			int functionId;
			int variableId;
			int initialVariableCount = _initialVariables.Length;
			Variable<TObj>/*!*/ initialVariable;
			for (int initialVariableIndex = 0; initialVariableIndex < initialVariableCount; initialVariableIndex++)
			{
				initialVariable = _initialVariables[initialVariableIndex];
				functionId = initialVariable.Signature.Index;
				if (!initialVariablesByFunction.TryGetValue(functionId, out initialVariablesByIdWithinFunction))
				{
					initialVariablesByIdWithinFunction = new Dictionary<int, int>();
					initialVariablesByFunction[functionId] = initialVariablesByIdWithinFunction;
				}

				initialVariable.CalculateId(); //By construction, global identifiers will not be affected by this calculation.
				variableId = initialVariable.Id;

				try
				{
					initialVariablesByIdWithinFunction.Add(variableId, variableId);
				}
				catch (ArgumentException)
				{
					_messages.ProblemMessages.AddSemanticFatalError(_problem, MessageCode.VariableAlreadyDefined, initialVariableIndex);
				}
			}
		}

		/// <summary>
		/// Drops every per-translation reference, messages included, so no data from one Translate
		/// call stays reachable from the translator. Configuration, _resources and
		/// _knowledgeProvider are kept, and scalar fields such as the counts are not cleared.
		/// </summary>
		private void Reset()
		{
			_messages = null;

			_domain = null;
			_problem = null;
			
			_typeInfos = null;
			_typeSources = null;
			_types = null;

			_objects = null;
			_objectArguments = null;

			_predicateSources = null;
			_predicates = null;
			_predicateInfos = null;
			_inequalityPredicateInfos = null;
			_predicateEntries = null;
			_predicateMaxFactIds = null;
			
			_functionSources = null;
			_functions = null;
			_functionInfos = null;
			_functionEntries = null;
			_functionMaxVariableIds = null;

			_initialFacts = null;
			_goalFacts = null;

			_initialVariables = null;
			_functionalInitializationSources = null;
			_functionalInitializations = null;
			_functionalGoalSources = null;
			_functionalGoals = null;
			_metricTargetSource = null;
			_metricTarget = null;
			_metricTargetOperationSource = null;
			_globalVariables = null;

			_operatorSignatures = null;
			_operators = null;
			_operatorEntries = null;
			_operatorMaxActionIds = null;

			_actionSelectionTable = null;

			_actionCounts = null;
			_preconditionCounts = null;
			_actions = null;
		}

		/// <summary>
		/// Assembles the result from the completed fields. Encoders map source ids through
		/// _operatorSignatures, _predicates and _functions, from which unexecutable operators,
		/// removed predicates and read-only functions have been taken out; decoders map dense ids
		/// back through the entry arrays and _types.
		/// </summary>
		private TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ CreateResult()
		{
			TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ result = new TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>();

			result.Messages = _messages;

			// Built after RemoveUnreachableActions, so the ids, max ids and counts describe the
			// compacted actions.
			result.ActionCount = _actionCount;
			result.ActionCounts = _actionCounts;
			result.ActionDecoder = new InstanceDecoder<TOp, TObj>(_resources, _operatorEntries, _operatorMaxActionIds, _actionCount, _types);
			result.ActionEncoder = new InstanceEncoder<TOp, TObj>(_resources, SignatureType.Operator, _operatorSignatures, _objects);
			result.Actions = _actions;
			result.ActionActivationTable = _actionSelectionTable;

			result.FactCount = _factCount;
			result.FactDecoder = new InstanceDecoder<TPred, TObj>(_resources, _predicateEntries, _predicateMaxFactIds, _factCount, _types);
			result.FactEncoder = new InstanceEncoder<TPred, TObj>(_resources, SignatureType.Predicate, _predicates, _objects);

			CalculateInitialVariableIds();
			result.FunctionalGoal = GenerateFunctionalGoal();

			result.ConditionalVariables = _conditionalVariables;
			int conditionalVariableCount = 0;
			// Counted after GenerateFunctionalGoal, the step here that receives
			// _conditionalVariables.
			foreach (bool conditional in _conditionalVariables)
			{
				if (conditional)
					conditionalVariableCount++;
			}
			result.ConditionalVariableCount = conditionalVariableCount;

			result.GoalFacts = GetGoalFactsBitArray();
			foreach (int goalWord in result.GoalFacts)
				result.GoalCount += System.Numerics.BitOperations.PopCount((uint)goalWord);
			result.InitialState = GenerateInitialState();
			result.Metric = GenerateMetric();
			result.OperatorCount = _operatorCount;
			result.PreconditionCounts = _preconditionCounts;
			result.VariableCount = _variableCount;
			result.VariableDecoder = new InstanceDecoder<TFunc, TObj>(_resources, _functionEntries, _functionMaxVariableIds, _variableCount, _types);
			result.VariableEncoder = new InstanceEncoder<TFunc, TObj>(_resources, SignatureType.Function, _functions, _objects);

			return result;
		}

		#endregion

		#region Translation

		/// <summary>
	  /// Translates the current specification into an acceptable input for the search engine.
	  /// </summary>
	  /// <exception cref="RepresentationException">If an error in the source representation is detected.</exception>
	  /// <exception cref="GenerationException">If an error is detected during the generation of the input.</exception>
		public TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ Translate()
		{
			// Runs the phases in dependency order, each reading fields that earlier ones filled.
			// Representation and generation exceptions are rethrown as they are; any other
			// exception is wrapped in a GenerationException carrying the messages gathered so far.
			// The finally block resets state on every path, so a failed call leaves no partial
			// data behind.
			try
			{
				_messages = new MessageManager<TType, TPred, TFunc, TOp, TObj, TFact, TVar>(_resources);

				#region Obtain source

				GetKnowledge();

				#endregion

				#region Generate source

				#region Generation of types

				GenerateTypes();

				#endregion

				#region Generation of objects

				GenerateObjects();

				#endregion

				#region Generation of predicates

				GeneratePredicates();

				#endregion

				#region Generation of functions

				GenerateFunctions();

				#endregion

				#region Generation of operators

				GenerateOperators();

				#endregion

				#region Generation of initial and goal facts

				GenerateInitialAndGoalFacts();

				#endregion

				#region Generation of initial variables

				GenerateInitialAndGoalFunctions();

				#endregion

				#endregion

				#region Post-generation checks

				CheckUses();

				#endregion

				#region Complete generated data

				CompleteGeneratedInfo();

				#endregion

				#region Prepare actions

				GenerateActions();

				#endregion

				#region Error report

				// A NotifyErrors pass before the result is built; CreateResult adds its own
				// checks, which are notified again right after it.
				if (_messages.TotalErrorCount > 0)
				{
					_messages.NotifyErrors();
				}

				#endregion

				#region Prepare result

				TranslationResult<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ result = CreateResult();
				_messages.NotifyErrors();
				// Reset also runs in finally; a second call only nulls fields that are already
				// null.
				Reset();

				#endregion

				return result;
			}
			catch (RepresentationException)
			{
				throw;
			}
			catch (GenerationException<TType, TPred, TFunc, TOp, TObj, TFact, TVar>/*!*/ exception)
			{
				throw exception;
			}
			catch (Exception/*!*/ exception)
			{
				throw new GenerationException<TType, TPred, TFunc, TOp, TObj, TFact, TVar>(_resources.UnexpectedError, exception, _messages);
			}
			finally
			{
				Reset();
			}
		}

		#endregion
	}
}
