/*
 * Enumerates signature kinds: predicate, function and operator.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal enum SignatureType
    {
        Predicate,
        Function,
        Operator
    }
}
