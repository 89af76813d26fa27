using System;

namespace Peltetra.Planning.Xml.Command
{
    /// <summary>
    /// Represents the minimum values allowed by the Peltetra.Planning.Xml.Command assembly.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandMinimumValue
    {
        #region Fields

        /// <summary>
        /// The minimum beam width allowed by the Peltetra.Planning.Xml.Command assembly.
        /// </summary>
        public const int BeamWidth = 1;

        /// <summary>
        /// The minimum heuristic weight allowed by the Peltetra.Planning.Xml.Command assembly.
        /// </summary>
        public const float HeuristicWeight = 1.0f;

        /// <summary>
        /// The minimum maximum plan length allowed by the Peltetra.Planning.Xml.Command assembly.
        /// </summary>
        public const int MaxPlanLength = 1;

        /// <summary>
        /// The minimum maximum search time allowed by the Peltetra.Planning.Xml.Command assembly.
        /// </summary>
        public const long MaxTime = 1;

        #endregion
    }
}
