/*
 * Maps each combination of argument objects for one signature to an integer instance id and back.
 * Encoding weights each argument's type-dependent object id by ParameterSectionSizes, adds
 * InstanceIdOffset and passes the sum through GetRemappedInstanceId; GetInstanceArgumentIds undoes
 * this with GetInstanceId and division by ParameterObjectCounts. SetInitialInstanceIds picks a
 * sorted id set and a bound: Maximum keeps only those ids, Minimum drops them and compacts the
 * rest. Decoding under Minimum also needs the run tables built by CreateInstanceIdMap.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Translation {
    [Serializable]
    internal sealed class Signature<T> {
        internal const int NoInstanceId = -1;
        private readonly Resources _resources;
        internal readonly int Index;
        internal readonly int[] ParameterTypeIds;
        internal readonly int ParameterCount;
        internal int[] ParameterSectionSizes;
        internal int[] ParameterObjectCounts;
        internal int InstanceIdOffset;
        /// <summary>
        /// Kept ascending, since both lookups use Array.BinarySearch; while null, ids pass through
        /// both mappings unchanged.
        /// </summary>
        private int[] _initialInstanceIds;
        /// <summary>
        /// These three arrays run in parallel, one entry per run of consecutive ids outside the
        /// initial set: the run's first id, the remapped index of its last id, and the amount added
        /// to a remapped id to get the original back.
        /// </summary>
        private int[] _keyInstanceIds;
        private int[] _keyRemappedInstanceIds;
        private int[] _remappingOffsets;
        private InitialInstancesBound _initialInstancesBound;

        internal Signature(Resources resources, int index, params int[] parameterTypeIds) {
            _resources = resources;
            Index = index;
            ParameterTypeIds = parameterTypeIds;
            ParameterCount = parameterTypeIds.Length;
            _initialInstancesBound = InitialInstancesBound.None;
        }

        internal Signature() : this(null, -1, new int[0]) {
        }

        /// <summary>
        /// Minimum drops an id found in the set and moves any other id down by the number of set
        /// ids below it, e.g. set {5,7}: 6 becomes 5, 8 becomes 6, 5 becomes NoInstanceId. Maximum
        /// keeps only set ids, as InstanceIdOffset plus their position, e.g. offset 3 turns 7 into
        /// 4.
        /// </summary>
        private int GetRemappedInstanceId(int instanceId) {
            int remappedInstanceId = instanceId;
                if (_initialInstanceIds != null) {
                remappedInstanceId = NoInstanceId;
                    int index = Array.BinarySearch(_initialInstanceIds, instanceId);
                switch(_initialInstancesBound) {
                    case InitialInstancesBound.Minimum:
                        if (index < 0) {
                            // The complement of a miss is the count of set ids smaller than
                            // instanceId.
                            index = ~index;
                            if (index <= _initialInstanceIds.Length)
                                remappedInstanceId = instanceId - index;
                        }
                        break;
                    case InitialInstancesBound.Maximum:
                        if (index >= 0)
                            remappedInstanceId = InstanceIdOffset + index;
                        break;
                }
            }
            return remappedInstanceId;
        }

        /// <summary>
        /// Reverses GetRemappedInstanceId. Minimum finds the first run whose last remapped index is
        /// at least the given one and adds that run's offset; a result before the run's first id,
        /// or an index past the last run, gives NoInstanceId. Maximum reads the set entry at that
        /// position.
        /// </summary>
        private int GetInstanceId(int remappedInstanceId) {
            int instanceId = remappedInstanceId;
            if (_initialInstanceIds != null) {
                int initialIndex = remappedInstanceId - InstanceIdOffset;
                switch (_initialInstancesBound) {
                    case InitialInstancesBound.Minimum:
                        int index = Array.BinarySearch(_keyRemappedInstanceIds, initialIndex);
                        if (index < 0)
                            index = ~index;
                        if (index < _remappingOffsets.Length) {
                            instanceId = remappedInstanceId + _remappingOffsets[index];
                            if (instanceId >= _keyInstanceIds[index])
                                break;
                        }
                        instanceId = NoInstanceId;
                        break;
                    case InitialInstancesBound.Maximum:
                        instanceId = _initialInstanceIds[initialIndex];
                        break;
                }
            }
            return instanceId;
        }

        internal void SetInitialInstanceIds(int[] initialInstanceIds, InitialInstancesBound initialInstancesBound) {
            _initialInstanceIds = initialInstanceIds;
            _initialInstancesBound = initialInstancesBound;
        }

        /// <summary>
        /// Lists 0 to maxInstancesCount-1 without the given ids, which must be ascending, distinct
        /// and below maxInstancesCount to fill the result exactly, e.g. 6 with {1,2,4} gives
        /// {0,3,5}.
        /// </summary>
        private static int[] GetNotInitialInstanceIds(int[] initialInstanceIds, int maxInstancesCount) {
            int keyInstanceIdCount = initialInstanceIds.Length;
            int[] notInitialInstanceIds = new int[maxInstancesCount - keyInstanceIdCount];
            if (keyInstanceIdCount > 0) {
                int index = 0;
                int keyInstanceIdNextIndex = 0;
                int keyInstanceIdLastIndex = initialInstanceIds.Length - 1;
                int keyInstanceId = initialInstanceIds[keyInstanceIdNextIndex];
                for (int i = 0; i < maxInstancesCount; i++) {
                    if (i != keyInstanceId) {
                        notInitialInstanceIds[index] = i;
                        index++;
                    }
                    else {
                        // After the last given id the compared value stays put, and since i only
                        // grows it never matches again.
                        if (keyInstanceIdNextIndex < keyInstanceIdLastIndex) {
                            keyInstanceIdNextIndex++;
                            keyInstanceId = initialInstanceIds[keyInstanceIdNextIndex];
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < maxInstancesCount; i++) {
                    notInitialInstanceIds[i] = i;
                }
            }
            return notInitialInstanceIds;
        }

        /// <summary>
        /// Groups the ids outside the set into runs of consecutive values. With 6 and {1,2,4}, the
        /// rest {0,3,5} give key ids {0,3,5}, remapped indexes {0,1,2} and offsets {0,2,3}, so
        /// remapped 1 decodes to 1+2=3. With no ids left, all three tables are empty.
        /// </summary>
        internal void CreateInstanceIdMap(int[] initialInstanceIds, int maxInstancesCount) {
            var keyInstanceIdIndexes = new List<int>();
            var keyRemappedInstanceIdIndexes = new List<int>();
            var keyInstanceIdOffsets = new List<int>();
            int[] notInitialInstanceIds = GetNotInitialInstanceIds(initialInstanceIds, maxInstancesCount);
            int notInitialInstanceIdCount = notInitialInstanceIds.Length;
            if (notInitialInstanceIdCount > 0) {
                int firstRemappedInstanceId = notInitialInstanceIds[0];
                int lastSequenceInstanceId = firstRemappedInstanceId;
                int lastProcessedInstanceId = firstRemappedInstanceId - 1;
                int instanceIdOffset = firstRemappedInstanceId;
                int remappedInstanceIdIndex = -1;
                int skippedInstanceIdCount;
                foreach (int notInitialInstanceId in notInitialInstanceIds) {
                    // A positive gap means set ids were skipped: the current run closes and later
                    // ids shift further by the gap.
                    skippedInstanceIdCount = notInitialInstanceId - lastProcessedInstanceId - 1;
                    if (skippedInstanceIdCount > 0) {
                        keyInstanceIdIndexes.Add(lastSequenceInstanceId);
                        keyRemappedInstanceIdIndexes.Add(remappedInstanceIdIndex);
                        keyInstanceIdOffsets.Add(instanceIdOffset);
                        instanceIdOffset += skippedInstanceIdCount;
                        lastSequenceInstanceId = notInitialInstanceId;
                    }
                    lastProcessedInstanceId = notInitialInstanceId;
                    remappedInstanceIdIndex++;
                }
                keyInstanceIdIndexes.Add(lastSequenceInstanceId);
                keyRemappedInstanceIdIndexes.Add(remappedInstanceIdIndex);
                keyInstanceIdOffsets.Add(instanceIdOffset);
            }
            _keyInstanceIds = keyInstanceIdIndexes.ToArray();
            _keyRemappedInstanceIds = keyRemappedInstanceIdIndexes.ToArray();
            _remappingOffsets = keyInstanceIdOffsets.ToArray();
        }

        /// <summary>
        /// Encodes, e.g. section sizes {1,3} with object ids 2 and 1 give 2+3=5, then
        /// InstanceIdOffset and remapping. An argument missing from objects or lacking an id for
        /// its parameter's type (-1) throws ArgumentException naming its position, as does a count
        /// differing from argumentCount.
        /// </summary>
        internal int GetInstanceId(int argumentCount, IEnumerator<T> argumentIds, IDictionary<T, Object> objects) {
            int id = 0;
            int i = 0;
            int objectId;
            while (argumentIds.MoveNext()) {
                try {
                    objectId = objects[argumentIds.Current].TypeDependantIds[ParameterTypeIds[i]];
                }
                catch (KeyNotFoundException) {
                    throw new ArgumentException(_resources.GetUnknownArgument(i), "instance");
                }
                if (objectId == -1)
                    throw new ArgumentException(_resources.GetArgumentTypeMismatch(i), "instance");
                id += ParameterSectionSizes[i] * objectId;
                i++;
            }
            if (i != argumentCount) {
                throw new ArgumentException(_resources.IncoherentArgumentCount, "instance");
            }
            return GetRemappedInstanceId(InstanceIdOffset + id);
        }

        /// <summary>
        /// Same encoding without lookups or checks, for arguments already resolved to objects.
        /// </summary>
        internal int GetInstanceId(Argument<T>[] arguments) {
            int id = 0;
            for (int i = 0; i < ParameterCount; i++) {
                id += ParameterSectionSizes[i] * arguments[i].Value.TypeDependantIds[ParameterTypeIds[i]];
            }
            return GetRemappedInstanceId(InstanceIdOffset + id);
        }

        /// <summary>
        /// Takes remainder and quotient by each parameter's object count, inverting the encoding
        /// when each section size is the product of earlier counts, e.g. counts {3,2} and 5 give
        /// local indexes 2 and 1.
        /// </summary>
        internal T[] GetInstanceArgumentIds(int instanceId, Type<T>[] types) {
            T[] argumentIds = new T[ParameterCount];
            int id = GetInstanceId(instanceId) - InstanceIdOffset;
            int index = 0;
            int localIndex;
            for (; index < ParameterCount; index++) {
                // Once the quotient reaches zero, every remaining digit is zero, so the rest take
                // each type's first object.
                if (id == 0) {
                    for (; index < ParameterCount; index++) {
                        argumentIds[index] = types[ParameterTypeIds[index]].ObjectIds[0];
                    }
                    break;
                }
                int parameterObjectCount = ParameterObjectCounts[index];
                localIndex = id % parameterObjectCount;
                id /= parameterObjectCount;
                argumentIds[index] = types[ParameterTypeIds[index]].ObjectIds[localIndex];
            }
            return argumentIds;
        }
    }
}
