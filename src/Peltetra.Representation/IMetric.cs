/*
 * Pairs an optimisation direction with the operand expression it applies to.
 */
using System;

namespace Peltetra.Representation
{

    [Serializable]
    [CLSCompliant(true)]
    public enum MetricType
    {
        Minimization,
        Maximization
    };

    [CLSCompliant(true)]
    public interface IMetric<T>
    {
        MetricType Type { get; }

        IOperand<T> GetTarget();
    }

}
