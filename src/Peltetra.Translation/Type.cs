/*
 * Holds a type's object ids; the constructor stores the given array reference without copying it.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal sealed class Type<T>
    {
        #region Fields

        internal readonly T[] ObjectIds;

        #endregion

        #region Constructors

        internal Type(T[] objectIds)
        {
            ObjectIds = objectIds;
        }

        #endregion
    }
}
