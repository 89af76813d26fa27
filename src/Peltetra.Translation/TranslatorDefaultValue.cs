/*
 * Default translator settings, with root type and inequalities both disabled.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    [CLSCompliant(true)]
    public static class TranslatorDefaultValue
    {
        public const bool RootTypeEnabled = false;
        public const bool InequalitiesEnabled = false;
    }
}
