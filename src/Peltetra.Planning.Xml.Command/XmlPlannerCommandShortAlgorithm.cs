/*
 * Maps abbreviated algorithm names to XmlPlannerSearchAlgorithmId, as a companion to the full
 * names in XmlPlannerCommandAlgorithm. Only four algorithms have an abbreviation; AStar and
 * Dijkstra have none. There is no reverse mapping from ids back to these short names.
 */
using System;

namespace Peltetra.Planning.Xml.Command {

    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandShortAlgorithm {
            
        public const string BeamSearch = "BS";

        public const string EnforcedHillClimbing = "EHC";

        public const string HillClimbing = "HC";

        public const string WeightedAStar = "WAStar";

        /// <summary>
        /// Compares the same way as the full-name lookup, so "wastar" gives WeightedAStar. A full
        /// name such as "AStar" matches nothing here and throws. name must not be null, because
        /// Equals is called on it.
        /// </summary>
        internal static XmlPlannerSearchAlgorithmId GetAlgorithmId(string name) {
            if (name.Equals(BeamSearch, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.BeamSearch;
            }
            if (name.Equals(EnforcedHillClimbing, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.EnforcedHillClimbing;
            }
            if (name.Equals(HillClimbing, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.HillClimbing;
            }
            if (name.Equals(WeightedAStar, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.WeightedAStar;
            }
            throw new ArgumentException(
                new Resources().UnknownAlgorithm,
                "name"
            );
        }

    }

}
