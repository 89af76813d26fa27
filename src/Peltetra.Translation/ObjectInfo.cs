/*
 * Pairs a caller's object identifier with the translation Object it maps to; both are fixed at
 * construction.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class ObjectInfo<T>
    {
        internal ObjectInfo(T id, Object obj)
        {
            Id = id;
            Object = obj;
        }

        internal readonly T Id;
        internal readonly Object Object;
    }
}
