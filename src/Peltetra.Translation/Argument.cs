/*
 * Holds one argument of an instance, tied to the type info whose objects it may take, and lets a
 * caller step its value through those objects with a carry on wrap-around.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class Argument<T> : Usable
    {
        internal Argument(TypeInfo<T> typeInfo)
        {
            TypeInfo = typeInfo;
        }

        internal Argument(TypeInfo<T> typeInfo, Object value)
            : this(typeInfo)
        {
            Value = value;
        }

        internal readonly TypeInfo<T> TypeInfo;
        internal Object Value;
        private int _valueCount;
        private int _valueIndex;

        /// <summary>
        /// Must run before IncreaseValue, because _valueCount stays 0 until this sets it from the
        /// type's object count.
        /// </summary>
        internal void InitValue()
        {
            Value = TypeInfo.Objects[_valueIndex];
            _valueCount = TypeInfo.Objects.Length;
        }

        /// <summary>
        /// Moves to the next object and returns true only on wrap-around: with 3 objects the index
        /// goes 1, 2, then 0 with true, a carry to the next argument.
        /// </summary>
        internal bool IncreaseValue()
        {
            bool increased = false;
            _valueIndex++;
            if (_valueIndex == _valueCount)
            {
                _valueIndex = 0;
                increased = true;
            }
            Value = TypeInfo.Objects[_valueIndex];

            return increased;
        }
    }
}
