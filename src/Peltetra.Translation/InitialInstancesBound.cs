/*
 * Enumerates initial instance bounds: none, minimum or maximum, with none first.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal enum InitialInstancesBound
    {
        None,
        Minimum,
        Maximum
    }
}
