/*
 * Presents an internal metric through IMetric, mapping its direction to MetricType and wrapping
 * its target as an operand located under this metric's path.
 */
using System;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlMetric : XmlLocatable, IMetric<string>
    {
        #region Fields

        private readonly InternalMetric _metric;

        #endregion

        #region Constructors

        internal XmlMetric(string xpath, InternalMetric metric)
            : base(xpath)
        {
            _metric = metric;
        }

        #endregion

        public MetricType Type
        {
            get
            {
                // Only Maximization maps to Maximization; any other internal value becomes
                // Minimization.
                return (_metric.Type == InternalMetricType.Maximization) ? MetricType.Maximization : MetricType.Minimization;
            }
        }

        public IOperand<string> GetTarget()
        {
            // A new operand wrapper is created on each call.
            return new XmlOperand(XPathManager.Append(XPath, XmlElementName.Target), _metric.Target);
        }
    }
}
