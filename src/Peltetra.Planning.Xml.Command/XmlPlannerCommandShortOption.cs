/*
 * Holds one-letter aliases for 11 of the long options in XmlPlannerCommandOption. Each letter is
 * passed through the same platform helper, so a short option has the same form as its long
 * partner. The ten letters d, p, o, a, b, w, i, e, v and l are all different from one another.
 */
using System;

namespace Peltetra.Planning.Xml.Command {
    
    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandShortOption {

        public static readonly string Domain = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "d"
        );

        public static readonly string Problem = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "p"
        );

        public static readonly string Out = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "o"
        );

        public static readonly string Algorithm = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "a"
        );

        public static readonly string BeamWidth = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "b"
        );

        public static readonly string HeuristicWeight = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "w"
        );

        public static readonly string Inequality = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "i"
        );

        /// <summary>
        /// Unlike the other fields, Help is taken directly from
        /// XmlPlannerCommand.PlattformHelpShortOption rather than built from a letter here.
        /// </summary>
        public static readonly string Help = XmlPlannerCommand.PlattformHelpShortOption;

        public static readonly string Encoding = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "e"
        );

        public static readonly string Verbose = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "v"
        );

        public static readonly string Language = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "l"
        );

    }

}
