/*
 * Turns command-line arguments into settings on an XmlPlanner, then prints help, reports argument
 * errors, exports the schemas or license, or runs the search. Execute parses the arguments once
 * through SetUp and SetUpInequalities, shows the logo, and then takes exactly one of those paths.
 * While parsing, each option handler pulls its own values from the shared argument manager and
 * adds readable messages to the _errors list instead of throwing. ShowErrors prints that list and
 * clears it. During planning, the planner's StateChanged events first hand over its message
 * collection and later trigger a single display of it, with the source line and a caret. Results
 * are reported through Environment.ExitCode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Xml;

namespace Peltetra.Planning.Xml.Command
{
    /// <summary>
    /// Sealed command object whose settings come only from the constructor arguments. Execute may
    /// be called more than once, because the _setUp flag keeps the arguments from being parsed a
    /// second time.
    /// </summary>
    [CLSCompliant(true)]
    public sealed class XmlPlannerCommand
    {
        #region Constants.

        /// <summary>
        /// Indent written before the quoted source line and the caret line of a planner message.
        /// ShowMessage subtracts its length from the console width when deciding how much of a long
        /// line fits.
        /// </summary>
        private const String MessageTab = "    ";

        /// <summary>
        /// Caret printed under the column that a planner message points at.
        /// </summary>
        private const Char PositionMark = '^';

        #endregion

        #region Static fields.

        /// <summary>
        /// Option prefix of the running platform: '-' on Unix and '/' elsewhere. Only the static
        /// constructor assigns it, and GetOptionDependingOnPlattform builds displayed option names
        /// from it.
        /// </summary>
        private static Char PlattformOptionPrefix;

        /// <summary>
        /// The other prefix, which is still accepted. NormalizeOptionDependingOnPlattform rewrites
        /// it to PlattformOptionPrefix before comparing.
        /// </summary>
        private static Char AlternativePlattformOptionPrefix;

        /// <summary>
        /// Composite format, the prefix followed by "{0}", so on Unix "-{0}" turns "domain" into
        /// "-domain".
        /// </summary>
        private static readonly String PlattformOptionFormat;

        /// <summary>
        /// Short help switch of the platform: "-h" on Unix and "/?" elsewhere. It is internal, so
        /// other classes in the assembly can read it.
        /// </summary>
        internal static readonly String PlattformHelpShortOption;

        /// <summary>
        /// Second spelling of the help switch: "-?" on Unix and "/h" elsewhere. Normalization maps
        /// it onto PlattformHelpShortOption, so both spellings select help.
        /// </summary>
        private static readonly String AlternativePlattformHelpShortOption;

        #endregion

        #region Fields.

        /// <summary>
        /// Source of every localized message and option placeholder. The constructor creates it
        /// before checking its arguments, because the exceptions it throws need this text.
        /// </summary>
        private readonly Resources _resources;

        /// <summary>
        /// Raw arguments as passed in. The constructor has checked that neither the array nor any
        /// element is null.
        /// </summary>
        private readonly String[] _arguments;

        /// <summary>
        /// Planner that receives every parsed setting. Its events are wired in the constructor, so
        /// messages and state changes reach this object during Plan.
        /// </summary>
        private readonly XmlPlanner _planner;

        /// <summary>
        /// Set at the end of SetUp. A second Execute call then skips parsing instead of adding the
        /// algorithms and inequalities again.
        /// </summary>
        private Boolean _setUp;

        /// <summary>
        /// True only until the first algorithm option is accepted. The first accepted algorithm
        /// replaces the constructor's default sequence, and later ones are appended.
        /// </summary>
        private Boolean _isFirstAlgorithm;

        /// <summary>
        /// Set by the help option. Execute then prints usage and skips error display, exports and
        /// planning.
        /// </summary>
        private Boolean _showHelp;

        /// <summary>
        /// Overwrite flag kept here for OpenWrite, which the exports use. The same option also sets
        /// OverwriteOutput on the planner for the plan output.
        /// </summary>
        private Boolean _overwrite;

        /// <summary>
        /// Guards against a second root inequality option, so the first value given is the one
        /// kept.
        /// </summary>
        private Boolean _rootInequalitySet;

        /// <summary>
        /// Predicate name that SetUpInequalities pairs with the planner's RootType. It starts at
        /// the default value and can be replaced once by the root inequality option.
        /// </summary>
        private String _rootInequality;

        /// <summary>
        /// Set by the option that suppresses the automatic root inequality in SetUpInequalities.
        /// </summary>
        private Boolean _noRootInequality;

        private Boolean _noLogo;

        /// <summary>
        /// Set together with _inputSchemaExportPath, and only when a non-empty path was given.
        /// ExportFiles checks it.
        /// </summary>
        private Boolean _exportInputSchema;

        private String _inputSchemaExportPath;

        /// <summary>
        /// Set together with _outputSchemaExportPath, and only when a non-empty path was given.
        /// </summary>
        private Boolean _exportOutputSchema;

        private String _outputSchemaExportPath;

        /// <summary>
        /// Set together with _licenseExportPath, and only when a non-empty path was given.
        /// </summary>
        private Boolean _exportLicense;

        private String _licenseExportPath;

        /// <summary>
        /// Hides planner warnings, unless _warnAsError is also set, which takes precedence in
        /// ShowPlannerMessages.
        /// </summary>
        private Boolean _noWarn;

        /// <summary>
        /// Shows planner warnings as errors and cancels the planner when any warning exists.
        /// </summary>
        private Boolean _warnAsError;

        /// <summary>
        /// Enables the progress lines: state timing, the selected algorithm and export notices.
        /// </summary>
        private Boolean _verbose;

        /// <summary>
        /// Argument and file-writing problems collected as finished message strings. ShowErrors
        /// prints the whole list, sets the exit code and empties it.
        /// </summary>
        private readonly IList<String> _errors;

        /// <summary>
        /// Message collection handed over by the planner on the state change whose previous state
        /// is Starting. ShowPlannerMessages reads it later.
        /// </summary>
        private XmlPlannerMessageCollection _plannerMessages;

        /// <summary>
        /// Becomes true only when ShowPlannerMessages actually printed something. Until then, every
        /// later state change tries the display again.
        /// </summary>
        private Boolean _plannerMessagesShown;

        /// <summary>
        /// Encoding detected for each source file named in messages. It is recreated for every
        /// ShowPlannerMessages round, so each file is opened for detection at most once per round.
        /// </summary>
        private IDictionary<String, Encoding> _encodingCache;

        #endregion

        #region Initialization.

        /// <summary>
        /// Picks the primary and alternative prefixes and help switches from the operating system.
        /// On Windows, for example, "-domain" is accepted and rewritten to "/domain", and "/h" is
        /// treated as "/?".
        /// </summary>
        static XmlPlannerCommand()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                PlattformOptionPrefix = '-';
                AlternativePlattformOptionPrefix = '/';
                // A char added to a string gives string concatenation, so this yields "-h" and not
                // a numeric sum.
                PlattformHelpShortOption = '-' + "h";
                AlternativePlattformHelpShortOption = '-' + "?";
            }
            else
            {
                PlattformOptionPrefix = '/';
                AlternativePlattformOptionPrefix = '-';
                PlattformHelpShortOption = '/' + "?";
                AlternativePlattformHelpShortOption = '/' + "h";
            }

            // Built last, after the prefix has been chosen for this platform.
            PlattformOptionFormat = PlattformOptionPrefix + "{0}";
        }

        /// <summary>
        /// Checks the arguments, subscribes to the planner events and loads the defaults: default
        /// domain, problem and output paths, the root type enabled, and enforced hill climbing
        /// followed by A* as the search sequence. Command-line options later override these
        /// defaults in SetUp.
        /// </summary>
        public XmlPlannerCommand(params String[] arguments)
        {
            this._resources = new Resources();
            // A null array throws ArgumentNullException. A null element throws ArgumentException
            // with a message that names its index, so {"a", null} fails on index 1 before any
            // parsing.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments", this._resources.NullArguments);
            }
            else
            {
                Int32 argumentCount = arguments.Length;
                for (Int32 index = 0; index < argumentCount; index++)
                {
                    String argument = arguments[index];
                    if (argument == null)
                    {
                        throw new ArgumentException(this._resources.GetNullArgument(index), "arguments");
                    }
                }
            }

            this._arguments = arguments;

            this._planner = new XmlPlanner();
            // Subscribed before any call to Plan, so the first state change, which carries the
            // message collection, is not missed.
            this._planner.StateChanged += new EventHandler<XmlPlannerStateChangedEventArgs>(this.Planner_StateChanged);
            this._planner.SearchAlgorithmSelected += new EventHandler<XmlPlannerSearchAlgorithmSelectedEventArgs>(this.Planner_SearchAlgorithmSelected);

            // Root type handling is on by default. The no-root option turns it off, and with it
            // the automatic root inequality.
            this._planner.RootTypeEnabled = true;
            this._planner.DomainPath = XmlPlannerCommandDefaultValue.Domain;
            this._planner.ProblemPath = XmlPlannerCommandDefaultValue.Problem;
            this._planner.OutputPath = XmlPlannerCommandDefaultValue.Out;

            this._rootInequality = XmlPlannerCommandDefaultValue.RootInequality;

            // Default search sequence. AddAlgorithm drops both entries when the first algorithm
            // option is accepted.
            XmlPlannerSearchAlgorithmSequence algorithms = this._planner.SearchAlgorithms;
            algorithms.ReplaceAllBy(XmlPlannerSearchAlgorithmId.EnforcedHillClimbing);
            algorithms.Add(XmlPlannerSearchAlgorithmId.AStar);

            this._errors = new List<String>();
        }

        #endregion

        #region Instance methods.

        /// <summary>
        /// First element of the process command line, used in the usage text, the examples and the
        /// help tip.
        /// </summary>
        private static String ExecutableName
        {
            get
            {
                return Environment.GetCommandLineArgs()[0];
            }
        }

        /// <summary>
        /// Adds the platform prefix to a bare option name, for example "out" becomes "/out" on
        /// Windows.
        /// </summary>
        internal static String GetOptionDependingOnPlattform(String option)
        {
            return String.Format(CultureInfo.InvariantCulture, PlattformOptionFormat, option);
        }

        /// <summary>
        /// Maps an argument onto its platform spelling in two steps. First, a leading alternative
        /// prefix is replaced when at least two characters are present, so a lone "-" or "/" stays
        /// as it is. Second, the alternative help switch is mapped onto the primary one, ignoring
        /// case. Windows example: "-H" becomes "/H", which matches "/h" ignoring case and becomes
        /// "/?".
        /// </summary>
        private static String NormalizeOptionDependingOnPlattform(String option)
        {
            String normalizedOption = option;

            if (option.Length >= 2 && option[0] == AlternativePlattformOptionPrefix)
            {
                normalizedOption = PlattformOptionPrefix + option.Substring(1);
            }

            if (normalizedOption.Equals(AlternativePlattformHelpShortOption, StringComparison.InvariantCultureIgnoreCase))
            {
                normalizedOption = PlattformHelpShortOption;
            }

            return normalizedOption;
        }

        /// <summary>
        /// Records the canonical long option name. Dictionary.Add throws ArgumentException on a
        /// duplicate key, and that becomes an "already specified" error. Callers pass the long
        /// name, so a short form and the long form of one option count as the same option. The
        /// handler runs before this check, so the later value has already been applied, but the
        /// recorded error stops the run.
        /// </summary>
        private void CheckOptionUnicity(IDictionary<String, String> specifiedOptions, String option)
        {
            try
            {
                specifiedOptions.Add(option, option);
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetOptionAlreadySpecified(option));
            }
        }

        /// <summary>
        /// Normalizes the argument and compares it to one option spelling, ignoring case.
        /// </summary>
        private static Boolean IsOption(String option, String argument)
        {
            String normalizedArgument = NormalizeOptionDependingOnPlattform(argument);

            return normalizedArgument.Equals(option, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Same as the overload above, but a match on either the short or the long spelling counts.
        /// </summary>
        private static Boolean IsOption(String option, String shortOption, String argument)
        {
            String normalizedArgument = NormalizeOptionDependingOnPlattform(argument);

            return normalizedArgument.Equals(shortOption, StringComparison.InvariantCultureIgnoreCase) || normalizedArgument.Equals(option, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Domain path handler. The catch treats an InvalidOperationException from ExtractArgument
        /// as a missing value, which happens when the option is the last argument. An empty string
        /// is reported as an invalid path, and the default domain path is kept.
        /// </summary>
        private void SetUpDomain(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._planner.DomainPath = argument;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Problem path handler, following the same rules as SetUpDomain: a missing value gives a
        /// "no file" error, and an empty value gives an invalid-path error.
        /// </summary>
        private void SetUpProblem(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._planner.ProblemPath = argument;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Output path handler, following the same rules as SetUpDomain.
        /// </summary>
        private void SetUpOutput(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._planner.OutputPath = argument;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Reads the algorithm name and resolves it first as a short name, then as a long name. An
        /// ArgumentException from the long-name lookup or from Create means the name is unknown.
        /// InvalidOperationException means no value followed the option. It returns null on these
        /// failures. algorithmName holds the text the user typed, or null when none followed, and
        /// is used later in "unsupported option" messages.
        /// </summary>
        private XmlPlannerSearchAlgorithm CreateSearchAlgorithm(String option, XmlPlannerCommandArgumentManager argumentManager, out String algorithmName)
        {
            XmlPlannerSearchAlgorithm searchAlgorithm = null;
            // Placeholder only. It is overwritten by a successful lookup before it is used.
            XmlPlannerSearchAlgorithmId algorithmId = XmlPlannerSearchAlgorithmId.AStar;
            algorithmName = null;

            try
            {
                String argument = argumentManager.ExtractArgument();
                algorithmName = argument;

                // Nested try, so that a failed short-name lookup falls through to the long-name
                // table instead of being reported at once.
                try
                {
                    algorithmId = XmlPlannerCommandShortAlgorithm.GetAlgorithmId(argument);
                }
                catch (ArgumentException)
                {
                    algorithmId = XmlPlannerCommandAlgorithm.GetAlgorithmId(argument);
                }

                searchAlgorithm = XmlPlannerSearchAlgorithm.Create(algorithmId);
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidAlgorithmSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoAlgorithmSpecified(option));
            }

            return searchAlgorithm;
        }

        /// <summary>
        /// Parses the width with the English culture and applies it to the algorithm. The inner
        /// catch has to stay nested: the setter's InvalidOperationException means the algorithm has
        /// no beam width, while the outer InvalidOperationException means no value followed the
        /// option. Null, non-numeric or out-of-range text goes to the "invalid width" branches, and
        /// so does an ArgumentException escaping the setter.
        /// </summary>
        private void SetUpBeamWidth(String option, XmlPlannerCommandArgumentManager argumentManager, String algorithmName, XmlPlannerSearchAlgorithm algorithm)
        {
            try
            {
                Int32 value = Int32.Parse(argumentManager.ExtractArgument(), Resources.English);

                try
                {
                    algorithm.BeamWidth = value;
                }
                catch (InvalidOperationException)
                {
                    this._errors.Add(this._resources.GetUnsupportedAlgorithmOption(option, algorithmName));
                }
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidWidthSpecified(option));
            }
            catch (OverflowException)
            {
                this._errors.Add(this._resources.GetInvalidWidthSpecified(option));
            }
            catch (FormatException)
            {
                this._errors.Add(this._resources.GetInvalidWidthSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoWidthSpecified(option));
            }
        }

        /// <summary>
        /// Same structure as SetUpBeamWidth for a Single weight. The English culture makes "2.5"
        /// parse as two and a half whatever the user's locale is.
        /// </summary>
        private void SetUpHeuristicWeight(String option, XmlPlannerCommandArgumentManager argumentManager, String algorithmName, XmlPlannerSearchAlgorithm algorithm)
        {
            try
            {
                Single value = Single.Parse(argumentManager.ExtractArgument(), Resources.English);

                try
                {
                    algorithm.HeuristicWeight = value;
                }
                catch (InvalidOperationException)
                {
                    this._errors.Add(this._resources.GetUnsupportedAlgorithmOption(option, algorithmName));
                }
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidWeightSpecified(option));
            }
            catch (OverflowException)
            {
                this._errors.Add(this._resources.GetInvalidWeightSpecified(option));
            }
            catch (FormatException)
            {
                this._errors.Add(this._resources.GetInvalidWeightSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoWeightSpecified(option));
            }
        }

        /// <summary>
        /// The first accepted algorithm replaces the whole sequence, and later ones are appended.
        /// Example: giving two algorithm options yields exactly those two, in command-line order,
        /// without the defaults.
        /// </summary>
        private void AddAlgorithm(XmlPlannerSearchAlgorithm algorithm)
        {
            if (this._isFirstAlgorithm)
            {
                this._planner.SearchAlgorithms.ReplaceAllBy(algorithm);
            }
            else
            {
                this._planner.SearchAlgorithms.Add(algorithm);
            }

            this._isFirstAlgorithm = false;
        }

        /// <summary>
        /// Creates one algorithm and then consumes the beam-width and heuristic-weight sub-options
        /// that follow it. GetArgument looks at the next argument without consuming it. The first
        /// argument that is neither sub-option ends the loop and is left for SetUp. It returns
        /// false when the algorithm could not be created, and SetUp then stops parsing. Example:
        /// "algorithm, name, beam-width, 10, out, file" consumes "beam-width, 10" here and stops at
        /// "out".
        /// </summary>
        private Boolean SetUpAlgorithm(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            String algorithmName;
            XmlPlannerSearchAlgorithm algorithm = this.CreateSearchAlgorithm(option, argumentManager, out algorithmName);

            Boolean beamWidthSpecified = false;
            Boolean heuristicWeightSpecified = false;
            Boolean algorithmSetUp = algorithm != null;
            // On failure the loop is skipped, so any sub-options that follow are left unread.
            Boolean done = !algorithmSetUp;

            while (!done && argumentManager.HasArguments)
            {
                String argument = argumentManager.GetArgument();

                if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.BeamWidth, XmlPlannerCommandShortOption.BeamWidth, argument))
                {
                    // The sub-option text exactly as typed is passed on, so error messages quote
                    // what the user wrote.
                    String argumentOption = argumentManager.ExtractArgument();

                    // Each sub-option is allowed once per algorithm. A repeat is reported, and its
                    // value is left in the stream, where it will be read next as an option.
                    if (beamWidthSpecified)
                    {
                        this._errors.Add(this._resources.GetAlgorithmOptionAlreadySpecified(argumentOption));
                    }
                    else
                    {
                        this.SetUpBeamWidth(argumentOption, argumentManager, algorithmName, algorithm);
                        beamWidthSpecified = true;
                    }
                }
                else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.HeuristicWeight, XmlPlannerCommandShortOption.HeuristicWeight, argument))
                {
                    String argumentOption = argumentManager.ExtractArgument();

                    if (heuristicWeightSpecified)
                    {
                        this._errors.Add(this._resources.GetAlgorithmOptionAlreadySpecified(argumentOption));
                    }
                    else
                    {
                        this.SetUpHeuristicWeight(argumentOption, argumentManager, algorithmName, algorithm);
                        heuristicWeightSpecified = true;
                    }
                }
                else
                {
                    done = true;
                }
            }

            // Only a created algorithm is added. Sub-option errors do not stop that, because they
            // are reported through _errors.
            if (algorithmSetUp)
            {
                this.AddAlgorithm(algorithm);
            }

            return algorithmSetUp;
        }

        /// <summary>
        /// Adds one predicate-to-type inequality. The catch assumes Add throws ArgumentException
        /// for a predicate that already exists. Repeating the same pair is accepted silently, and
        /// the same predicate with a different type is an error. The type comparison is ordinal and
        /// case-sensitive, so "Obj" and "obj" conflict.
        /// </summary>
        private void SetUpInequality(String predicate, String type)
        {
            try
            {
                this._planner.Inequalities.Add(predicate, type);
            }
            catch (ArgumentException)
            {
                if (!this._planner.Inequalities[predicate].Type.Equals(type))
                {
                    this._errors.Add(this._resources.GetInequalityAlreadySpecified(predicate));
                }
            }
        }

        /// <summary>
        /// Reads the predicate and then the type. The inner try keeps a missing type from being
        /// reported as a missing predicate.
        /// </summary>
        private void SetUpInequality(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument1 = argumentManager.ExtractArgument();

                try
                {
                    String argument2 = argumentManager.ExtractArgument();
                    this.SetUpInequality(argument1, argument2);
                }
                catch (InvalidOperationException)
                {
                    this._errors.Add(this._resources.GetNoTypeSpecified(option));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoPredicateSpecified(option));
            }
        }

        /// <summary>
        /// Accepts integers at or above the configured minimum and only then enables the plan
        /// length limit. Values below it, non-numbers and overflow all give the same "invalid
        /// length" error. A missing value gives "no length".
        /// </summary>
        private void SetUpMaxPlanLength(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                Int32 maxPlanLength = Int32.Parse(argumentManager.ExtractArgument(), Resources.English);

                if (maxPlanLength >= XmlPlannerCommandMinimumValue.MaxPlanLength)
                {
                    this._planner.MaxPlanLength = maxPlanLength;
                    this._planner.MaxPlanLengthEnabled = true;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidLengthSpecified(option));
                }
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidLengthSpecified(option));
            }
            catch (OverflowException)
            {
                this._errors.Add(this._resources.GetInvalidLengthSpecified(option));
            }
            catch (FormatException)
            {
                this._errors.Add(this._resources.GetInvalidLengthSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoLengthSpecified(option));
            }
            
        }

        /// <summary>
        /// Time limit in milliseconds, parsed as Int64. It uses the same minimum check and error
        /// mapping as SetUpMaxPlanLength, and the limit is enabled only on success.
        /// </summary>
        private void SetUpMaxTime(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                Int64 maxTime = Int64.Parse(argumentManager.ExtractArgument(), Resources.English);

                if (maxTime >= XmlPlannerCommandMinimumValue.MaxTime)
                {
                    this._planner.MaxTime = maxTime;
                    this._planner.MaxTimeEnabled = true;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidMillisecondsSpecified(option));
                }
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidMillisecondsSpecified(option));
            }
            catch (OverflowException)
            {
                this._errors.Add(this._resources.GetInvalidMillisecondsSpecified(option));
            }
            catch (FormatException)
            {
                this._errors.Add(this._resources.GetInvalidMillisecondsSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoMillisecondsSpecified(option));
            }
        }

        /// <summary>
        /// Any following text, including an empty string, becomes the root type. Only a missing
        /// value is reported.
        /// </summary>
        private void SetUpRootType(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                this._planner.RootType = argumentManager.ExtractArgument();
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoTypeSpecified(option));
            }
        }

        /// <summary>
        /// The first occurrence wins. A repeat adds this error, and CheckOptionUnicity in SetUp
        /// adds its own "already specified" error as well.
        /// </summary>
        private void SetUpRootInequality(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            if (!this._rootInequalitySet)
            {
                try
                {
                    this._rootInequality = argumentManager.ExtractArgument();
                    this._rootInequalitySet = true;
                }
                catch (InvalidOperationException)
                {
                    this._errors.Add(this._resources.GetNoTypeSpecified(option));
                }
            }
            else
            {
                this._errors.Add(this._resources.GetRootInequalityAlreadySpecified(option));
            }
        }

        /// <summary>
        /// Runs after all options have been parsed, so RootType and the no-root flags hold their
        /// final values whatever their order. The root inequality goes through the same duplicate
        /// rule as user inequalities, so a user inequality on the same predicate with another type
        /// is reported here. Inequalities are enabled only when at least one exists.
        /// </summary>
        private void SetUpInequalities()
        {
            if (!this._noRootInequality && this._planner.RootTypeEnabled)
            {
                this.SetUpInequality(this._rootInequality, this._planner.RootType);
            }

            this._planner.InequalitiesEnabled = this._planner.Inequalities.Count > 0;
        }

        /// <summary>
        /// Switches the culture used by Resources. Error strings already in _errors were built
        /// before the switch and keep their earlier language. Unknown culture names raise
        /// ArgumentException-derived or NotSupportedException errors, both reported as an invalid
        /// language.
        /// </summary>
        private void SetUpLanguage(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(argumentManager.ExtractArgument());
                Resources.SetCulture(culture);
            }
            catch (NotSupportedException)
            {
                this._errors.Add(this._resources.GetInvalidLanguageSpecified(option));
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidLanguageSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoLanguageSpecified(option));
            }
        }

        /// <summary>
        /// Two keywords, compared ignoring case, take the output encoding from the problem or
        /// domain file. Any other text is looked up with Encoding.GetEncoding, which throws
        /// ArgumentException for unknown names, and a found encoding is stored with the
        /// Configuration source.
        /// </summary>
        private void SetUpEncoding(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String encoding = argumentManager.ExtractArgument();

                if (encoding.Equals(XmlPlannerCommandEncoding.Problem, StringComparison.InvariantCultureIgnoreCase))
                {
                    this._planner.OutputEncodingSource = XmlPlannerOutputEncodingSource.Problem;
                }
                else if (encoding.Equals(XmlPlannerCommandEncoding.Domain, StringComparison.InvariantCultureIgnoreCase))
                {
                    this._planner.OutputEncodingSource = XmlPlannerOutputEncodingSource.Domain;
                }
                else
                {
                    this._planner.OutputEncoding = Encoding.GetEncoding(encoding);
                    this._planner.OutputEncodingSource = XmlPlannerOutputEncodingSource.Configuration;
                }
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidEncodingSpecified(option));
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoEncodingSpecified(option));
            }
        }

        /// <summary>
        /// Records the input schema target. The export only happens in ExportFiles, so the file is
        /// not touched while parsing.
        /// </summary>
        private void SetUpExportInputSchema(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._inputSchemaExportPath = argument;
                    this._exportInputSchema = true;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Records the output schema target under the same rules as SetUpExportInputSchema.
        /// </summary>
        private void SetUpExportOutputSchema(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._outputSchemaExportPath = argument;
                    this._exportOutputSchema = true;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Records the license target under the same rules as SetUpExportInputSchema.
        /// </summary>
        private void SetUpExportLicense(String option, XmlPlannerCommandArgumentManager argumentManager)
        {
            try
            {
                String argument = argumentManager.ExtractArgument();
                if (argument.Length > 0)
                {
                    this._licenseExportPath = argument;
                    this._exportLicense = true;
                }
                else
                {
                    this._errors.Add(this._resources.GetInvalidPath(argument));
                }
            }
            catch (InvalidOperationException)
            {
                this._errors.Add(this._resources.GetNoFileSpecified(option));
            }
        }

        /// <summary>
        /// Main parsing loop. Each pass takes one option word, and the first matching branch hands
        /// the argument manager to a handler, which consumes that option's values. Unknown words
        /// are recorded as errors and parsing continues. Only a failed algorithm option ends the
        /// loop early. Options meant to repeat (algorithm, inequality) and the plain flags skip
        /// CheckOptionUnicity.
        /// </summary>
        private void SetUp()
        {
            if (this._arguments.Length > 0)
            {
                XmlPlannerCommandArgumentManager argumentManager = new XmlPlannerCommandArgumentManager(this._arguments);
                IDictionary<String, String> specifiedOptions = new Dictionary<String, String>();

                String option;
                Boolean stop = false;
                // Reset here, so the first algorithm option of this parse replaces the defaults.
                this._isFirstAlgorithm = true;

                while (!stop && argumentManager.HasArguments)
                {
                    option = argumentManager.ExtractArgument();

                    if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Domain, XmlPlannerCommandShortOption.Domain, option))
                    {
                        this.SetUpDomain(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.Domain);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Problem, XmlPlannerCommandShortOption.Problem, option))
                    {
                        this.SetUpProblem(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.Problem);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Out, XmlPlannerCommandShortOption.Out, option))
                    {
                        this.SetUpOutput(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.Out);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Algorithm, XmlPlannerCommandShortOption.Algorithm, option))
                    {
                        stop = !this.SetUpAlgorithm(option, argumentManager);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Inequality, XmlPlannerCommandShortOption.Inequality, option))
                    {
                        this.SetUpInequality(option, argumentManager);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.MaxPlanLength, option))
                    {
                        this.SetUpMaxPlanLength(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.MaxPlanLength);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.MaxTime, option))
                    {
                        this.SetUpMaxTime(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.MaxTime);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.RootType, option))
                    {
                        this.SetUpRootType(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.RootType);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.RootInequality, option))
                    {
                        this.SetUpRootInequality(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.RootInequality);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Language, XmlPlannerCommandShortOption.Language, option))
                    {
                        this.SetUpLanguage(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.Language);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Encoding, XmlPlannerCommandShortOption.Encoding, option))
                    {
                        this.SetUpEncoding(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.Encoding);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.ExportInputSchema, option))
                    {
                        this.SetUpExportInputSchema(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.ExportInputSchema);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.ExportOutputSchema, option))
                    {
                        this.SetUpExportOutputSchema(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.ExportOutputSchema);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.ExportLicense, option))
                    {
                        this.SetUpExportLicense(option, argumentManager);
                        this.CheckOptionUnicity(specifiedOptions, XmlPlannerCommandOption.ExportLicense);
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Overwrite, option))
                    {
                        // Sets both the local flag used by OpenWrite and the planner's own output
                        // overwrite setting.
                        this._overwrite = true;
                        this._planner.OverwriteOutput = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Help, XmlPlannerCommandShortOption.Help, option))
                    {
                        this._showHelp = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.NoRoot, option))
                    {
                        this._planner.RootTypeEnabled = false;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.NoRootInequality, option))
                    {
                        this._noRootInequality = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.NoLogo, option))
                    {
                        this._noLogo = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.NoWarn, option))
                    {
                        this._noWarn = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.WarnAsError, option))
                    {
                        this._warnAsError = true;
                    }
                    else if (XmlPlannerCommand.IsOption(XmlPlannerCommandOption.Verbose, XmlPlannerCommandShortOption.Verbose, option))
                    {
                        this._verbose = true;
                    }
                    else
                    {
                        this._errors.Add(this._resources.GetInvalidOption(option));
                    }
                }
            }

            // Set even when there were no arguments, so the defaults from the constructor are used
            // as they are.
            this._setUp = true;
        }

        /// <summary>
        /// Prints text word-wrapped to lineWidth, splitting on single spaces. The first line gets
        /// no indent, because the caller has already written the option column or indent on that
        /// line. Later lines start with lineTab. Example with width 10 and "aaa bbb cccc": "aaa
        /// bbb" (length 7) fits, 7+4 &gt; 10 flushes it, and "cccc" is printed after lineTab. An
        /// empty text prints nothing.
        /// </summary>
        private static void WriteLines(String lineTab, String text, Int32 lineWidth)
        {
            String[] words = text.Split(new Char[] { ' ' });
            if (words.Length > 0)
            {
                StringBuilder lineBuilder = new StringBuilder();
                Boolean isFirstLine = true;

                foreach (String word in words)
                {
                    if (lineBuilder.Length + word.Length > lineWidth)
                    {
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                        }
                        else
                        {
                            Console.Write(lineTab);
                        }

                        Console.WriteLine(lineBuilder.ToString());
                        lineBuilder.Length = 0;
                        lineBuilder.Append(word);
                    }
                    else
                    {
                        if (lineBuilder.Length > 0)
                        {
                            lineBuilder.Append(' ');
                        }

                        lineBuilder.Append(word);
                    }
                }

                if (lineBuilder.Length > 0)
                {
                    if (!isFirstLine)
                    {
                        Console.Write(lineTab);
                    }

                    Console.WriteLine(lineBuilder.ToString());
                }
            }
        }

        private void ShowLogo()
        {
            System.Reflection.Assembly thisAssenbly = System.Reflection.Assembly.GetExecutingAssembly();

            Object[] customAttributes = thisAssenbly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
            System.Reflection.AssemblyCopyrightAttribute copyrightAttribute = customAttributes[0] as System.Reflection.AssemblyCopyrightAttribute;

            customAttributes = thisAssenbly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            System.Reflection.AssemblyCompanyAttribute companyAttribute = customAttributes[0] as System.Reflection.AssemblyCompanyAttribute;

            Console.WriteLine(this._resources.Title);
            Version thisVersion = thisAssenbly.GetName().Version;
            Console.Write(this._resources.Version);
            if (thisVersion.Revision != 0)
            {
                Console.WriteLine(" {0}.{1}.{2}.{3}", thisVersion.Major, thisVersion.Minor, thisVersion.Build, thisVersion.Revision);
            }
            else if (thisVersion.Build != 0)
            {
                Console.WriteLine(" {0}.{1}.{2}", thisVersion.Major, thisVersion.Minor, thisVersion.Build);
            }
            else
            {
                Console.WriteLine(" {0}.{1}", thisVersion.Major, thisVersion.Minor);
            }

            Console.WriteLine("{0} {1}", copyrightAttribute.Copyright, companyAttribute.Company);
            Console.WriteLine();

            String licenseNoticeMessage = String.Format(CultureInfo.InvariantCulture, this._resources.LicenseNotice, XmlPlannerCommandOption.ExportLicense);
            // Width excludes the newline length, so a full line does not reach the window edge.
            WriteLines(String.Empty, licenseNoticeMessage, Console.WindowWidth - Environment.NewLine.Length);
            Console.WriteLine();
        }

        /// <summary>
        /// Writes the option padded to the first column and wraps its help into the second. helpTab
        /// is spaces as wide as the first column, so continuation lines stay aligned. writeNewLine
        /// is false when a sub-list such as the algorithm names follows directly.
        /// </summary>
        private static void ShowOptionHelp(String option, Int32 optionLength, String helpTab, String help, Int32 lineWidth, Boolean writeNewLine)
        {
            Console.Write(option.PadRight(optionLength));
            WriteLines(helpTab, help, lineWidth);
            if (writeNewLine)
            {
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Variant that always ends with a blank line.
        /// </summary>
        private static void ShowOptionHelp(String option, Int32 optionLength, String helpTab, String help, Int32 lineWidth)
        {
            XmlPlannerCommand.ShowOptionHelp(option, optionLength, helpTab, help, lineWidth, true);
        }

        /// <summary>
        /// Appends the localized short-form note to the help text before wrapping.
        /// </summary>
        private void ShowOptionHelp(String option, Int32 optionLength, String helpTab, String help, Int32 lineWidth, String shortFormat, Boolean writeNewLine)
        {
            Console.Write(option.PadRight(optionLength));

            String helpWithShortFormat = help + ' ' + this._resources.GetShortFormat(shortFormat);
            WriteLines(helpTab, helpWithShortFormat, lineWidth);
            if (writeNewLine)
            {
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Appends both the short-form note and the default value before wrapping.
        /// </summary>
        private void ShowOptionHelp(String option, Int32 optionLength, String helpTab, String help, Int32 lineWidth, String shortFormat, String defaultValue, Boolean writeNewLine)
        {
            Console.Write(option.PadRight(optionLength));

            String helpWithShortFormatAndDefaultValue = help + ' ' + this._resources.GetShortFormat(shortFormat) + ' ' + this._resources.GetDefaultValue(defaultValue);
            WriteLines(helpTab, helpWithShortFormatAndDefaultValue, lineWidth);
            if (writeNewLine)
            {
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Appends only the default value and always ends with a blank line.
        /// </summary>
        private void ShowOptionHelpDefault(String option, Int32 optionLength, String helpTab, String help, Int32 lineWidth, String defaultValue)
        {
            Console.Write(option.PadRight(optionLength));

            String helpWithDefaultValue = help + ' ' + this._resources.GetDefaultValue(defaultValue);
            WriteLines(helpTab, helpWithDefaultValue, lineWidth);
            Console.WriteLine();
        }

        /// <summary>
        /// Longest string length, or 0 for an empty array. It sets the first help column width.
        /// </summary>
        private static Int32 GetMaxLength(String[] texts)
        {
            Int32 maxLength = 0;

            foreach (String text in texts)
            {
                maxLength = Math.Max(maxLength, text.Length);
            }

            return maxLength;
        }

        /// <summary>
        /// Lists the selectable algorithms under the algorithm option. Each entry starts at
        /// helpTab, and its continuation lines are indented two more spaces. The first two entries
        /// use the "default first" and "default second" texts, matching the default sequence set in
        /// the constructor. The closing usage note wraps back to helpTab.
        /// </summary>
        private void ShowAlgorithmEnumHelp(String helpTab, Int32 lineWidth)
        {
            String tabIncrement = "  ";
            String algorithmTab = helpTab + tabIncrement;

            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetDefaultFirstAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.EnforcedHillClimbing, this._resources.EnforcedHillClimbingName, XmlPlannerCommandShortAlgorithm.EnforcedHillClimbing), lineWidth);
            
            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetDefaultSecondAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.AStar, this._resources.AStarName), lineWidth);

            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.WeightedAStar, this._resources.WeightedAStarName, XmlPlannerCommandShortAlgorithm.WeightedAStar), lineWidth);

            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.Dijkstra, this._resources.DijkstraName), lineWidth);

            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.BeamSearch, this._resources.BeamSearchName, XmlPlannerCommandShortAlgorithm.BeamSearch), lineWidth);

            Console.Write(helpTab);
            WriteLines(algorithmTab, this._resources.GetAlgorithmEnumHelp(XmlPlannerCommandAlgorithm.HillClimbing, this._resources.HillClimbingName, XmlPlannerCommandShortAlgorithm.HillClimbing), lineWidth);

            Console.Write(helpTab);
            XmlPlannerCommand.WriteLines(helpTab, this._resources.AlgorithmUseHelp, lineWidth);
            Console.WriteLine();
        }

        /// <summary>
        /// Notes under a sub-option which algorithm accepts it.
        /// </summary>
        private void ShowAlgorithmOptionHelp(String helpTab, Int32 lineWidth, String algorithmName)
        {
            Console.Write(helpTab);
            WriteLines(helpTab, this._resources.GetAlgorithmOptionHelp(algorithmName), lineWidth);
            Console.WriteLine();
        }

        /// <summary>
        /// Upper-cases the first character with invariant rules. The argument must be non-empty,
        /// because str[0] throws on an empty string.
        /// </summary>
        private static String Capitalize(String str)
        {
            return Char.ToUpper(str[0], CultureInfo.InvariantCulture) + str.Substring(1);
        }

        /// <summary>
        /// Lists the encoding choices: the problem keyword (marked as default), the domain keyword,
        /// and any encoding name known to the framework.
        /// </summary>
        private void ShowEncodingEnumHelp(String helpTab, Int32 lineWidth)
        {
            String tabIncrement = "  ";
            String encodingTab = helpTab + tabIncrement;

            Console.Write(helpTab);
            WriteLines(encodingTab, this._resources.GetDefaultEncodingEnumHelp(XmlPlannerCommand.Capitalize(XmlPlannerCommandEncoding.Problem), this._resources.ProblemEncodingEnumHelp), lineWidth);

            Console.Write(helpTab);
            WriteLines(encodingTab, Resources.GetEncodingEnumHelp(XmlPlannerCommand.Capitalize(XmlPlannerCommandEncoding.Domain), this._resources.DomainEncodingEnumHelp), lineWidth);

            Console.Write(helpTab);
            WriteLines(encodingTab, Resources.GetEncodingEnumHelp(this._resources.XmlEncodingName, this._resources.CustomEncodingEnumHelp), lineWidth);
            Console.WriteLine();
        }

        /// <summary>
        /// Builds each option with its placeholders and sizes the columns from the longest entry.
        /// Example: if the longest is 30 characters, the first column is 32, and an 80-wide window
        /// with a two-character newline leaves 46 for the help. Options are printed in a fixed
        /// order, with sub-lists for algorithms and encodings and notes under the algorithm
        /// sub-options.
        /// </summary>
        private void ShowOptionsHelp()
        {
            String domainOption = Resources.GetOption(XmlPlannerCommandOption.Domain, new String[] { this._resources.File });
            String problemOption = Resources.GetOption(XmlPlannerCommandOption.Problem, new String[] { this._resources.File });
            String outOption = Resources.GetOption(XmlPlannerCommandOption.Out, new String[] { this._resources.File });
            String maxPlanLengthOption = Resources.GetOption(XmlPlannerCommandOption.MaxPlanLength, new String[] { this._resources.Length });
            String maxTimeOption = Resources.GetOption(XmlPlannerCommandOption.MaxTime, new String[] { this._resources.MillisecondsType });
            String algorithmOption = Resources.GetOption(XmlPlannerCommandOption.Algorithm, new String[] { this._resources.Algorithm });
            String beamWidthOption = Resources.GetOption(XmlPlannerCommandOption.BeamWidth, new String[] { this._resources.Width });
            String heuristicWeightOption = Resources.GetOption(XmlPlannerCommandOption.HeuristicWeight, new String[] { this._resources.Weight });
            String rootTypeOption = Resources.GetOption(XmlPlannerCommandOption.RootType, new String[] { this._resources.Type });
            String rootInequalityOption = Resources.GetOption(XmlPlannerCommandOption.RootInequality, new String[] { this._resources.Predicate });
            String inequalityOption = Resources.GetOption(XmlPlannerCommandOption.Inequality, new String[] { this._resources.Predicate, this._resources.Type });
            String encodingOption = Resources.GetOption(XmlPlannerCommandOption.Encoding, new String[] { this._resources.Encoding });
            String exportInputSchemaOption = Resources.GetOption(XmlPlannerCommandOption.ExportInputSchema, new String[] { this._resources.File });
            String exportOutputSchemaOption = Resources.GetOption(XmlPlannerCommandOption.ExportOutputSchema, new String[] { this._resources.File });
            String exportLicenseOption = Resources.GetOption(XmlPlannerCommandOption.ExportLicense, new String[] { this._resources.File });
            String languageOption = Resources.GetOption(XmlPlannerCommandOption.Language, new String[] { this._resources.Language });
            
            String[] options = 
            {
                domainOption,
                problemOption,
                outOption,
                maxPlanLengthOption,
                maxTimeOption,
                algorithmOption,
                beamWidthOption,
                heuristicWeightOption,
                rootTypeOption,
                rootInequalityOption,
                inequalityOption,
                encodingOption,
                exportInputSchemaOption,
                exportOutputSchemaOption,
                exportLicenseOption,

                XmlPlannerCommandOption.Overwrite,
                XmlPlannerCommandOption.NoRoot,
                XmlPlannerCommandOption.NoRootInequality,

                XmlPlannerCommandOption.NoWarn,
                XmlPlannerCommandOption.NoLogo,
                XmlPlannerCommandOption.Verbose,
                XmlPlannerCommandOption.Help
            };

            Int32 firstColumnWidth = XmlPlannerCommand.GetMaxLength(options) + 2;
            Int32 secondColumnWidth = Console.WindowWidth - firstColumnWidth - Environment.NewLine.Length;
            String helpTab = String.Empty.PadLeft(firstColumnWidth);

            this.ShowOptionHelp(domainOption, firstColumnWidth, helpTab, this._resources.DomainHelp, secondColumnWidth, XmlPlannerCommandShortOption.Domain, XmlPlannerCommandDefaultValue.Domain, true);
            this.ShowOptionHelp(problemOption, firstColumnWidth, helpTab, this._resources.ProblemHelp, secondColumnWidth, XmlPlannerCommandShortOption.Problem, XmlPlannerCommandDefaultValue.Problem, true);
            this.ShowOptionHelp(outOption, firstColumnWidth, helpTab, this._resources.OutHelp, secondColumnWidth, XmlPlannerCommandShortOption.Out, XmlPlannerCommandDefaultValue.Out, true);

            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.Overwrite, firstColumnWidth, helpTab, this._resources.OverwriteHelp, secondColumnWidth);
            XmlPlannerCommand.ShowOptionHelp(maxPlanLengthOption, firstColumnWidth, helpTab, this._resources.MaxPlanLengthHelp, secondColumnWidth);
            XmlPlannerCommand.ShowOptionHelp(maxTimeOption, firstColumnWidth, helpTab, this._resources.MaxTimeHelp, secondColumnWidth);

            this.ShowOptionHelp(algorithmOption, firstColumnWidth, helpTab, this._resources.AlgorithmHelp, secondColumnWidth, XmlPlannerCommandShortOption.Algorithm, false);
            this.ShowAlgorithmEnumHelp(helpTab, secondColumnWidth);

            // The default is formatted with the English culture, matching how SetUpBeamWidth
            // parses the value.
            this.ShowOptionHelp(beamWidthOption, firstColumnWidth, helpTab, this._resources.BeamWidthHelp, secondColumnWidth, XmlPlannerCommandShortOption.BeamWidth, XmlPlannerCommandDefaultValue.BeamWidth.ToString(Resources.English), false);
            this.ShowAlgorithmOptionHelp(helpTab, secondColumnWidth, this._resources.BeamSearchName);

            // English formatting keeps the shown default weight in the same form
            // SetUpHeuristicWeight accepts.
            this.ShowOptionHelp(heuristicWeightOption, firstColumnWidth, helpTab, this._resources.HeuristicWeightHelp, secondColumnWidth, XmlPlannerCommandShortOption.HeuristicWeight, XmlPlannerCommandDefaultValue.HeuristicWeight.ToString(Resources.English), false);
            this.ShowAlgorithmOptionHelp(helpTab, secondColumnWidth, this._resources.WeightedAStarName);

            this.ShowOptionHelpDefault(rootTypeOption, firstColumnWidth, helpTab, this._resources.RootTypeHelp, secondColumnWidth, XmlPlannerCommandDefaultValue.RootType);
            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.NoRoot, firstColumnWidth, helpTab, this._resources.NoRootHelp, secondColumnWidth);

            this.ShowOptionHelpDefault(rootInequalityOption, firstColumnWidth, helpTab, this._resources.RootInequalityHelp, secondColumnWidth, XmlPlannerCommandDefaultValue.RootInequality);
            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.NoRootInequality, firstColumnWidth, helpTab, this._resources.NoRootInequalityHelp, secondColumnWidth);

            this.ShowOptionHelp(inequalityOption, firstColumnWidth, helpTab, this._resources.InequalityHelp, secondColumnWidth, XmlPlannerCommandShortOption.Inequality, true);

            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.NoWarn, firstColumnWidth, helpTab, this._resources.NoWarnHelp, secondColumnWidth);
            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.WarnAsError, firstColumnWidth, helpTab, this._resources.WarnAsErrorHelp, secondColumnWidth);

            XmlPlannerCommand.ShowOptionHelp(encodingOption, firstColumnWidth, helpTab, this._resources.GetEncodingHelp(XmlPlannerCommandShortOption.Encoding), secondColumnWidth, false);
            this.ShowEncodingEnumHelp(helpTab, secondColumnWidth);

            XmlPlannerCommand.ShowOptionHelp(exportInputSchemaOption, firstColumnWidth, helpTab, this._resources.ExportInputSchemaHelp, secondColumnWidth);
            XmlPlannerCommand.ShowOptionHelp(exportOutputSchemaOption, firstColumnWidth, helpTab, this._resources.ExportOutputSchemaHelp, secondColumnWidth);
            XmlPlannerCommand.ShowOptionHelp(exportLicenseOption, firstColumnWidth, helpTab, this._resources.ExportLicenseHelp, secondColumnWidth);

            this.ShowOptionHelp(languageOption, firstColumnWidth, helpTab, this._resources.LanguageHelp, secondColumnWidth, XmlPlannerCommandShortOption.Language, true);
            XmlPlannerCommand.ShowOptionHelp(XmlPlannerCommandOption.NoLogo, firstColumnWidth, helpTab, this._resources.NoLogoHelp, secondColumnWidth);
            
            this.ShowOptionHelp(XmlPlannerCommandOption.Verbose, firstColumnWidth, helpTab, this._resources.VerboseHelp, secondColumnWidth, XmlPlannerCommandShortOption.Verbose, true);
            this.ShowOptionHelp(XmlPlannerCommandOption.Help, firstColumnWidth, helpTab, this._resources.HelpHelp, secondColumnWidth, XmlPlannerCommandShortOption.Help, true);
        }

        /// <summary>
        /// Lists each exit code right-aligned in two columns with its localized meaning.
        /// </summary>
        private void ShowExitCodeHelp()
        {
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.AllOk, this._resources.AllOkExitCodeHelp);
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.PlanNotFound, this._resources.PlanNotFoundExitCodeHelp);
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.InvalidArguments, this._resources.InvalidArgumentsExitCodeHelp);
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.TranslationError, this._resources.TranslationErrorExitCodeHelp);
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.ExportError, this._resources.ExportErrorExitCodeHelp);
            Console.WriteLine("{0,2}: {1}", XmlPlannerCommandExitCode.InternalError, this._resources.InternalErrorExitCodeHelp);
            Console.WriteLine();
        }

        /// <summary>
        /// Prints the usage line, the option table, the exit codes and three examples. The examples
        /// are built from the same option, algorithm and encoding constants as the parser, so they
        /// change when those constants change.
        /// </summary>
        private void ShowUsage()
        {
            Console.WriteLine("{0}: {1} [{2}]", this._resources.Usage, XmlPlannerCommand.ExecutableName, this._resources.Options);
            Console.WriteLine();

            Console.WriteLine("{0}:", this._resources.AvailableOptions);
            Console.WriteLine();
            this.ShowOptionsHelp();

            Console.WriteLine("{0}:", this._resources.ExitCodes);
            Console.WriteLine();
            this.ShowExitCodeHelp();

            Console.WriteLine("{0}:", this._resources.Examples);
            Console.WriteLine();
            Console.WriteLine("{0} {1} {2}.xml {3} {4}.xml {5} {6}", XmlPlannerCommand.ExecutableName, XmlPlannerCommandShortOption.Problem, this._resources.DomainAndProblemExample, XmlPlannerCommandShortOption.Domain, this._resources.DomainAndProblemExample, XmlPlannerCommandShortOption.Encoding, XmlPlannerCommandEncoding.Domain);
            Console.WriteLine("{0} {1} {2} {3} 10 {4} {5} {6} {7} {8} {9}", XmlPlannerCommand.ExecutableName, XmlPlannerCommandShortOption.Algorithm, XmlPlannerCommandAlgorithm.BeamSearch, XmlPlannerCommandShortOption.BeamWidth, XmlPlannerCommandShortOption.Algorithm, XmlPlannerCommandAlgorithm.HillClimbing, XmlPlannerCommandShortOption.Encoding, Encoding.UTF8.WebName, XmlPlannerCommandShortOption.Language, Resources.English.ToString());
            // The weight is formatted with the English culture, so the example shows a decimal
            // point that SetUpHeuristicWeight accepts.
            Console.WriteLine("{0} {1} {2}.xml {3} {4}.xml {5} {6}.xml {7} {8} {9} " + 2.5.ToString(Resources.English), XmlPlannerCommand.ExecutableName, XmlPlannerCommandShortOption.Domain, this._resources.DomainExample, XmlPlannerCommandShortOption.Problem, this._resources.ProblemExample, XmlPlannerCommandShortOption.Out, this._resources.OutExample, XmlPlannerCommandShortOption.Algorithm, XmlPlannerCommandShortAlgorithm.WeightedAStar, XmlPlannerCommandShortOption.HeuristicWeight);
        }

        /// <summary>
        /// Prints every collected error to standard error and a help tip to standard output, sets
        /// the given exit code and clears the list. Later calls then report only new errors.
        /// Execute passes InvalidArguments for parsing errors, and ExportFiles passes ExportError.
        /// It returns false, and leaves the exit code unchanged, when the list is empty.
        /// </summary>
        private Boolean ShowErrors(Int32 exitCode)
        {
            Boolean errorsShown = this._errors.Count > 0;
            if (errorsShown)
            {
                foreach (String error in this._errors)
                {
                    Console.Error.WriteLine(this._resources.GetErrorMessage(error));
                }

                Console.WriteLine();
                Console.WriteLine(this._resources.GetShowHelpTip(ExecutableName, XmlPlannerCommandShortOption.Help));
                Console.Error.WriteLine();

                Environment.ExitCode = exitCode;

                this._errors.Clear();
            }

            return errorsShown;
        }

        /// <summary>
        /// Detects a file's encoding once per display round. On a cache miss it opens the file,
        /// reads its first XML node and takes the reader's encoding. A file that is not well-formed
        /// leaves null. Null is cached too, so the file is not reopened, and GetLine then falls
        /// back to the StreamReader default.
        /// </summary>
        private Encoding GetEncoding(String filePath)
        {
            Encoding encoding = null;

            try
            {
                encoding = this._encodingCache[filePath];
            }
            catch (KeyNotFoundException)
            {
                Stream stream = File.OpenRead(filePath);
                XmlTextReader reader = new XmlTextReader(stream);
                // No resolver, so reading the first node does not fetch any external resource.
                reader.XmlResolver = null;

                try
                {
                    // One Read covers the XML declaration, from which the reader takes the
                    // declared or detected encoding.
                    reader.Read();
                    encoding = reader.Encoding;
                }
                catch (XmlException)
                {
                }

                stream.Close();
                this._encodingCache.Add(filePath, encoding);
            }

            return encoding;
        }

        /// <summary>
        /// Returns a 1-based line from the file, read with the detected encoding so characters and
        /// columns match the parser's view. It returns null when the file has fewer lines than
        /// lineNumber.
        /// </summary>
        private String GetLine(String filePath, Int32 lineNumber)
        {
            Encoding encoding = this.GetEncoding(filePath);

            StreamReader reader = null;
            if (encoding != null)
            {
                reader = new StreamReader(filePath, encoding);
            }
            else
            {
                reader = new StreamReader(filePath);
            }

            for (Int32 lineIndex = 1; lineIndex < lineNumber; lineIndex++)
            {
                reader.ReadLine();
            }

            String line = reader.ReadLine();
            reader.Close();

            return line;
        }

        /// <summary>
        /// Builds the caret line for a 1-based column. Each character before the column becomes a
        /// space, except tabs, which are copied so the caret lines up under tab-expanded text.
        /// Columns past the end of the line are padded with spaces. Example: line "\tab" at column
        /// 3 gives "\t ^", under 'b'. A column of 1 or less gives only the caret.
        /// </summary>
        private static String GetLinePositionMark(String line, Int32 linePosition)
        {
            StringBuilder positionMarkBuilder = new StringBuilder(line.Length);

            for (Int32 characterIndex = 1; characterIndex < linePosition; characterIndex++)
            {
                Char character = (characterIndex <= line.Length) ? line[characterIndex - 1] : ' ';

                switch (character)
                {
                    case '\t':
                        positionMarkBuilder.Append(character);
                        break;

                    default:
                        positionMarkBuilder.Append(' ');
                        break;
                }
            }

            positionMarkBuilder.Append(XmlPlannerCommand.PositionMark);

            return positionMarkBuilder.ToString();
        }

        /// <summary>
        /// Writes the message text and, for messages with a file location, the file, line and
        /// column, then the source line and a caret under the column. Both are indented by
        /// MessageTab.
        /// </summary>
        private void ShowMessage(TextWriter output, XmlPlannerMessage message, String text)
        {
            output.WriteLine(text);
            if (message.HasFileInfo)
            {
                String filePath = message.FilePath;
                Int32 lineNumber = message.LineNumber;
                Int32 linePosition = message.LinePosition;
                output.WriteLine(this._resources.GetFileInfo(filePath, lineNumber, linePosition));

                String line = this.GetLine(filePath, lineNumber);
                Int32 lineLength = line.Length;
                // Space left for the quoted line after the indent. A width of zero or less skips
                // trimming.
                Int32 consoleWindowWidth = Console.WindowWidth - MessageTab.Length;
                Int32 consoleRelativeLinePosition = 0;

                if (consoleWindowWidth > 0 && lineLength > consoleWindowWidth)
                {
                    // Shows a window of consoleWindowWidth characters that puts the caret near the
                    // middle, clamped to the line's bounds. Example with width 80 and a
                    // 200-character line: column 150 starts at min(max(109, 0), 120) = 109, so the
                    // caret is at 41. Column 10 starts at 0. Column 195 starts at 120, so the
                    // caret is at 75.
                    Int32 lengthToTake = Math.Min(Math.Max(linePosition - 1 - consoleWindowWidth / 2, 0), lineLength - consoleWindowWidth);
                    consoleRelativeLinePosition = lengthToTake;
                    line = line.Substring(consoleRelativeLinePosition, consoleWindowWidth);
                }

                // The column is shifted by the window start so the caret stays under the same
                // character.
                String positionMark = GetLinePositionMark(line, linePosition - consoleRelativeLinePosition);

                output.Write(MessageTab);
                // Trailing whitespace is trimmed only for display. The caret was computed on the
                // untrimmed text.
                output.WriteLine(line.TrimEnd());
                output.Write(MessageTab);
                output.WriteLine(positionMark);
            }
        }

        /// <summary>
        /// Warnings go to standard output.
        /// </summary>
        private void ShowWarning(XmlPlannerMessage message)
        {
            this.ShowMessage(Console.Out, message, this._resources.GetWarningMessage(message.Text));
        }

        /// <summary>
        /// Errors go to standard error.
        /// </summary>
        private void ShowError(XmlPlannerMessage message)
        {
            this.ShowMessage(Console.Error, message, this._resources.GetErrorMessage(message.Text));
        }

        /// <summary>
        /// Sorts the captured messages with the collection's own ordering and prints them. Warnings
        /// are shown as errors when _warnAsError is set, otherwise shown unless _noWarn is set.
        /// Parser errors print one line without a source excerpt. It returns whether anything was
        /// printed, which decides whether Planner_StateChanged tries again on a later change.
        /// </summary>
        private Boolean ShowPlannerMessages()
        {
            Boolean messagesShown = false;

            this._plannerMessages.Sort();
            // Fresh cache for this display round.
            this._encodingCache = new Dictionary<String, Encoding>();

            foreach (XmlPlannerMessage message in this._plannerMessages)
            {
                switch (message.Type)
                {
                    case XmlPlannerMessageType.Warning:
                        if (this._warnAsError)
                        {
                            this.ShowError(message);
                            messagesShown = true;
                        }
                        else if (!this._noWarn)
                        {
                            this.ShowWarning(message);
                            messagesShown = true;
                        }
                        break;

                    case XmlPlannerMessageType.Error:
                        this.ShowError(message);
                        messagesShown = true;
                        break;

                    case XmlPlannerMessageType.ParserError:
                        Console.Error.WriteLine(this._resources.GetParserErrorMessage(message.Text));
                        messagesShown = true;
                        break;

                    default:
                        break;
                }
            }

            if (messagesShown)
            {
                Console.WriteLine();
                // The exit code becomes TranslationError only when the collection reports errors
                // and something was printed. ExecutePlanner keeps this code when no plan is found.
                if (this._plannerMessages.TotalErrorCount > 0)
                {
                    Environment.ExitCode = XmlPlannerCommandExitCode.TranslationError;
                }
            }

            // Cancels whenever warnings exist under the warnings-as-errors option, including when
            // none of them was printed.
            if (this._warnAsError && this._plannerMessages.WarningCount > 0)
            {
                this._planner.Cancel();
            }

            return messagesShown;
        }

        /// <summary>
        /// Opens a file for writing, or returns null after recording an error. An existing file is
        /// deleted and recreated only under the overwrite option, otherwise it is left alone and a
        /// "file already exists" error is recorded. PathTooLongException and
        /// DirectoryNotFoundException derive from IOException, so their catches must come before
        /// the IOException catch to keep their more specific messages.
        /// </summary>
        internal TextWriter OpenWrite(String path)
        {
            TextWriter writer = null;
            Stream stream = null;

            try
            {
                if (File.Exists(path))
                {
                    if (this._overwrite)
                    {
                        File.Delete(path);
                        stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                    }
                    else
                    {
                        this._errors.Add(this._resources.GetFileAlreadyExists(path));
                    }
                }
                else
                {
                    stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                }

                if (stream != null)
                {
                    // StreamWriter on a stream writes UTF-8 without a byte order mark.
                    writer = new StreamWriter(stream);
                }
            }
            catch (UnauthorizedAccessException)
            {
                this._errors.Add(this._resources.GetInsufficientWritePermissions(path));
            }
            catch (ArgumentException)
            {
                this._errors.Add(this._resources.GetInvalidPath(path));
            }
            catch (PathTooLongException)
            {
                this._errors.Add(this._resources.GetInvalidPath(path));
            }
            catch (DirectoryNotFoundException)
            {
                this._errors.Add(this._resources.GetInvalidPath(path));
            }
            catch (IOException)
            {
                this._errors.Add(this._resources.GetFileCanNotBeWritten(path));
            }
            catch (System.Security.SecurityException)
            {
                this._errors.Add(this._resources.GetInsufficientWritePermissions(path));
            }
            catch (NotSupportedException)
            {
                this._errors.Add(this._resources.GetInvalidPath(path));
            }

            return writer;
        }

        /// <summary>
        /// Copies an embedded stream to a file line by line. Line breaks are written only between
        /// lines, so the result uses Environment.NewLine and gets no trailing newline. Example:
        /// "a\nb\n" becomes "a", a newline and "b". When OpenWrite fails, its error is already
        /// recorded and nothing is written.
        /// </summary>
        private void ExportFile(Stream schema, String path)
        {
            using TextWriter writer = this.OpenWrite(path);
            if (writer != null)
            {
                using TextReader reader = new StreamReader(schema);
                
                String line = reader.ReadLine();
                if (line != null)
                {
                    writer.Write(line);
                }
                
                line = reader.ReadLine();
                while (line != null)
                {
                    writer.WriteLine();
                    writer.Write(line);
                    line = reader.ReadLine();
                }
                
                writer.Close();
            }
        }

        /// <summary>
        /// Runs every requested export independently, so one failure does not stop the others. It
        /// then reports errors with the ExportError code, or prints the done message. A true result
        /// tells Execute that exports were requested, and planning is skipped in that case even if
        /// an export failed.
        /// </summary>
        private Boolean ExportFiles()
        {
            Boolean exported = this._exportInputSchema || this._exportOutputSchema || this._exportLicense;
            if (exported)
            {
                // Input schema.
                if (this._exportInputSchema)
                {
                    if (this._verbose)
                    {
                        Console.WriteLine(this._resources.ExportingInputSchema);
                    }
                    
                    this.ExportFile(XmlPlanner.GetInputSchema(), this._inputSchemaExportPath);
                }

                // Output schema.
                if (this._exportOutputSchema)
                {
                    if (this._verbose)
                    {
                        Console.WriteLine(this._resources.ExportingOutputSchema);
                    }
                    
                    this.ExportFile(XmlPlanner.GetOutputSchema(), this._outputSchemaExportPath);
                }

                // License.
                if (this._exportLicense)
                {
                    if (this._verbose)
                    {
                        Console.WriteLine(this._resources.ExportingLicense);
                    }

                    this.ExportFile(XmlPlanner.GetLicense(), this._licenseExportPath);
                }

                if (!this.ShowErrors(XmlPlannerCommandExitCode.ExportError))
                {
                    Console.WriteLine(this._resources.ExportDone);
                }
            }

            return exported;
        }

        /// <summary>
        /// Runs the search and reports whether a plan was found. A missing plan is signalled by
        /// XmlPlanNotFoundException. The TranslationError code set while showing messages is kept
        /// instead of being replaced by PlanNotFound.
        /// </summary>
        private void ExecutePlanner()
        {
            try
            {
                this._planner.Plan();
                Console.WriteLine(this._resources.PlanFound);
                Environment.ExitCode = XmlPlannerCommandExitCode.AllOk;
            }
            catch (XmlPlanNotFoundException)
            {
                Console.WriteLine(this._resources.PlanNotFound);
                if (Environment.ExitCode != XmlPlannerCommandExitCode.TranslationError)
                {
                    Environment.ExitCode = XmlPlannerCommandExitCode.PlanNotFound;
                }
            }
        }

        /// <summary>
        /// Parses once, then shows the logo unless it is suppressed. Help takes precedence, so
        /// argument errors are not printed when help is requested. Otherwise the steps run in
        /// order: argument errors (exit InvalidArguments), then exports, then the search, each step
        /// running only when the previous one returned false. Any exception that escapes, including
        /// console or reflection failures, becomes the internal error message and the InternalError
        /// exit code.
        /// </summary>
        public void Execute()
        {
            try
            {
                // SetUpInequalities must follow SetUp, because it needs the final root type and
                // flags.
                if (!this._setUp)
                {
                    this.SetUp();
                    this.SetUpInequalities();
                }

                if (!this._noLogo)
                {
                    this.ShowLogo();
                }

                if (this._showHelp)
                {
                    this.ShowUsage();
                }
                else if (!this.ShowErrors(XmlPlannerCommandExitCode.InvalidArguments) && !this.ExportFiles())
                {
                    this.ExecutePlanner();
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine(this._resources.GetErrorMessage(this._resources.InternalError));
                Environment.ExitCode = XmlPlannerCommandExitCode.InternalError;
            }
        }
        
        /// <summary>
        /// Convenience entry point: it constructs the command, so null checks apply, and runs it
        /// once.
        /// </summary>
        public static void Execute(params String[] arguments)
        {
            XmlPlannerCommand command = new XmlPlannerCommand(arguments);
            command.Execute();
        }

        /// <summary>
        /// Verbose output on a state change: first the time spent in the finished translating or
        /// searching state, then the header for the state being entered. Other states print
        /// nothing.
        /// </summary>
        private void ShowStateChangedDetailedInfo(XmlPlannerState previousState, XmlPlannerState currentState, TimeSpan timeTaken)
        {
            // Execution time of previous states.
            if (previousState == XmlPlannerState.Translating)
            {
                Console.WriteLine(this._resources.GetTranslatingTimeMessage(timeTaken));
                Console.WriteLine();
            }
            else if (previousState == XmlPlannerState.Searching)
            {
                Console.WriteLine(this._resources.GetSearchingTimeMessage(timeTaken));
                Console.WriteLine();
            }

            // New state messages.
            if (currentState == XmlPlannerState.Translating)
            {
                Console.WriteLine(this._resources.Translating);
                Console.WriteLine();
            }
            else if (currentState == XmlPlannerState.Searching)
            {
                Console.WriteLine(this._resources.Searching);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Handles each planner transition. Leaving Starting hands over the message collection.
        /// Leaving Stopped does nothing. Any other transition shows the messages, unless an earlier
        /// attempt already printed them, and then prints verbose timing. Messages are therefore
        /// printed before the timing of the state that produced them.
        /// </summary>
        private void Planner_StateChanged(Object sender, XmlPlannerStateChangedEventArgs e)
        {
            XmlPlannerState previousState = e.PreviousState;
            switch (previousState)
            {
                case XmlPlannerState.Starting:
                    this._plannerMessages = e.Messages;
                    break;

                case XmlPlannerState.Stopped:
                    break;
 
                default:
                    // Retried on each transition until something is actually printed, so messages
                    // added after an empty first round still appear.
                    if (!this._plannerMessagesShown)
                    {
                        this._plannerMessagesShown = this.ShowPlannerMessages();
                    }

                    if (this._verbose)
                    {
                        this.ShowStateChangedDetailedInfo(previousState, e.CurrentState, e.TimeTaken);
                    }
                    break;
            }
        }

        /// <summary>
        /// Verbose only: reports the algorithm the planner has switched to within the configured
        /// sequence.
        /// </summary>
        private void Planner_SearchAlgorithmSelected(Object sender, XmlPlannerSearchAlgorithmSelectedEventArgs e)
        {
            if (this._verbose)
            {
                Console.WriteLine(this._resources.GetAlgorithmSelected(e.SearchAlgorithm.Description));
                Console.WriteLine();
            }
        }

        #endregion
    }
}
