/*
 * Enumerates fact ways: none, addition or deletion, with none first.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal enum FactWay
    {
        None,
        Addition,
        Deletion
    }

}
