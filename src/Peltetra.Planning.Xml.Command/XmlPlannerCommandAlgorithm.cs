/*
 * Translates between the full algorithm names accepted on the command line and
 * XmlPlannerSearchAlgorithmId values, in both directions. GetAlgorithmId matches input against the
 * six public constants using invariant culture and ignoring case, while GetAlgorithmName always
 * hands back the constant's exact spelling. Both methods throw ArgumentException with the
 * localized UnknownAlgorithm text from Resources when nothing matches.
 */
using System;

namespace Peltetra.Planning.Xml.Command {

    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandAlgorithm {

        public const string AStar = "AStar";

        public const string BeamSearch = "BeamSearch";

        public const string Dijkstra = "Dijkstra";

        public const string EnforcedHillClimbing = "EnforcedHillClimbing";

        public const string HillClimbing = "HillClimbing";

        public const string WeightedAStar = "WeightedAStar";

        /// <summary>
        /// Tests the constants one after another and returns on the first match, so "astar",
        /// "ASTAR" and "AStar" all give XmlPlannerSearchAlgorithmId.AStar. Equals is called on name
        /// itself, so name must not be null. Short spellings such as "EHC" are not recognized here;
        /// XmlPlannerCommandShortAlgorithm handles those.
        /// </summary>
        internal static XmlPlannerSearchAlgorithmId GetAlgorithmId(string name) {
            if (name.Equals(AStar, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.AStar;
            }
            if (name.Equals(BeamSearch, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.BeamSearch;
            }
            if (name.Equals(Dijkstra, StringComparison.InvariantCultureIgnoreCase)) {
                return XmlPlannerSearchAlgorithmId.Dijkstra;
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
            // Reached for any text that equals none of the six names, for example "WAStar" or an
            // empty string.
            throw new ArgumentException(
                new Resources().UnknownAlgorithm,
                "name"
            );
        }

        /// <summary>
        /// Reverses GetAlgorithmId. Only the six listed ids can be turned back into a name. Any
        /// other value, such as an integer cast to the enum, falls to the default branch and
        /// throws.
        /// </summary>
        internal static string GetAlgorithmName(XmlPlannerSearchAlgorithmId algorithmId) {
            switch (algorithmId) {
                case XmlPlannerSearchAlgorithmId.AStar:
                    return XmlPlannerCommandAlgorithm.AStar;
                case XmlPlannerSearchAlgorithmId.BeamSearch:
                    return XmlPlannerCommandAlgorithm.BeamSearch;
                case XmlPlannerSearchAlgorithmId.Dijkstra:
                    return XmlPlannerCommandAlgorithm.Dijkstra;
                case XmlPlannerSearchAlgorithmId.EnforcedHillClimbing:
                    return XmlPlannerCommandAlgorithm.EnforcedHillClimbing;
                case XmlPlannerSearchAlgorithmId.HillClimbing:
                    return XmlPlannerCommandAlgorithm.HillClimbing;
                case XmlPlannerSearchAlgorithmId.WeightedAStar:
                    return XmlPlannerCommandAlgorithm.WeightedAStar;
                default:
                    throw new ArgumentException(
                        new Resources().UnknownAlgorithm,
                        "algorithm"
                    );
            }
        }

    }

}
