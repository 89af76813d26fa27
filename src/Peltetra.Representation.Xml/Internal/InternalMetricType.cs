/*
 * Metric direction enum whose members XmlSerializer reads and writes as the XmlMetricType text,
 * "min" or "max".
 */
using System;
using System.Xml.Serialization;

namespace Peltetra.Representation.Xml.Internal
{
    #region InternalMetricType

    [CLSCompliant(true)]
    [Serializable()]
    public enum InternalMetricType
    {
        [XmlEnum(XmlMetricType.Minimization)]
        Minimization,

        [XmlEnum(XmlMetricType.Maximization)]
        Maximization,
    }
    #endregion
}
