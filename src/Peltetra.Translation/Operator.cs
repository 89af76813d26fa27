/*
 * Turns one operator into grounded actions, one per argument binding, and records in a shared bit
 * table which facts activate each action's dynamic preconditions. GenerateActions builds one
 * shared precondition and effect from the operation operands, then steps the arguments through
 * MaxInstancesCount bindings, computing fact and variable ids for each and storing an action at
 * the binding's instance id. DynamicPreconditionCount must be read first, since it fills the count
 * and slot map the activation code uses. Only the first binding runs the duplicate-fact checks.
 */
using System;
using System.Collections.Generic;

using Peltetra.Core;
using Peltetra.Functional;
using Peltetra.Representation;

namespace Peltetra.Translation {
    [Serializable]
    internal sealed class Operator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> : SignatureInfo<TObj> {
        /// <summary>
        /// Id of an instance that has none; the id-list builders drop it, so their arrays can be
        /// shorter than the instances.
        /// </summary>
        internal const int NoInstanceId = -1;
        /// <summary>
        /// Slot stored in _preconditionIndexes for a static precondition, which has no place in the
        /// activation table.
        /// </summary>
        private const int NoPreconditionIndex = -1;

        internal readonly IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> Source;
        private readonly MessageCollection<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> _operatorMessages;

        private readonly Argument<TObj>[] _arguments;
        /// <summary>
        /// Set from Signature.InstanceIdOffset in GenerateActions; subtracting it from an instance
        /// id gives the action's bit position within this operator's part of the activation table.
        /// </summary>
        private int _actionIdsOffset;

        internal readonly Fact<TObj>[] Facts;

        internal readonly Variable<TObj>[] Variables;

        internal readonly Fact<TObj>[] Preconditions;
        /// <summary>
        /// Cached by the DynamicPreconditionCount getter and used by FillActivationInfo to size the
        /// precondition id array.
        /// </summary>
        private int _dynamicPreconditionCount;
        private readonly IOperation<TVar>[] _preconditionOperationSources;
        private readonly OperationOperand<TVar>[] _preconditionOperations;
        private readonly MessageCollection<IOperation<TVar>> _operationMessages;
        /// <summary>
        /// Built once by GeneratePrecondition and shared by every action of this operator; null
        /// when there are no precondition operations. _effect works the same way for effects.
        /// </summary>
        private IActionCondition _precondition;
        /// <summary>
        /// Maps each precondition position to its dynamic slot, or NoPreconditionIndex for a static
        /// one; rebuilt by CountStaticPreconditions.
        /// </summary>
        internal int[] _preconditionIndexes;

        internal readonly Fact<TObj>[] Additions;

        internal readonly Fact<TObj>[] Deletions;

        private readonly IOperation<TVar>[] _effectOperationSources;
        private readonly OperationOperand<TVar>[] _effectOperations;
        private IActionEffect _effect;

        /// <summary>
        /// This operator's position in the second dimension of the activation table.
        /// </summary>
        internal int Index;

        /// <summary>
        /// Precondition and effect start null and are only built when GenerateActions calls
        /// GeneratePrecondition and GenerateEffect.
        /// </summary>
        internal Operator(IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> source, MessageCollection<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> operatorMessages, Signature<TObj> signature, TypeInfo<TObj>[] parameterTypeInfos, Argument<TObj>[] arguments, Fact<TObj>[] facts, Variable<TObj>[] variables, Fact<TObj>[] preconditions, IOperation<TVar>[] preconditionOperationSources, OperationOperand<TVar>[] preconditionOperations, Fact<TObj>[] additions, Fact<TObj>[] deletions, IOperation<TVar>[] effectOperationSources, OperationOperand<TVar>[] effectOperations, MessageCollection<IOperation<TVar>> operationMessages) : base(signature, parameterTypeInfos) {
            Source = source;
            _operatorMessages = operatorMessages;
            _arguments = arguments;
            Facts = facts;
            Variables = variables;
            Preconditions = preconditions;
            _preconditionOperationSources = preconditionOperationSources;
            _preconditionOperations = preconditionOperations;
            _precondition = null;
            Additions = additions;
            Deletions = deletions;
            _effectOperationSources = effectOperationSources;
            _effectOperations = effectOperations;
            _effect = null;
            _operationMessages = operationMessages;
        }

        /// <summary>
        /// Leaves every field at its default, so the arrays are null and the generation methods
        /// would fail on such an instance.
        /// </summary>
        internal Operator() {
        }

        /// <summary>
        /// Looks only at type objects and initial fact counts, trying no binding: false if a
        /// parameter type has no objects, or a precondition's predicate is static or has FactsWay
        /// Deletion with no initial facts.
        /// </summary>
        internal bool IsExecutable {
            get {
                foreach (var parameterTypeInfo in ParameterTypeInfos) {
                    if (parameterTypeInfo.Objects.Length == 0)
                        return false;
                }
                foreach (var precondition in Preconditions) {
                    var predicateInfo = precondition.PredicateInfo;
                    if ((predicateInfo.IsStatic || predicateInfo.FactsWay == FactWay.Deletion) && predicateInfo.InitialFacts.Count == 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Reading this recounts static preconditions, rebuilds _preconditionIndexes and caches the
        /// result, all of which FillActivationInfo and DeactivateAllActionPreconditions rely on, so
        /// it must be read before GenerateActions.
        /// </summary>
        internal int DynamicPreconditionCount {
            get {
                _dynamicPreconditionCount = Preconditions.Length - CountStaticPreconditions();
                return _dynamicPreconditionCount;
            }
        }

        /// <summary>
        /// Dynamic preconditions get consecutive slots in order: static, dynamic, static, dynamic
        /// give slots -1, 0, -1, 1, and the method returns 2.
        /// </summary>
        private int CountStaticPreconditions() {
            int staticPreconditionCount = 0;
            int preconditionCount = Preconditions.Length;
            _preconditionIndexes = new int[preconditionCount];
            int nextDynamicPreconditionIndex = 0;
            for (int i = 0; i < preconditionCount; i++) {
                var precondition = Preconditions[i];
                if (precondition.PredicateInfo.IsStatic) {
                    _preconditionIndexes[i] = NoPreconditionIndex;
                    staticPreconditionCount++;
                }
                else {
                    _preconditionIndexes[i] = nextDynamicPreconditionIndex;
                    nextDynamicPreconditionIndex++;
                }
            }
            return staticPreconditionCount;
        }

        /// <summary>
        /// Recomputes each instance's id from the current argument values, so later id reads match
        /// the binding.
        /// </summary>
        private static void CalculateIds(Instance<TObj>[] instances) {
            for (int arityIndex = instances.Length, i = 0; i < arityIndex; i++) {
                instances[i].CalculateId();
            }
        }

        /// <summary>
        /// Copies ids without recomputing them, skipping NoInstanceId and trimming: ids 4, -1, 7
        /// give 4 and 7.
        /// </summary>
        private static int[] GetIds(Instance<TObj>[] instances) {
            int arity = instances.Length;
            int[] ids = new int[arity];
            int manipulatedArmCount = 0;
            int id;
            foreach (var instance in instances) {
                id = instance.Id;
                if (id != NoInstanceId) {
                    ids[manipulatedArmCount] = id;
                    manipulatedArmCount++;
                }
            }
            if (manipulatedArmCount != arity)
                Array.Resize(ref ids, manipulatedArmCount);
            return ids;
        }

        /// <summary>
        /// Like GetIds, but keeps one id set per signature index and reports a semantic error at
        /// position i when Dictionary.Add throws on an id already seen; equal ids under different
        /// signatures do not clash.
        /// </summary>
        private int[] GetCheckedIds(Instance<TObj>[] instances, bool calculate, MessageCode instanceAlreadyPresent) {
            int arity = instances.Length;
            int[] ids = new int[arity];
            int manipulatedArmCount = 0;
            Instance<TObj> instance;
            var objects = new Dictionary<int, Dictionary<int, int>>();
            for (int i = 0; i < arity; i++) {
                instance = instances[i];
                int signatureId = instance.Signature.Index;
                Dictionary<int, int> predicateIdMap;
                if (!objects.TryGetValue(signatureId, out predicateIdMap)) {
                    predicateIdMap = new Dictionary<int, int>();
                    objects[signatureId] = predicateIdMap;
                }
                if (calculate)
                    instance.CalculateId();
                int id = instance.Id;
                try {
                    predicateIdMap.Add(id, id);
                }
                catch (ArgumentException) {
                    _operatorMessages.AddSemanticError(Source, instanceAlreadyPresent, i);
                }
                if (id != NoInstanceId) {
                    ids[manipulatedArmCount] = id;
                    manipulatedArmCount++;
                }
            }
            if (manipulatedArmCount != arity)
                Array.Resize(ref ids, manipulatedArmCount);
            return ids;
        }

        /// <summary>
        /// Flags each fact whose id already appeared earlier under the same signature index: three
        /// facts of one signature with ids 3, 5, 3 give false, false, true. GenerateCheckedAction
        /// reports them only if the action is kept.
        /// </summary>
        private bool[] CheckFactIds() {
            int arity = Facts.Length;
            var hasAlreadyPresentId = new bool[arity];
            Fact<TObj> fact;
            var objects = new Dictionary<int, Dictionary<int, int>>();
            for (int i = 0; i < arity; i++) {
                fact = Facts[i];
                Dictionary<int, int> factIdMap;
                int signatureId = fact.Signature.Index;
                if (!objects.TryGetValue(signatureId, out factIdMap)) {
                    factIdMap = new Dictionary<int, int>();
                    objects[signatureId] = factIdMap;
                }
                int id = fact.Id;
                try {
                    factIdMap.Add(id, id);
                }
                catch (ArgumentException) {
                    hasAlreadyPresentId[i] = true;
                }
            }
            return hasAlreadyPresentId;
        }

        /// <summary>
        /// Same as GetIds but recomputes each id first; used for Variables.
        /// </summary>
        private static int[] CalculateAndGetIds(Instance<TObj>[] instances) {
            int arity = instances.Length;
            int[] ids = new int[arity];
            int manipulatedArmCount = 0;
            int id;
            foreach (var instance in instances) {
                instance.CalculateId();
                id = instance.Id;
                if (id != NoInstanceId) {
                    ids[manipulatedArmCount] = id;
                    manipulatedArmCount++;
                }
            }
            if (manipulatedArmCount != arity)
                Array.Resize(ref ids, manipulatedArmCount);
            return ids;
        }

        //This activation is specific to a given fact Id
        private void ActivateActionPrecondition(int[][][][] activationTable, int actionId, int preconditionIndex, int preconditionId) {
            // Bits are packed 32 actions per int, and % binds tighter than <<, so action 70 sets
            // bit 6 of word 2. Indexes are fact id, operator Index, dynamic slot, word.
            activationTable[preconditionId][Index][preconditionIndex][actionId / 32] |= 1 << actionId % 32;
        }

        //That one is needed for initial additions
        private void ActivateActionPreconditionForAllFacts(int[][][][] activationTable, int actionId, int preconditionIndex) {
            for (int j = activationTable.Length, factIndex = 0; factIndex < j; factIndex++) {
                activationTable[factIndex][Index][preconditionIndex][actionId / 32] |= 1 << actionId % 32;
            }
        }

        //That one is needed for unsatisfiable actions not to be activated, even for preconditions already activated
        private void DeactivateAllActionPreconditions(int[][][][] activationTable, int actionId) {
            // Clears exactly the bits FillActivationInfo could have set, choosing per precondition
            // the same specific-or-all case, so bits set before a failure do not linger. Static
            // preconditions are skipped, their slot being NoPreconditionIndex.
            int length = activationTable.Length;
            int preconditionCount = Preconditions.Length;
            Fact<TObj> precondition;
            PredicateInfo<TObj> predicateInfo;
            bool deactivateSpecific = false;
            bool deactivateForAll = false;
            for (int i = 0; i < preconditionCount; i++) {
                precondition = Preconditions[i];
                predicateInfo = precondition.PredicateInfo;
                deactivateSpecific = false;
                deactivateForAll = false;
                if (!predicateInfo.IsStatic) {
                    switch (predicateInfo.FactsWay) {
                        case FactWay.Addition:
                            if (precondition.IsInitial)
                                deactivateForAll = true;
                            else {
                                deactivateSpecific = true;
                            }
                            break;
                        case FactWay.Deletion:
                            // A Deletion precondition that is not initial was never activated, so
                            // nothing is cleared for it.
                            deactivateSpecific = precondition.IsInitial;
                            break;
                        case FactWay.None:
                            deactivateSpecific = true;
                            break;
                    }
                }
                if (deactivateSpecific) {
                    // precondition.Id is the fact id; _preconditionIndexes[i] turns the position
                    // into its dynamic slot.
                    activationTable[precondition.Id][Index][_preconditionIndexes[i]][actionId / 32] &= ~(1 << actionId % 32);
                }
                else if (deactivateForAll) {
                    for (int j = 0; j < length; j++) {
                        activationTable[j][Index][_preconditionIndexes[i]][actionId / 32] &= ~(1 << actionId % 32);
                    }
                }
            }
        }

        //Returns false to indicate nothing should be generated
        private bool FillActivationInfo(int[][][][] activationTable, int actionId, out int[] preconditionIds) {
            int preconditionCount = Preconditions.Length;
            // Sized from the count cached by DynamicPreconditionCount, which must have been read
            // beforehand; static preconditions never get an entry.
            preconditionIds = new int[_dynamicPreconditionCount];
            int dynamicPreconditionIndex = 0;
            int preconditionIndex;
            Fact<TObj> precondition;
            PredicateInfo<TObj> preconditionPredicateInfo;
            for (int i = 0; i < preconditionCount; i++) {
                precondition = Preconditions[i];
                // preconditionIndex holds the precondition fact's id, used as the first index of
                // the activation table.
                preconditionIndex = precondition.Id;
                preconditionPredicateInfo = precondition.PredicateInfo;
                if (preconditionPredicateInfo.IsStatic) {
                    // A static precondition must be initial; otherwise bits already set for this
                    // action are cleared and false tells the caller to skip it. Initial static
                    // preconditions add no id.
                    if (!precondition.IsInitial) {
                        DeactivateAllActionPreconditions(activationTable, actionId);
                        return false;
                    }
                    continue;
                }
                switch (preconditionPredicateInfo.FactsWay) {
                    case FactWay.Addition:
                        // An initial precondition of an Addition predicate is activated for every
                        // fact id; a non-initial one only for its own fact.
                        if (precondition.IsInitial)
                            ActivateActionPreconditionForAllFacts(activationTable, actionId, _preconditionIndexes[i]);
                        else {
                            ActivateActionPrecondition(activationTable, actionId, _preconditionIndexes[i], preconditionIndex);
                        }
                        break;
                    case FactWay.Deletion:
                        if (precondition.IsInitial) {
                            ActivateActionPrecondition(activationTable, actionId, _preconditionIndexes[i], preconditionIndex);
                        }
                        else {
                            DeactivateAllActionPreconditions(activationTable, actionId);
                            return false;
                        }
                        break;
                    case FactWay.None:
                        ActivateActionPrecondition(activationTable, actionId, _preconditionIndexes[i], preconditionIndex);
                        break;
                }
                // Preconditions without an id are left out, and the array is trimmed to the ids
                // written.
                if (preconditionIndex != NoInstanceId) {
                    preconditionIds[dynamicPreconditionIndex] = preconditionIndex;
                    dynamicPreconditionIndex++;
                }
            }
            if (dynamicPreconditionIndex != _dynamicPreconditionCount)
                Array.Resize(ref preconditionIds, dynamicPreconditionIndex);
            return true;
        }

        private void GenerateAction(int[][][][] activationTable, Peltetra.Core.Action[] actions) {
            // The current binding's instance id is the action's global index into actions; the
            // effective id is local to this operator.
            int actionId = Signature.GetInstanceId(_arguments);
            CalculateIds(Facts);
            // Example: offset 100 and instance id 103 give bit position 3.
            int effectiveActionId = actionId - _actionIdsOffset;
            int[] preconditionIds;
            if (FillActivationInfo(activationTable, effectiveActionId, out preconditionIds)) {
                // When FillActivationInfo returns false the slot in actions is left untouched;
                // every action shares _precondition and _effect.
                actions[actionId] = new Peltetra.Core.Action(actionId, preconditionIds, CalculateAndGetIds(Variables), _precondition, GetIds(Deletions), GetIds(Additions), _effect);
            }
        }

        private void GenerateCheckedAction(int[][][][] activationTable, Peltetra.Core.Action[] actions) {
            int actionId = Signature.GetInstanceId(_arguments);
            CalculateIds(Facts);
            int effectiveActionId = actionId - _actionIdsOffset;
            var hasAlreadyPresentFactIds = CheckFactIds();
            int[] preconditionIds;
            if (FillActivationInfo(activationTable, effectiveActionId, out preconditionIds)) {
                int factCount = Facts.Length;
                for (int i = 0; i < factCount; i++) {
                    if (hasAlreadyPresentFactIds[i])
                        _operatorMessages.AddSemanticError(Source, MessageCode.FactPreconditionWillBeAlreadyPresent, i);
                }
                actions[actionId] = new Peltetra.Core.Action(actionId, preconditionIds, CalculateAndGetIds(Variables), _precondition, GetCheckedIds(Deletions, false, MessageCode.FactDeletionWillBeAlreadyPresent), GetCheckedIds(Additions, false, MessageCode.FactAdditionWillBeAlreadyPresent), _effect);
            }
            _operatorMessages.NotifyErrors();
        }

        /// <summary>
        /// Builds one conjunction from all precondition operations; an operation that is not a
        /// condition records OperationIsNotCondition against its source instead.
        /// conditionalVariables here is the per-position array from GenerateActions.
        /// </summary>
        private void GeneratePrecondition(float[] globalVariables, bool[] conditionalVariables) {
            int preconditionCount = _preconditionOperations.Length;
            if (preconditionCount > 0) {
                var conditions = new IActionCondition[preconditionCount];
                OperationOperand<TVar> preconditionOperation;
                for (int i = 0; i < preconditionCount; i++) {
                    preconditionOperation = _preconditionOperations[i];
                    if (preconditionOperation.IsCondition)
                        conditions[i] = preconditionOperation.GetActionCondition(globalVariables, conditionalVariables);
                    else {
                        _operationMessages.AddSemanticError(_preconditionOperationSources[i], MessageCode.OperationIsNotCondition);
                    }
                }
                _precondition = new ActionMultipleConditionConjunction(conditions);
            }
        }

        /// <summary>
        /// Mirrors GeneratePrecondition for effects, recording OperationIsNotEffect for operations
        /// that are not effects.
        /// </summary>
        private void GenerateEffect(float[] globalVariables, bool[] conditionalVariables) {
            int effectCount = _effectOperations.Length;
            if (effectCount > 0) {
                var effects = new IActionEffect[effectCount];
                OperationOperand<TVar> effectOperation;
                for (int i = 0; i < effectCount; i++) {
                    effectOperation = _effectOperations[i];
                    if (effectOperation.IsEffect)
                        effects[i] = effectOperation.GetActionEffect(globalVariables, conditionalVariables);
                    else {
                        _operationMessages.AddSemanticError(_effectOperationSources[i], MessageCode.OperationIsNotEffect);
                    }
                }
                _effect = new ActionMultipleEffectList(effects);
            }
        }

        internal void GenerateActions(int[][][][] activationTable, Peltetra.Core.Action[] actions, float[] globalVariables, bool[] conditionalVariables) {
            int i;
            int arity = ParameterTypeInfos.Length;
            // The first binding is generated before the loop, so with MaxInstancesCount 6 there is
            // one checked call, then 5 unchecked ones.
            int actionCount = MaxInstancesCount - 1;
            _actionIdsOffset = Signature.InstanceIdOffset;
            // One flag per variable position, filled through the precondition and effect builders
            // and turned into global flags for each binding.
            var conditionalPositions = new bool[Variables.Length];
            // Both must exist before any action is generated, since each action captures them.
            GeneratePrecondition(globalVariables, conditionalPositions);
            GenerateEffect(globalVariables, conditionalPositions);
            foreach (var argument in _arguments) {
                argument.InitValue();
            }
            // Only the first binding runs the duplicate-fact checks and reports semantic errors.
            GenerateCheckedAction(activationTable, actions);
            MarkConditionalVariables(conditionalPositions, conditionalVariables);
            for (int index = 0; index < actionCount; index++) {
                //Going to next instance = increasing.
                for (i = 0; i < arity; i++) {
                    // Argument 0 advances each step; the next argument advances only while
                    // IncreaseValue returns true, and the first false stops the carry.
                    if (!_arguments[i].IncreaseValue())
                        break;
                }
                GenerateAction(activationTable, actions);
                MarkConditionalVariables(conditionalPositions, conditionalVariables);
            }
        }

        //Preconditions mark the positions of the variables they test; the state variables of each action are marked from them.
        private void MarkConditionalVariables(bool[] conditionalPositions, bool[] conditionalVariables) {
            // Example: if a precondition tests Variables[1], position 1 is set, and each binding
            // flags the global entry at Variables[1]'s id for that binding, since ids change with
            // the argument values.
            for (int i = 0; i < conditionalPositions.Length; i++) {
                if (conditionalPositions[i]) {
                    Variables[i].CalculateId();
                    conditionalVariables[Variables[i].Id] = true;
                }
            }
        }
    }
}
