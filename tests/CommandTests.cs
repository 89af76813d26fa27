/*
 * Tests the planner's command line end to end by invoking the assembly's entry point in-process
 * with console output, error and working directory redirected, then reading back the exit code,
 * the captured text and the plan file. Each test copies or edits the example domain and problem
 * into its own folder, and Start runs with that folder as the current directory, so relative paths
 * such as plan.xml and exported files land there. The tests cover algorithm selection, limits,
 * inequality and encoding options, schema and licence export, error formatting with file, line,
 * column and caret, warnings, and help. Exit codes 0, -1, -2, -3 and -4 are checked as the program
 * returns them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Peltetra.Planning.Xml.Command;
using Xunit;

namespace Peltetra.Tests
{
    /// <summary>
    /// Runs the program through its entry point, as it is started, with the console captured.
    /// </summary>
    public class CommandTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh folder and
        /// never sees another test's plan.xml.
        /// </summary>
        readonly string _folder = TestFiles.NewFolder();

        class Run
        {
            public int ExitCode;
            public string Out;
            public string Error;
        }

        /// <summary>
        /// The entry point is called through reflection, so the program's exit code is read from
        /// Environment.ExitCode rather than from a process. That value is reset to 0 first so a
        /// previous run's code cannot leak into this one. The console writers and current directory
        /// are process-wide, so the finally block restores them even when the entry point throws.
        /// Main's string[] is passed as the one element of Invoke's argument array.
        /// </summary>
        Run Start(params string[] arguments)
        {
            TextWriter output = Console.Out, error = Console.Error;
            StringWriter capturedOutput = new StringWriter(), capturedError = new StringWriter();
            string directory = Environment.CurrentDirectory;
            Console.SetOut(capturedOutput);
            Console.SetError(capturedError);
            Environment.CurrentDirectory = _folder;
            Environment.ExitCode = 0;
            try
            {
                typeof(XmlPlannerCommand).Assembly.EntryPoint.Invoke(null, new object[] { arguments });
            }
            finally
            {
                Console.SetOut(output);
                Console.SetError(error);
                Environment.CurrentDirectory = directory;
            }
            return new Run { ExitCode = Environment.ExitCode, Out = capturedOutput.ToString(), Error = capturedError.ToString() };
        }

        /// <summary>
        /// With from given, every occurrence in the example text is replaced, not just the first.
        /// The path of the written copy is returned.
        /// </summary>
        string Copy(string name, string from = null, string to = null)
        {
            string text = File.ReadAllText(TestFiles.Example(name));
            return TestFiles.Write(_folder, name, from == null ? text : text.Replace(from, to));
        }

        /// <summary>
        /// The tests rely on the program writing plan.xml to the current directory when no output
        /// path is given.
        /// </summary>
        string Plan
        {
            get { return Path.Combine(_folder, "plan.xml"); }
        }

        [Fact]
        public void PlansWithTheDefaults()
        {
            Copy("domain.xml");
            Copy("problem.xml");
            // With no arguments the program reads domain.xml and problem.xml from the working
            // directory, so the copies above are what it plans.
            Run run = Start();
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Plan found", run.Out);
            Assert.Contains("Peltetra XML planner", run.Out);
            Assert.Equal(new[] { "load box van depot", "drive van depot market", "unload box van market" }, PlannerTests.ReadPlan(Plan));
        }

        [Theory]
        [InlineData("-a AStar")]
        [InlineData("-a WAStar -w 3")]
        [InlineData("-a Dijkstra")]
        [InlineData("-a BS -b 3")]
        [InlineData("-a HC")]
        [InlineData("-a EHC -a AStar")]
        public void EachAlgorithmFindsThePlan(string options)
        {
            Copy("domain.xml");
            Copy("problem.xml");
            // The option string is split on spaces into separate arguments, and -v is added so the
            // search algorithm is printed.
            Run run = Start((options + " -v").Split(' '));
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Searching with", run.Out);
            Assert.Equal(3, PlannerTests.ReadPlan(Plan).Length);
        }

        [Fact]
        public void AnAlgorithmOptionAfterAnotherAlgorithmIsRefused()
        {
            // -b is an option of the BS algorithm, so after -a AStar it is refused with -2, and
            // the message points the user to -h.
            Run run = Start("-a", "AStar", "-b", "2");
            Assert.Equal(-2, run.ExitCode);
            Assert.Contains("unsupported option", run.Error);
            Assert.Contains("-h", run.Out + run.Error);
        }

        [Fact]
        public void NumericPreconditionsBlockAPlanWithoutFuel()
        {
            Copy("domain.xml");
            // The problem's initial fuel is set from 3 to 0, so drive's numeric precondition can
            // never hold. The search ends with -1 and no plan file is written.
            Copy("problem.xml", "<constant value=\"3\" />", "<constant value=\"0\" />");
            Run run = Start("-a", "EHC", "-a", "AStar");
            Assert.Equal(-1, run.ExitCode);
            Assert.Contains("Plan not found", run.Out);
            Assert.False(File.Exists(Plan));
        }

        [Fact]
        public void EnforcedHillClimbingTakesTheGoalWhenTheLastStepsAreFree()
        {
            string domain = File.ReadAllText(TestFiles.Example("domain.xml"));
            int unload = domain.IndexOf("<operator name=\"unload\">", StringComparison.Ordinal);
            // The replacement is applied only from the unload operator onward, so only the costs
            // of the later operators drop to 0 while the earlier ones keep theirs.
            TestFiles.Write(_folder, "domain.xml", domain.Substring(0, unload) + domain.Substring(unload).Replace("<constant value=\"1\" />", "<constant value=\"0\" />"));
            Copy("problem.xml");
            Run run = Start("-a", "EHC");
            Assert.Equal(0, run.ExitCode);
            Assert.Equal(new[] { "load box van depot", "drive van depot market", "unload box van market" }, PlannerTests.ReadPlan(Plan));
        }

        [Fact]
        public void MaxPlanLengthAndMaxTimeStopTheSearch()
        {
            Copy("domain.xml");
            Copy("problem.xml");
            // A limit of one action still yields a plan holding a single action. A limit of 0 and
            // a time that is not a number are both refused with -2.
            Assert.Equal(0, Start("-a", "AStar", "-maxPlanLength", "1", "-maxTime", "60000").ExitCode);
            Assert.Single(PlannerTests.ReadPlan(Plan));
            Assert.Equal(-2, Start("-maxPlanLength", "0").ExitCode);
            Assert.Equal(-2, Start("-maxTime", "x").ExitCode);
        }

        [Fact]
        public void InequalityOptionsAreAppliedAndChecked()
        {
            Copy("domain.xml");
            Copy("problem.xml");
            // The first run leaves plan.xml in the folder, so the later successful runs pass
            // -overwrite.
            Assert.Equal(0, Start("-rootType", "thing", "-rootInequality", "differs", "-i", "notEqual", "place").ExitCode);
            Assert.Equal(0, Start("-noRoot", "-overwrite").ExitCode);
            Assert.Equal(0, Start("-noRootInequality", "-i", "notEqual", "truck", "-overwrite").ExitCode);
            Assert.Equal(-2, Start("-i", "notEqual", "place").ExitCode);
        }

        [Fact]
        public void EncodingAppliesToThePlanFile()
        {
            Copy("domain.xml");
            Copy("problem.xml");
            Assert.Equal(0, Start("-e", "windows-1252").ExitCode);
            Assert.Contains("encoding=\"windows-1252\"", File.ReadAllText(Plan));
            Assert.Equal(0, Start("-e", "utf-16").ExitCode);
            // The utf-16 plan is read back with Encoding.Unicode, so the declaration can be found
            // in the decoded text.
            Assert.Contains("encoding=\"utf-16\"", File.ReadAllText(Plan, Encoding.Unicode));
            Assert.Equal(-2, Start("-e", "no-such-encoding").ExitCode);
        }

        [Fact]
        public void ExportsTheSchemasAndTheLicenceAndOverwritesOnlyWhenAsked()
        {
            // The exports need no domain or problem files, so this run succeeds in an empty
            // folder.
            Run run = Start("-exportInputSchema", "in.xsd", "-exportOutputSchema", "out.xsd", "-exportLicense", "licence.txt");
            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Peltetra", File.ReadAllText(Path.Combine(_folder, "licence.txt")));

            // Both example inputs must validate against the exported input schema; reading to the
            // end makes the validating reader check the whole document.
            foreach (string file in new[] { TestFiles.Example("domain.xml"), TestFiles.Example("problem.xml") })
            {
                XmlReaderSettings input = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                input.Schemas.Add(null, Path.Combine(_folder, "in.xsd"));
                using (XmlReader reader = XmlReader.Create(file, input)) { while (reader.Read()) { } }
            }
            Copy("domain.xml");
            Copy("problem.xml");
            Start();
            XmlReaderSettings output = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            output.Schemas.Add(null, Path.Combine(_folder, "out.xsd"));
            // The plan from the default run must validate against the exported output schema.
            using (XmlReader reader = XmlReader.Create(Plan, output)) { while (reader.Read()) { } }

            // licence.txt exists now, so exporting again without -overwrite fails with -4, and
            // passing it succeeds.
            Run again = Start("-exportLicense", "licence.txt");
            Assert.Equal(-4, again.ExitCode);
            Assert.Contains("already exists", again.Error);
            Assert.Equal(0, Start("-exportLicense", "licence.txt", "-overwrite").ExitCode);
        }

        [Fact]
        public void XmlErrorsArePrintedWithFileLineColumnAndCaret()
        {
            // The symbol gt= becomes ge, which the schema refuses. That gives exit -3 and the
            // position (51,22) in domain.xml.
            Copy("domain.xml", "symbol=\"gt=\"", "symbol=\"ge\"");
            Copy("problem.xml");
            Run run = Start();
            Assert.Equal(-3, run.ExitCode);
            Assert.Contains("domain.xml(51,22)", run.Error);
            string[] lines = run.Error.Split(Environment.NewLine);
            int caret = Array.FindIndex(lines, line => line.TrimStart().StartsWith("^"));
            // The line just above the caret is the excerpt of the offending source line.
            Assert.Contains("<operation symbol=\"ge\">", lines[caret - 1]);

            // On a line wider than the console the excerpt still holds the position and the caret stands under it.
            Copy("domain.xml", "symbol=\"gt=\">\n            <operand><variable name=\"fuel\" /></operand>\n            <operand><constant value=\"1\" /></operand>\n          </operation>",
                "symbol=\"ge\"><operand><variable name=\"fuel\" /></operand><operand><constant value=\"1\" /></operand></operation>");
            // The operation is collapsed onto one long line here, and the caret must still sit in
            // the same column as symbol in the excerpt.
            lines = Start().Error.Split(Environment.NewLine);
            caret = Array.FindIndex(lines, line => line.TrimStart().StartsWith("^"));
            Assert.Equal(lines[caret - 1].IndexOf("symbol"), lines[caret].IndexOf('^'));
        }

        [Fact]
        public void TranslationErrorsArePrintedWithTheCaretUnderTheColumn()
        {
            Copy("domain.xml", "<type name=\"place\" />", "<type name=\"object\" /><type name=\"place\" />");
            Copy("problem.xml");
            Run run = Start();
            Assert.Equal(-3, run.ExitCode);
            Assert.Contains("Type name already used.", run.Error);
            Assert.Contains("domain.xml(5,8)", run.Error);
            string[] lines = run.Error.Split(Environment.NewLine);
            int caret = Array.FindIndex(lines, line => line.TrimStart().StartsWith("^"));
            // The caret stands one column to the right of the element's '<'.
            Assert.Equal(lines[caret - 1].IndexOf('<') + 1, lines[caret].IndexOf('^'));
        }

        [Fact]
        public void ARepeatedInitialFactIsShownAtItsLineBesideTheInequalityFacts()
        {
            Copy("domain.xml");
            // A reference to vanStillAtDepot is added to the initial facts, and that fact is then
            // declared as truckAt(van, depot), which vanAtDepot already states. The error must
            // point at the reference's line.
            string problem = Copy("problem.xml", "<fact name=\"boxAtDepot\" />", "<fact name=\"boxAtDepot\" />\n      <fact name=\"vanStillAtDepot\" />");
            File.WriteAllText(problem, File.ReadAllText(problem).Replace("</facts>", "  <fact name=\"vanStillAtDepot\" predicate=\"truckAt\"><object name=\"van\" /><object name=\"depot\" /></fact>\n    </facts>"));
            // FindIndex is zero-based, so 1 is added to get the line number the message uses.
            int line = Array.FindIndex(File.ReadAllLines(problem), text => text.Contains("<fact name=\"vanStillAtDepot\" />")) + 1;
            Run run = Start();
            Assert.Equal(-3, run.ExitCode);
            Assert.Contains("Initial fact already present.", run.Error);
            Assert.Contains("problem.xml(" + line + ",8)", run.Error);
        }

        [Fact]
        public void WarningsCanBeHiddenOrTreatedAsErrors()
        {
            // An extra function that no operator uses triggers a warning. The plain run still
            // succeeds, -noWarn hides the warning, and -warnAsError turns it into an error with a
            // nonzero exit.
            Copy("domain.xml", "<function name=\"cost\" />", "<function name=\"cost\" /><function name=\"unused\" />");
            Copy("problem.xml");
            Run warned = Start();
            Assert.Equal(0, warned.ExitCode);
            Assert.Contains("warning: Function not used.", warned.Out);
            Run quiet = Start("-noWarn", "-overwrite");
            Assert.DoesNotContain("warning", quiet.Out);
            Run strict = Start("-warnAsError", "-overwrite");
            Assert.Contains("error: Function not used.", strict.Error);
            Assert.NotEqual(0, strict.ExitCode);
        }

        [Fact]
        public void HelpBannerVerboseAndLanguage()
        {
            // Help must list options, exit codes and examples; -? also shows help, and with
            // -noLogo the banner is left out.
            Run help = Start("-h");
            Assert.Contains("-maxPlanLength", help.Out);
            Assert.Contains("Exit codes", help.Out);
            Assert.Contains("Examples", help.Out);
            Assert.DoesNotContain("Peltetra XML planner", Start("-noLogo", "-?").Out);
            Copy("domain.xml");
            Copy("problem.xml");
            // With no -a option the verbose output names enforced hill climbing, so it is the
            // default search. An unknown culture for -l is refused with -2.
            Run verbose = Start("-v", "-l", "en-US");
            Assert.Contains("Translation time", verbose.Out);
            Assert.Contains("Searching with enforced hill climbing", verbose.Out);
            Assert.Equal(-2, Start("-l", "no-such-culture").ExitCode);
        }

        [Fact]
        public void ABadOptionIsRefused()
        {
            // An unknown option is refused with -2, and the error names it.
            Run run = Start("-bogus");
            Assert.Equal(-2, run.ExitCode);
            Assert.Contains("-bogus", run.Error);
        }
    }
}
