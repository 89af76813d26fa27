/*
 * Base for anything that tracks whether it was referenced, through a single Used flag.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal abstract class Usable
    {
        internal bool Used;

        protected internal Usable()
        {
        }
    }
}
