/*
 * Enumerates five fact roles: initialization, goal, precondition, addition, deletion.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal enum FactAction
    {
        Initialization,
        Goal,
        Precondition,
        Addition,
        Deletion
    }
}
