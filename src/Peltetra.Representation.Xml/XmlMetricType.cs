/*
 * Public constants "min" and "max", which InternalMetricType's XmlEnum attributes use as the
 * serialized metric text.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public static class XmlMetricType
    {
        #region Fields

        public const string Minimization = "min";
        public const string Maximization = "max";

        #endregion
    }
}
