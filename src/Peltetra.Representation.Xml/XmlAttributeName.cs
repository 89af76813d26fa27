/*
 * Public constants naming XML attributes, such as "name", "type" and "parent". Because they are
 * const, their values are copied into each assembly that uses them, so changing one requires
 * rebuilding those callers.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public static class XmlAttributeName
    {
        #region Fields

        public const string Name = "name";
        public const string Domain = "domain";
        public const string Type = "type";
        public const string Predicate = "predicate";
        public const string Function = "function";
        public const string Value = "value";
        public const string Symbol = "symbol";
        public const string Parent = "parent";

        #endregion
    }
}
