/*
 * Supplies the user-facing text of the command-line tool from a ResourceManager bound to this
 * type, looking each key up in the thread's UI culture at the moment of the call. Construction
 * keeps the thread's current culture when IsSupported accepts it and otherwise switches the thread
 * to en-GB; SetCulture can change both thread cultures later, and every following lookup follows
 * it. Plain properties return stored strings unchanged, while the Get methods fill composite
 * formats, wrap texts in labelled message formats, spell durations with singular or plural units
 * and assemble option, algorithm and encoding help lines.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;

namespace Peltetra.Planning.Xml.Command
{
    [Serializable]
    internal sealed class Resources
    {
        #region Fields

        /// <summary>
        /// Resolves resources whose base name is this type's full name, in this type's assembly and
        /// its satellites; every lookup passes Culture explicitly, so the manager itself keeps no
        /// language choice.
        /// </summary>
        private readonly ResourceManager _resources;

        #endregion

        #region Constructor

        internal Resources()
        {
            // Tests the thread's CurrentCulture, not its UI culture; on success SetCulture copies
            // that culture into CurrentUICulture too, which is what every lookup below reads.
            try
            {
                SetCulture(Thread.CurrentThread.CurrentCulture);
            }
            catch (NotSupportedException)
            {
                // Rejected cultures fall back to en-GB, which IsSupported accepts even without
                // satellite assemblies because its neutral part equals NeutralEnglish.
                SetCulture(English);
            }
            // Lookups choose their culture per call through Culture, so creating the manager last
            // does not fix a language.
            _resources = new ResourceManager(GetType());
        }

        #endregion

        #region Title

        /// <summary>
        /// Like every plain property here, returns the stored text as is: ResourceManager falls
        /// back from the UI culture to its parents and then to the neutral resources, yields null
        /// when the key exists nowhere, and applies no formatting, so any braces in the text stay
        /// literal.
        /// </summary>
        internal string Title
        {
            get { return _resources.GetString("Title", Culture); }
        }

        #endregion

        #region Version

        internal string Version
        {
            get { return _resources.GetString("Version", Culture); }
        }

        #endregion

        #region LicenseNotice

        internal string LicenseNotice
        {
            get { return _resources.GetString("LicenseNotice", Culture); }
        }

        #endregion

        #region Culture

        /// <summary>
        /// Read anew on each access rather than cached, so a SetCulture call after construction
        /// changes every later lookup and number format; formatting also uses this UI culture,
        /// which SetCulture keeps in step with CurrentCulture by setting both to the same value.
        /// </summary>
        private static CultureInfo Culture
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        #endregion

        #region NullArguments

        /// <summary>
        /// Fixed text without placeholders; the per-position message is GetNullArgument, which
        /// reads the different key NullArgument.
        /// </summary>
        internal string NullArguments
        {
            get { return _resources.GetString("NullArguments", Culture); }
        }

        #endregion

        #region MessageFormat

        /// <summary>
        /// Composite format consumed only by GetFormattedMessage, receiving a localized label as
        /// argument 0 and the message text as argument 1.
        /// </summary>
        private string MessageFormat
        {
            get { return _resources.GetString("MessageFormat", Culture); }
        }

        #endregion

        #region Warning

        /// <summary>
        /// Warning, Error and ParserError are private labels that reach callers only as argument 0
        /// of MessageFormat, through GetWarningMessage, GetErrorMessage and GetParserErrorMessage.
        /// </summary>
        private string Warning
        {
            get { return _resources.GetString("Warning", Culture); }
        }

        #endregion

        #region Error

        private string Error
        {
            get { return _resources.GetString("Error", Culture); }
        }

        #endregion

        #region ParserError

        private string ParserError
        {
            get { return _resources.GetString("ParserError", Culture); }
        }

        #endregion

        #region Minute

        /// <summary>
        /// The six unit formats up to Milliseconds are used only by GetTime, each formatted with
        /// its count as argument 0; a singular form is picked only for a count of exactly 1.
        /// </summary>
        private string Minute
        {
            get { return _resources.GetString("Minute", Culture); }
        }

        #endregion

        #region Minutes

        private string Minutes
        {
            get { return _resources.GetString("Minutes", Culture); }
        }

        #endregion

        #region Second

        private string Second
        {
            get { return _resources.GetString("Second", Culture); }
        }

        #endregion

        #region Seconds

        private string Seconds
        {
            get { return _resources.GetString("Seconds", Culture); }
        }

        #endregion

        #region Millisecond

        private string Millisecond
        {
            get { return _resources.GetString("Millisecond", Culture); }
        }

        #endregion

        #region Milliseconds

        private string Milliseconds
        {
            get { return _resources.GetString("Milliseconds", Culture); }
        }

        #endregion

        #region TimeFormat

        /// <summary>
        /// Combines the three unit phrases built by GetTime as arguments 0, 1 and 2: minutes,
        /// seconds, milliseconds.
        /// </summary>
        private string TimeFormat
        {
            get { return _resources.GetString("TimeFormat", Culture); }
        }

        #endregion

        #region TimeMessageFormat

        /// <summary>
        /// Receives the phase label as argument 0 and the whole GetTime phrase as argument 1.
        /// </summary>
        private string TimeMessageFormat
        {
            get { return _resources.GetString("TimeMessageFormat", Culture); }
        }

        #endregion

        #region Translating

        /// <summary>
        /// Plain progress text; the private TranslatingTime below is a separate key, used only as
        /// the label of GetTranslatingTimeMessage.
        /// </summary>
        internal string Translating
        {
            get { return _resources.GetString("Translating", Culture); }
        }

        #endregion

        #region TranslatingTime

        private string TranslatingTime
        {
            get { return _resources.GetString("TranslatingTime", Culture); }
        }

        #endregion

        #region SearchingTime

        /// <summary>
        /// Label for GetSearchingTimeMessage, the search-phase counterpart of TranslatingTime.
        /// </summary>
        private string SearchingTime
        {
            get { return _resources.GetString("SearchingTime", Culture); }
        }

        #endregion

        #region Searching

        internal string Searching
        {
            get { return _resources.GetString("Searching", Culture); }
        }

        #endregion

        #region ExportingInputSchema

        /// <summary>
        /// The three export texts and ExportDone are plain strings returned unformatted, so no path
        /// is inserted into them here.
        /// </summary>
        internal string ExportingInputSchema
        {
            get { return _resources.GetString("ExportingInputSchema", Culture); }
        }

        #endregion

        #region ExportingOutputSchema

        internal string ExportingOutputSchema
        {
            get { return _resources.GetString("ExportingOutputSchema", Culture); }
        }

        #endregion

        #region ExportingLicense

        internal string ExportingLicense
        {
            get { return _resources.GetString("ExportingLicense", Culture); }
        }

        #endregion

        #region ExportDone

        internal string ExportDone
        {
            get { return _resources.GetString("ExportDone", Culture); }
        }

        #endregion

        #region PlanFound

        /// <summary>
        /// Plain outcome texts; unlike the error helpers further down, nothing is formatted into
        /// them.
        /// </summary>
        internal string PlanFound
        {
            get { return _resources.GetString("PlanFound", Culture); }
        }

        #endregion

        #region PlanNotFound

        internal string PlanNotFound
        {
            get { return _resources.GetString("PlanNotFound", Culture); }
        }

        #endregion

        #region UnknownAlgorithm

        internal string UnknownAlgorithm
        {
            get { return _resources.GetString("UnknownAlgorithm", Culture); }
        }

        #endregion

        #region Usage

        /// <summary>
        /// Usage, the option headings and the parameter names from File to Language are plain
        /// labels; GetOption wraps parameter names in angle brackets when it is given them.
        /// </summary>
        internal string Usage
        {
            get { return _resources.GetString("Usage", Culture); }
        }

        #endregion

        #region Options

        internal string Options
        {
            get { return _resources.GetString("Options", Culture); }
        }

        #endregion

        #region AvailableOptions

        internal string AvailableOptions
        {
            get { return _resources.GetString("AvailableOptions", Culture); }
        }

        #endregion

        #region File

        internal string File
        {
            get { return _resources.GetString("File", Culture); }
        }

        #endregion

        #region Length

        internal string Length
        {
            get { return _resources.GetString("Length", Culture); }
        }

        #endregion

        #region MillisecondsType

        internal string MillisecondsType
        {
            get { return _resources.GetString("MillisecondsType", Culture); }
        }

        #endregion

        #region Algorithm

        internal string Algorithm
        {
            get { return _resources.GetString("Algorithm", Culture); }
        }

        #endregion

        #region Width

        internal string Width
        {
            get { return _resources.GetString("Width", Culture); }
        }

        #endregion

        #region Weight

        internal string Weight
        {
            get { return _resources.GetString("Weight", Culture); }
        }

        #endregion

        #region Type

        internal string Type
        {
            get { return _resources.GetString("Type", Culture); }
        }

        #endregion

        #region Predicate

        internal string Predicate
        {
            get { return _resources.GetString("Predicate", Culture); }
        }

        #endregion

        #region Encoding

        internal string Encoding
        {
            get { return _resources.GetString("Encoding", Culture); }
        }

        #endregion

        #region Language

        internal string Language
        {
            get { return _resources.GetString("Language", Culture); }
        }

        #endregion

        #region ProblemEncodingEnumHelp

        /// <summary>
        /// Encoding descriptions like this one fit the description parameter of GetEncodingEnumHelp
        /// and GetDefaultEncodingEnumHelp, which add the option prefix and, for the default, the
        /// Default label.
        /// </summary>
        internal string ProblemEncodingEnumHelp
        {
            get { return _resources.GetString("ProblemEncodingEnumHelp", Culture); }
        }

        #endregion

        #region DomainEncodingEnumHelp

        internal string DomainEncodingEnumHelp
        {
            get { return _resources.GetString("DomainEncodingEnumHelp", Culture); }
        }

        #endregion

        #region XmlEncodingName

        internal string XmlEncodingName
        {
            get { return _resources.GetString("XmlEncodingName", Culture); }
        }

        #endregion

        #region CustomEncodingEnumHelp

        internal string CustomEncodingEnumHelp
        {
            get { return _resources.GetString("CustomEncodingEnumHelp", Culture); }
        }

        #endregion

        #region Default

        /// <summary>
        /// Also the label inside GetDefaultValue and GetDefaultEncodingEnumHelp, placed there in
        /// brackets.
        /// </summary>
        internal string Default
        {
            get { return _resources.GetString("Default", Culture); }
        }

        #endregion

        #region ShortFormat

        /// <summary>
        /// Label that GetShortFormat puts before the short form, so it reaches the three-argument
        /// GetAlgorithmEnumHelp and GetEncodingHelp.
        /// </summary>
        internal string ShortFormat
        {
            get { return _resources.GetString("ShortFormat", Culture); }
        }

        #endregion

        #region DefaultFirst

        /// <summary>
        /// Marker appended in brackets only by GetDefaultFirstAlgorithmEnumHelp; DefaultSecond
        /// plays the same role for GetDefaultSecondAlgorithmEnumHelp.
        /// </summary>
        internal string DefaultFirst
        {
            get { return _resources.GetString("DefaultFirst", Culture); }
        }

        #endregion

        #region DefaultSecond

        internal string DefaultSecond
        {
            get { return _resources.GetString("DefaultSecond", Culture); }
        }

        #endregion

        #region ProblemHelp

        /// <summary>
        /// Option help texts from here to HelpHelp are returned unchanged, with AlgorithmHelp the
        /// only property that alters the stored string.
        /// </summary>
        internal string ProblemHelp
        {
            get { return _resources.GetString("ProblemHelp", Culture); }
        }

        #endregion

        #region DomainHelp

        internal string DomainHelp
        {
            get { return _resources.GetString("DomainHelp", Culture); }
        }

        #endregion

        #region OutHelp

        internal string OutHelp
        {
            get { return _resources.GetString("OutHelp", Culture); }
        }

        #endregion

        #region LanguageHelp

        internal string LanguageHelp
        {
            get { return _resources.GetString("LanguageHelp", Culture); }
        }

        #endregion

        #region OverwriteHelp

        internal string OverwriteHelp
        {
            get { return _resources.GetString("OverwriteHelp", Culture); }
        }

        #endregion

        #region MaxPlanLengthHelp

        internal string MaxPlanLengthHelp
        {
            get { return _resources.GetString("MaxPlanLengthHelp", Culture); }
        }

        #endregion

        #region MaxTimeHelp

        internal string MaxTimeHelp
        {
            get { return _resources.GetString("MaxTimeHelp", Culture); }
        }

        #endregion

        #region AlgorithmHelp

        /// <summary>
        /// Appends a colon to the stored text, e.g. "Algorithm" becomes "Algorithm:", so a colon
        /// already present in the resource would be doubled.
        /// </summary>
        internal string AlgorithmHelp
        {
            get { return _resources.GetString("AlgorithmHelp", Culture) + ":"; }
        }

        #endregion

        #region AlgorithmUseHelp

        internal string AlgorithmUseHelp
        {
            get { return _resources.GetString("AlgorithmUseHelp", Culture); }
        }

        #endregion

        #region ExitCodes

        /// <summary>
        /// ExitCodes and the six descriptions up to InternalErrorExitCodeHelp are plain texts; no
        /// exit code number is formatted into them by this class.
        /// </summary>
        internal string ExitCodes
        {
            get { return _resources.GetString("ExitCodes", Culture); }
        }

        #endregion

        #region AllOkExitCodeHelp

        internal string AllOkExitCodeHelp
        {
            get { return _resources.GetString("AllOkExitCodeHelp", Culture); }
        }

        #endregion

        #region PlanNotFoundExitCodeHelp

        internal string PlanNotFoundExitCodeHelp
        {
            get { return _resources.GetString("PlanNotFoundExitCodeHelp", Culture); }
        }

        #endregion

        #region InvalidArgumentsExitCodeHelp

        internal string InvalidArgumentsExitCodeHelp
        {
            get { return _resources.GetString("InvalidArgumentsExitCodeHelp", Culture); }
        }

        #endregion

        #region TranslationErrorExitCodeHelp

        internal string TranslationErrorExitCodeHelp
        {
            get { return _resources.GetString("TranslationErrorExitCodeHelp", Culture); }
        }

        #endregion

        #region ExportErrorExitCodeHelp

        internal string ExportErrorExitCodeHelp
        {
            get { return _resources.GetString("ExportErrorExitCodeHelp", Culture); }
        }

        #endregion

        #region InternalErrorExitCodeHelp
        internal string InternalErrorExitCodeHelp
        {
            get { return _resources.GetString("InternalErrorExitCodeHelp", Culture); }
        }
        #endregion

        #region AStarName

        /// <summary>
        /// Algorithm display names are returned unformatted; methods with an algorithmName
        /// parameter insert whatever name the caller supplies.
        /// </summary>
        internal string AStarName
        {
            get { return _resources.GetString("AStarName", Culture); }
        }

        #endregion

        #region WeightedAStarName

        internal string WeightedAStarName
        {
            get { return _resources.GetString("WeightedAStarName", Culture); }
        }

        #endregion

        #region BeamSearchName

        internal string BeamSearchName
        {
            get { return _resources.GetString("BeamSearchName", Culture); }
        }

        #endregion

        #region DijkstraName

        internal string DijkstraName
        {
            get { return _resources.GetString("DijkstraName", Culture); }
        }

        #endregion

        #region EnforcedHillClimbingName
        internal string EnforcedHillClimbingName
        {
            get { return _resources.GetString("EnforcedHillClimbingName", Culture); }
        }
        #endregion

        #region HillClimbingName
        internal string HillClimbingName
        {
            get { return _resources.GetString("HillClimbingName", Culture); }
        }
        #endregion

        #region BeamWidthHelp

        /// <summary>
        /// Help texts for algorithm parameters and for the root and inequality options are plain
        /// strings, unlike GetAlgorithmOptionHelp, which formats a name in.
        /// </summary>
        internal string BeamWidthHelp
        {
            get { return _resources.GetString("BeamWidthHelp", Culture); }
        }

        #endregion

        #region HeuristicWeightHelp

        internal string HeuristicWeightHelp
        {
            get { return _resources.GetString("HeuristicWeightHelp", Culture); }
        }

        #endregion

        #region RootTypeHelp

        internal string RootTypeHelp
        {
            get { return _resources.GetString("RootTypeHelp", Culture); }
        }

        #endregion

        #region NoRootHelp

        internal string NoRootHelp
        {
            get { return _resources.GetString("NoRootHelp", Culture); }
        }

        #endregion

        #region RootInequalityHelp

        internal string RootInequalityHelp
        {
            get { return _resources.GetString("RootInequalityHelp", Culture); }
        }

        #endregion

        #region NoRootInequalityHelp

        internal string NoRootInequalityHelp
        {
            get { return _resources.GetString("NoRootInequalityHelp", Culture); }
        }

        #endregion

        #region InequalityHelp

        internal string InequalityHelp
        {
            get { return _resources.GetString("InequalityHelp", Culture); }
        }

        #endregion

        #region NoWarnHelp

        internal string NoWarnHelp
        {
            get { return _resources.GetString("NoWarnHelp", Culture); }
        }

        #endregion

        #region WarnAsErrorHelp

        internal string WarnAsErrorHelp
        {
            get { return _resources.GetString("WarnAsErrorHelp", Culture); }
        }

        #endregion

        #region ExportInputSchemaHelp

        internal string ExportInputSchemaHelp
        {
            get { return _resources.GetString("ExportInputSchemaHelp", Culture); }
        }

        #endregion

        #region ExportOutputSchemaHelp

        internal string ExportOutputSchemaHelp
        {
            get { return _resources.GetString("ExportOutputSchemaHelp", Culture); }
        }

        #endregion

        #region ExportLicenseHelp

        internal string ExportLicenseHelp
        {
            get { return _resources.GetString("ExportLicenseHelp", Culture); }
        }

        #endregion

        #region NoLogoHelp

        internal string NoLogoHelp
        {
            get { return _resources.GetString("NoLogoHelp", Culture); }
        }

        #endregion

        #region VerboseHelp

        internal string VerboseHelp
        {
            get { return _resources.GetString("VerboseHelp", Culture); }
        }

        #endregion

        #region HelpHelp

        internal string HelpHelp
        {
            get { return _resources.GetString("HelpHelp", Culture); }
        }

        #endregion

        #region Examples

        /// <summary>
        /// Example lines are stored whole, so any command shown in them is not composed from
        /// GetOption.
        /// </summary>
        internal string Examples
        {
            get { return _resources.GetString("Examples", Culture); }
        }

        #endregion

        #region DomainExample

        internal string DomainExample
        {
            get { return _resources.GetString("DomainExample", Culture); }
        }

        #endregion

        #region ProblemExample

        internal string ProblemExample
        {
            get { return _resources.GetString("ProblemExample", Culture); }
        }

        #endregion

        #region DomainAndProblemExample

        internal string DomainAndProblemExample
        {
            get { return _resources.GetString("DomainAndProblemExample", Culture); }
        }

        #endregion

        #region OutExample

        internal string OutExample
        {
            get { return _resources.GetString("OutExample", Culture); }
        }

        #endregion

        #region InternalError

        internal string InternalError
        {
            get { return _resources.GetString("InternalError", Culture); }
        }

        #endregion

        #region GetNeutral

        /// <summary>
        /// Cuts the name at its first hyphen and builds a culture from the prefix, e.g. "en-GB"
        /// gives a new "en" and "zh-Hant-TW" gives "zh". A name without a hyphen, or one whose
        /// first character is the hyphen, returns the same instance unchanged.
        /// </summary>
        private static CultureInfo GetNeutral(CultureInfo culture)
        {
            var neutralCulture = culture;
            var name = culture.Name;
            var index = name.IndexOf('-');
            if (index > 0)
            {
                var neutralName = name.Substring(0, index);
                neutralCulture = new CultureInfo(neutralName);
            }
            return neutralCulture;
        }

        #endregion

        #region IsSupported

        /// <summary>
        /// Accepts a specific culture when a satellite assembly exists for it or for its neutral
        /// parent, and otherwise only when that parent is English; neutral cultures are rejected
        /// outright. Trace: fr-FR with no satellites fails both loads and fr is not en, so false;
        /// en-US with none falls through to the same test and is true because en equals
        /// NeutralEnglish. Only FileNotFoundException is caught, so other load failures reach the
        /// caller.
        /// </summary>
        private static bool IsSupported(CultureInfo culture)
        {
            var isSupported = !culture.IsNeutralCulture;

            if (isSupported)
            {
                var assembly = Assembly.GetExecutingAssembly();
                try
                {
                    // Only probes for existence; the returned assembly is discarded.
                    assembly.GetSatelliteAssembly(culture);
                }
                catch (FileNotFoundException)
                {
                    var neutralCulture = GetNeutral(culture);
                    try
                    {
                        assembly.GetSatelliteAssembly(neutralCulture);
                    }
                    catch (FileNotFoundException)
                    {
                        isSupported = neutralCulture.Equals(NeutralEnglish);
                    }
                }
            }
            return isSupported;
        }

        #endregion

        #region SetCulture

        /// <summary>
        /// Validates before touching the thread, so an unsupported culture throws
        /// NotSupportedException and leaves both cultures as they were; on success CurrentCulture
        /// and CurrentUICulture of the calling thread change together, and later lookups on that
        /// thread use the new language.
        /// </summary>
        internal static void SetCulture(CultureInfo culture)
        {
            if (!IsSupported(culture))
                throw new NotSupportedException();
            var thread = Thread.CurrentThread;
            thread.CurrentCulture = culture;
            thread.CurrentUICulture = culture;
        }

        #endregion

        #region GetMessage

        /// <summary>
        /// Looks up the composite format for the key and fills it with the arguments under the same
        /// culture, e.g. FileInfoFormat receives path, line and position as arguments 0 to 2. A key
        /// found in no culture yields a null format, which string.Format rejects with
        /// ArgumentNullException.
        /// </summary>
        private string GetMessage(string name, params object[] arguments)
        {
            var culture = Culture;
            return string.Format(culture, _resources.GetString(name, culture), arguments);
        }

        #endregion

        #region GetFormattedMessage

        /// <summary>
        /// Second stage for labelled messages: looks up MessageFormat at call time and passes it
        /// the already localized label and the caller's text, both under the UI culture.
        /// </summary>
        private string GetFormattedMessage(string type, string text)
        {
            return string.Format(Culture, MessageFormat, type, text);
        }

        #endregion

        #region GetWarningMessage

        /// <summary>
        /// The three labelled-message helpers differ only in which label fills argument 0 of
        /// MessageFormat.
        /// </summary>
        internal string GetWarningMessage(string text)
        {
            return GetFormattedMessage(Warning, text);
        }

        #endregion

        #region GetErrorMessage

        internal string GetErrorMessage(string text)
        {
            return GetFormattedMessage(Error, text);
        }

        #endregion

        #region GetParserErrorMessage

        internal string GetParserErrorMessage(string text)
        {
            return GetFormattedMessage(ParserError, text);
        }

        #endregion

        #region GetTime

        /// <summary>
        /// Splits the span into whole minutes, the seconds component and the milliseconds
        /// component; minutes come from TotalMinutes cast to int, which truncates and folds hours
        /// in, so 1 h 5 min 3.25 s gives 65, 3 and 250. A singular format is chosen only for a
        /// count of exactly 1, so 61.5 s yields Minute with 1, Second with 1 and Milliseconds with
        /// 500, and a zero count uses the plural. TimeFormat then joins the three phrases.
        /// </summary>
        private string GetTime(TimeSpan time)
        {
            var minutes = (int)time.TotalMinutes;
            var seconds = time.Seconds;
            var milliseconds = time.Milliseconds;
            string formattedMinutes = null;
            string formattedSeconds = null;
            string formattedMilliseconds = null;
            var culture = Culture;
            if (minutes == 1)
                formattedMinutes = string.Format(culture, Minute, minutes);
            else
                formattedMinutes = string.Format(culture, Minutes, minutes);

            if (seconds == 1)
                formattedSeconds = string.Format(culture, Second, seconds);
            else
                formattedSeconds = string.Format(culture, Seconds, seconds);

            if (milliseconds == 1)
                formattedMilliseconds = string.Format(culture, Millisecond, milliseconds);
            else
                formattedMilliseconds = string.Format(culture, Milliseconds, milliseconds);

            return string.Format(culture, TimeFormat, formattedMinutes, formattedSeconds, formattedMilliseconds);
        }

        #endregion

        #region GetTimeMessage

        /// <summary>
        /// Resolves the phase label before the call, then formats TimeMessageFormat with it and the
        /// GetTime phrase under the UI culture.
        /// </summary>
        private string GetTimeMessage(string type, TimeSpan time)
        {
            return string.Format(Culture, TimeMessageFormat, type, GetTime(time));
        }

        #endregion

        #region GetTranslatingTimeMessage

        /// <summary>
        /// Both timing helpers share GetTimeMessage and differ only in the phase label:
        /// TranslatingTime here, SearchingTime in the next.
        /// </summary>
        internal string GetTranslatingTimeMessage(TimeSpan time)
        {
            return GetTimeMessage(TranslatingTime, time);
        }

        #endregion

        #region GetSearchingTimeMessage

        internal string GetSearchingTimeMessage(TimeSpan time)
        {
            return GetTimeMessage(SearchingTime, time);
        }

        #endregion

        #region GetNullArgument

        /// <summary>
        /// Reads key NullArgument, not NullArguments, with the position as argument 0, rendered in
        /// the UI culture's number format.
        /// </summary>
        internal string GetNullArgument(int position)
        {
            return GetMessage("NullArgument", position);
        }

        #endregion

        #region GetInvalidOption

        /// <summary>
        /// From here to GetRootInequalityAlreadySpecified, each helper reads the key named after it
        /// without the Get prefix and passes its one value, an option, path or predicate, as
        /// argument 0; GetUnsupportedAlgorithmOption alone adds a second value, the algorithm name,
        /// as argument 1.
        /// </summary>
        internal string GetInvalidOption(string option)
        {
            return GetMessage("InvalidOption", option);
        }

        #endregion

        #region GetNoFileSpecified

        internal string GetNoFileSpecified(string option)
        {
            return GetMessage("NoFileSpecified", option);
        }

        #endregion

        #region GetNoLengthSpecified

        internal string GetNoLengthSpecified(string option)
        {
            return GetMessage("NoLengthSpecified", option);
        }

        #endregion

        #region GetNoTypeSpecified

        internal string GetNoTypeSpecified(string option)
        {
            return GetMessage("NoTypeSpecified", option);
        }

        #endregion

        #region GetNoMillisecondsSpecified

        internal string GetNoMillisecondsSpecified(string option)
        {
            return GetMessage("NoMillisecondsSpecified", option);
        }

        #endregion

        #region GetNoAlgorithmSpecified

        internal string GetNoAlgorithmSpecified(string option)
        {
            return GetMessage("NoAlgorithmSpecified", option);
        }

        #endregion

        #region GetNoWidthSpecified

        internal string GetNoWidthSpecified(string option)
        {
            return GetMessage("NoWidthSpecified", option);
        }

        #endregion

        #region GetNoWeightSpecified

        internal string GetNoWeightSpecified(string option)
        {
            return GetMessage("NoWeightSpecified", option);
        }

        #endregion

        #region GetNoPredicateSpecified

        internal string GetNoPredicateSpecified(string option)
        {
            return GetMessage("NoPredicateSpecified", option);
        }

        #endregion

        #region GetNoEncodingSpecified

        internal string GetNoEncodingSpecified(string option)
        {
            return GetMessage("NoEncodingSpecified", option);
        }

        #endregion

        #region GetNoLanguageSpecified

        internal string GetNoLanguageSpecified(string option)
        {
            return GetMessage("NoLanguageSpecified", option);
        }

        #endregion

        #region GetInsufficientWritePermissions

        internal string GetInsufficientWritePermissions(string path)
        {
            return GetMessage("InsufficientWritePermissions", path);
        }

        #endregion

        #region GetInvalidPath

        internal string GetInvalidPath(string path)
        {
            return GetMessage("InvalidPath", path);
        }

        #endregion

        #region GetFileAlreadyExists

        internal string GetFileAlreadyExists(string path)
        {
            return GetMessage("FileAlreadyExists", path);
        }

        #endregion

        #region GetFileCanNotBeWritten

        internal string GetFileCanNotBeWritten(string path)
        {
            return GetMessage("FileCanNotBeWritten", path);
        }

        #endregion

        #region GetInvalidLengthSpecified

        internal string GetInvalidLengthSpecified(string option)
        {
            return GetMessage("InvalidLengthSpecified", option);
        }

        #endregion

        #region GetInvalidMillisecondsSpecified
        internal string GetInvalidMillisecondsSpecified(string option)
        {
            return GetMessage("InvalidMillisecondsSpecified", option);
        }
        #endregion

        #region GetInvalidAlgorithmSpecified

        internal string GetInvalidAlgorithmSpecified(string option)
        {
            return GetMessage("InvalidAlgorithmSpecified", option);
        }

        #endregion

        #region GetInvalidWidthSpecified

        internal string GetInvalidWidthSpecified(string option)
        {
            return GetMessage("InvalidWidthSpecified", option);
        }

        #endregion

        #region GetInvalidWeightSpecified

        internal string GetInvalidWeightSpecified(string option)
        {
            return GetMessage("InvalidWeightSpecified", option);
        }

        #endregion

        #region GetUnsupportedAlgorithmOption

        internal string GetUnsupportedAlgorithmOption(string option, string algorithmName)
        {
            return GetMessage("UnsupportedAlgorithmOption", option, algorithmName);
        }

        #endregion

        #region GetAlgorithmOptionAlreadySpecified

        internal string GetAlgorithmOptionAlreadySpecified(string option)
        {
            return GetMessage("AlgorithmOptionAlreadySpecified", option);
        }

        #endregion

        #region GetOptionAlreadySpecified

        internal string GetOptionAlreadySpecified(string option)
        {
            return GetMessage("OptionAlreadySpecified", option);
        }

        #endregion

        #region GetInvalidEncodingSpecified

        internal string GetInvalidEncodingSpecified(string option)
        {
            return GetMessage("InvalidEncodingSpecified", option);
        }

        #endregion

        #region GetInvalidLanguageSpecified

        internal string GetInvalidLanguageSpecified(string option)
        {
            return GetMessage("InvalidLanguageSpecified", option);
        }

        #endregion

        #region GetInequalityAlreadySpecified

        internal string GetInequalityAlreadySpecified(string predicate)
        {
            return GetMessage("InequalityAlreadySpecified", predicate);
        }

        #endregion

        #region GetRootInequalityAlreadySpecified

        internal string GetRootInequalityAlreadySpecified(string predicate)
        {
            return GetMessage("RootInequalityAlreadySpecified", predicate);
        }

        #endregion

        #region GetFileInfo

        /// <summary>
        /// Reads the key FileInfoFormat, not FileInfo, passing path, line number and line position
        /// as arguments 0, 1 and 2.
        /// </summary>
        internal string GetFileInfo(string path, int lineNumber, int linePosition)
        {
            return GetMessage("FileInfoFormat", path, lineNumber, linePosition);
        }

        #endregion

        #region GetShowHelpTip

        /// <summary>
        /// The executable name goes in argument 0 and the help option in argument 1.
        /// </summary>
        internal string GetShowHelpTip(string executableName, string helpOption)
        {
            return GetMessage("ShowHelpTip", executableName, helpOption);
        }

        #endregion

        #region GetAlgorithmSelected

        internal string GetAlgorithmSelected(string algorithmDescription)
        {
            return GetMessage("AlgorithmSelected", algorithmDescription);
        }

        #endregion

        #region GetDefaultValue

        /// <summary>
        /// Only the label is localized; brackets, colon and space are fixed, so label L and value
        /// 1000 give "(L: 1000)".
        /// </summary>
        internal string GetDefaultValue(string value)
        {
            return string.Format(Culture, "({0}: {1})", Default, value);
        }

        #endregion

        #region GetShortFormat

        /// <summary>
        /// Same fixed shape as GetDefaultValue with the ShortFormat label, e.g. label S and format
        /// f give "(S: f)".
        /// </summary>
        internal string GetShortFormat(string format)
        {
            return string.Format(Culture, "({0}: {1})", ShortFormat, format);
        }

        #endregion

        #region GetAlgorithmEnumHelp

        /// <summary>
        /// Builds "- option, text", where text is the AlgorithmEnumHelp format filled with the
        /// algorithm name as argument 0.
        /// </summary>
        internal string GetAlgorithmEnumHelp(string option, string algorithmName)
        {
            return string.Format(Culture, "- {0}, {1}", option, GetMessage("AlgorithmEnumHelp", algorithmName));
        }

        /// <summary>
        /// Adds a space and the GetShortFormat suffix to the two-argument line; the char joins as
        /// text because the left operand is a string.
        /// </summary>
        internal string GetAlgorithmEnumHelp(string option, string algorithmName, string shortFormat)
        {
            return GetAlgorithmEnumHelp(option, algorithmName) + ' ' + GetShortFormat(shortFormat);
        }

        #endregion

        #region GetDefaultFirstAlgorithmEnumHelp

        /// <summary>
        /// Starts from the three-argument overload, so the short-format suffix precedes the
        /// bracketed DefaultFirst marker D: "- option, text (S: f) (D)".
        /// </summary>
        internal string GetDefaultFirstAlgorithmEnumHelp(string option, string algorithmName, string shortFormat)
        {
            return string.Format(Culture, "{0} ({1})", GetAlgorithmEnumHelp(option, algorithmName, shortFormat), DefaultFirst);
        }

        #endregion

        #region GetDefaultSecondAlgorithmEnumHelp

        /// <summary>
        /// Starts from the two-argument overload, so this line carries no short-format suffix, only
        /// the DefaultSecond marker in brackets.
        /// </summary>
        internal string GetDefaultSecondAlgorithmEnumHelp(string option, string algorithmName)
        {
            return string.Format(Culture, "{0} ({1})", GetAlgorithmEnumHelp(option, algorithmName), DefaultSecond);
        }

        #endregion

        #region GetAlgorithmOptionHelp

        /// <summary>
        /// Formats AlgorithmOptionHelp with the algorithm name as argument 0.
        /// </summary>
        internal string GetAlgorithmOptionHelp(string algorithmName)
        {
            return GetMessage("AlgorithmOptionHelp", algorithmName);
        }

        #endregion

        #region GetEncodingHelp

        /// <summary>
        /// Reads EncodingHelp directly, as no property exists for it, then adds the short-format
        /// suffix and a trailing colon, e.g. "text (S: f):".
        /// </summary>
        internal string GetEncodingHelp(string shortFormat)
        {
            return string.Format(Culture, "{0} {1}:", _resources.GetString("EncodingHelp", Culture), GetShortFormat(shortFormat));
        }

        #endregion

        #region GetEncodingEnumHelp

        /// <summary>
        /// Static and resource-free: only the UI culture is used, so the description appears
        /// exactly as the caller passed it, after "- option, ".
        /// </summary>
        internal static string GetEncodingEnumHelp(string option, string description)
        {
            return string.Format(Culture, "- {0}, {1}", option, description);
        }

        #endregion

        #region GetDefaultEncodingEnumHelp

        /// <summary>
        /// Appends the Default label in brackets to the bullet line from GetEncodingEnumHelp.
        /// </summary>
        internal string GetDefaultEncodingEnumHelp(string option, string description)
        {
            return string.Format(Culture, "{0} ({1})", GetEncodingEnumHelp(option, description), Default);
        }

        #endregion

        #region GetOption

        /// <summary>
        /// Appends each parameter type in angle brackets after the option, e.g. "-x" with "a" and
        /// "b" gives "-x &lt;a&gt; &lt;b&gt;"; with no types the option comes back unchanged.
        /// </summary>
        internal static string GetOption(string option, params string[] parameterTypes)
        {
            var builder = new StringBuilder(option);
            var culture = Culture;
            foreach (var parameterType in parameterTypes)
                builder.AppendFormat(culture, " <{0}>", parameterType);
            return builder.ToString();
        }

        #endregion

        #region English

        /// <summary>
        /// Fallback of the constructor; static fields are initialized before the first instance is
        /// built, so it is ready there. It passes IsSupported even without satellites because it is
        /// specific and its neutral part is en.
        /// </summary>
        internal static readonly CultureInfo English =
            CultureInfo.GetCultureInfo("en-GB");

        /// <summary>
        /// The only neutral culture IsSupported accepts when no satellite assembly exists; it is
        /// matched with Equals against the neutral part built by GetNeutral.
        /// </summary>
        internal static readonly CultureInfo NeutralEnglish =
            new CultureInfo("en");

        #endregion
    }
}
