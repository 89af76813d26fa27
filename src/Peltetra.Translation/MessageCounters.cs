/*
 * Shared tallies of warnings and errors, plus an abstract hook that subclasses implement to stop
 * translation.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal abstract class MessageCounters
    {
        internal int SemanticWarnings;
        internal int SemanticErrors;
        internal int SyntacticErrors;

        protected internal MessageCounters()
        {
        }

        internal abstract void InterruptTranslation();
    }
}
