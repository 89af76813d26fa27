/*
 * Holds the long option names the command recognizes, 24 in all. Each name is a camelCase word run
 * through XmlPlannerCommand.GetOptionDependingOnPlattform. The fields are static readonly rather
 * than const because their values come from a method call when the type initializes, so they
 * cannot be used as case labels in a switch. Several options come in pairs: RootType and NoRoot,
 * RootInequality and NoRootInequality. XmlPlannerCommandDefaultValue holds constants with the same
 * names for Domain, Problem, Out, RootType, RootInequality, Encoding, BeamWidth and
 * HeuristicWeight. XmlPlannerCommandShortOption gives one-letter forms for a subset of these
 * options.
 */
using System;

namespace Peltetra.Planning.Xml.Command {

    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandOption {

        public static readonly string Domain = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "domain"
        );

        public static readonly string Problem = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "problem"
        );

        public static readonly string Out = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "out"
        );

        public static readonly string MaxPlanLength = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "maxPlanLength"
        );

        public static readonly string MaxTime = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "maxTime"
        );

        /// <summary>
        /// The value given for this option is meant to be one of the full names in
        /// XmlPlannerCommandAlgorithm or the abbreviations in XmlPlannerCommandShortAlgorithm.
        /// </summary>
        public static readonly string Algorithm = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "algorithm"
        );

        public static readonly string BeamWidth = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "beamWidth"
        );

        public static readonly string HeuristicWeight = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "heuristicWeight"
        );

        /// <summary>
        /// Matches the constant RootType in XmlPlannerCommandDefaultValue, which is "object".
        /// </summary>
        public static readonly string RootType = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "rootType"
        );

        /// <summary>
        /// The counterpart of RootType just above.
        /// </summary>
        public static readonly string NoRoot = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "noRoot"
        );

        public static readonly string RootInequality = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "rootInequality"
        );

        /// <summary>
        /// The counterpart of RootInequality, whose constant in XmlPlannerCommandDefaultValue is
        /// "notEqual".
        /// </summary>
        public static readonly string NoRootInequality = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "noRootInequality"
        );

        public static readonly string Inequality = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "inequality"
        );

        public static readonly string Help = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "help"
        );

        public static readonly string NoLogo = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "noLogo"
        );

        /// <summary>
        /// The constant of the same name in XmlPlannerCommandDefaultValue is "problem", not a
        /// character-set name.
        /// </summary>
        public static readonly string Encoding = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "encoding"
        );

        public static readonly string ExportInputSchema = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "exportInputSchema"
        );

        public static readonly string ExportOutputSchema = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "exportOutputSchema"
        );

        public static readonly string ExportLicense = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "exportLicense"
        );

        public static readonly string Overwrite = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "overwrite"
        );

        public static readonly string NoWarn = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "noWarn"
        );

        public static readonly string WarnAsError = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "warnAsError"
        );

        public static readonly string Verbose = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "verbose"
        );

        public static readonly string Language = XmlPlannerCommand.GetOptionDependingOnPlattform(
            "language"
        );

    }

}
