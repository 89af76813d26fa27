/*
 * Enumerates operation sections: initialization, goal, precondition and effect.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal enum OperationSection
    {
        Initialization,
        Goal,
        Precondition,
        Effect
    }
}
