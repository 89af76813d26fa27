/*
 * Gathers default values for the command's options. GetAlgorithms returns a fresh copy of the list
 * of algorithm names each time, so callers cannot change the shared static array.
 */
using System;

namespace Peltetra.Planning.Xml.Command {

    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandDefaultValue {
            
        public const string Domain = "domain.xml";

        public const string Problem = "problem.xml";

        public const string Out = "plan.xml";

        public const string RootType = "object";

        public const string RootInequality = "notEqual";

        public const string Encoding = "problem";

        /// <summary>
        /// Declared as int, while HeuristicWeight below is a float; both are 2.
        /// </summary>
        public const int BeamWidth = 2;

        public const float HeuristicWeight = 2;

        public static string[] GetAlgorithms() {
            return _algorithms.Clone() as string[];
        }

        /// <summary>
        /// The names come from GetAlgorithmName, so they match the canonical constants exactly:
        /// "EnforcedHillClimbing" first, then "AStar".
        /// </summary>
        private static readonly string[]
            _algorithms = new string[] {
            XmlPlannerCommandAlgorithm.GetAlgorithmName(
                XmlPlannerSearchAlgorithmId.EnforcedHillClimbing
            ),
            XmlPlannerCommandAlgorithm.GetAlgorithmName(
                XmlPlannerSearchAlgorithmId.AStar
            )
            };

    }

}
