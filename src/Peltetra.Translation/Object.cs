/*
 * Holds an object's type-dependent integer ids, with -1 reserved as NoTypeId.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class Object
    {
        internal Object()
        {
        }

        internal const int NoTypeId = -1;

        internal Int32[] TypeDependantIds;
    }
}
