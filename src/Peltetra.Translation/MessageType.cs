/*
 * Public message kinds: one semantic warning and two error categories.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    [CLSCompliant(true)]
    public enum MessageType
    {
        SemanticWarning,
        SemanticError,
        SyntacticError
    }
}
