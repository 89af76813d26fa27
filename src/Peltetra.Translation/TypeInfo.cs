using System;
using System.Collections.Generic;

namespace Peltetra.Translation
{
    [Serializable()]
    internal sealed class TypeInfo<T>
    {
        #region Fields

        /// <summary>
        /// Marks a type without an id, and fills unused slots of each object's per-type index
        /// array.
        /// </summary>
        private const int NoId = -1;

        internal int Id;
        internal TypeInfo<T> ParentInfo;
        internal TypeInfo<T>[] SubtypeInfos;
        internal Object[] Objects;
        private ICollection<TypeInfo<T>> _temporalSubtypeInfos;
        private ICollection<ObjectInfo<T>> _temporalObjectInfos;

        #endregion

        #region Constructors

        internal TypeInfo(int id)
        {
            Id = id;

            _temporalSubtypeInfos = new List<TypeInfo<T>>();
            _temporalObjectInfos = new List<ObjectInfo<T>>();
        }

        internal TypeInfo()
            : this(NoId)
        { }

        #endregion

        #region Internal methods

        internal bool HasId
        {
            get { return Id != NoId; }
        }

        internal void AddSubtypeInfo(TypeInfo<T> subtypeInfo)
        {
            subtypeInfo.ParentInfo = this;
            _temporalSubtypeInfos.Add(subtypeInfo);
        }

        internal bool SetUpSubtypes()
        {
            TypeInfo<T>[] subtypeInfos = new TypeInfo<T>[_temporalSubtypeInfos.Count];

            int i = 0;

            foreach (TypeInfo<T> subtypeInfo in _temporalSubtypeInfos)
            {
                subtypeInfos[i] = subtypeInfo;

                i++;
            }

            SubtypeInfos = subtypeInfos;

            _temporalSubtypeInfos = null;

            return HasId;
        }

        /// <summary>
        /// Every type on the chain from here to the root needs an Id from 0 to typeCount - 1,
        /// because that Id indexes typeDependantIds. Example: typeCount 3, type 2 sits under root
        /// 0, the root's list already holds 4 objects and type 2's holds none; the result is [4,
        /// -1, 0].
        /// </summary>
        internal void AddObjectInfo(ObjectInfo<T> objectInfo, int typeCount)
        {
            TypeInfo<T> currentTypeInfo = this;

            ICollection<ObjectInfo<T>> temporalObjectInfos;
            int indexInTemporalObjectInfos;
            int[] typeDependantIds = new int[typeCount];

            for (int i = 0; i < typeCount; i++)
                typeDependantIds[i] = NoId;

            do
            {
                temporalObjectInfos = currentTypeInfo._temporalObjectInfos;
                indexInTemporalObjectInfos = temporalObjectInfos.Count;

                temporalObjectInfos.Add(objectInfo);

                typeDependantIds[currentTypeInfo.Id] = indexInTemporalObjectInfos;

                currentTypeInfo = currentTypeInfo.ParentInfo;
            }
            while (currentTypeInfo != null);

            objectInfo.Object.TypeDependantIds = typeDependantIds;
        }

        /// <summary>
        /// Arrays follow insertion order, so each object's position here equals the index
        /// AddObjectInfo stored for this type.
        /// </summary>
        internal T[] SetUpObjects()
        {
            int objectCount = _temporalObjectInfos.Count;

            Object[] objects = new Object[objectCount];
            T[] objectIds = new T[objectCount];

            int i = 0;

            foreach (ObjectInfo<T> objectInfo in _temporalObjectInfos)
            {
                objects[i] = objectInfo.Object;
                objectIds[i] = objectInfo.Id;

                i++;
            }

            Objects = objects;

            _temporalObjectInfos = null;

            return objectIds;
        }

        /// <summary>
        /// Reflexive: true when this type or any ancestor has the given id.
        /// </summary>
        internal bool IsSubtypeOf(int typeId)
        {
            bool returnValue = (Id == typeId);

            TypeInfo<T> currentTypeInfo = ParentInfo;

            while (returnValue == false && currentTypeInfo != null)
            {
                returnValue = (currentTypeInfo.Id == typeId);

                currentTypeInfo = currentTypeInfo.ParentInfo;
            }

            return returnValue;
        }

        #endregion
    }
}
