/*
 * Internal constants naming the two XML data types, "string" and "float".
 */
using System;

namespace Peltetra.Representation.Xml
{
    [Serializable()]
    internal static class XmlDataType
    {
        #region Properties

        public const string String = "string";
        public const string Float = "float";

        #endregion
    }
}
