/*
 * Translates the XML example domain and problem, often after text edits made through
 * TestFiles.Modified, and checks either the translation result or the plan the planner writes.
 * Translate joins an XmlParser to a Translator with fixed settings. Messages flattens every
 * message list of a result into "Type Code" strings, and Name and Facts turn decoded instances and
 * fact bit words into readable strings for comparison. Tests that need a plan pass the edited
 * files to PlannerTests.Planner with a fresh folder, then read plan.xml from that folder with
 * PlannerTests.ReadPlan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Peltetra.Core;
using Peltetra.Representation.Xml;
using Peltetra.Translation;
using Xunit;

namespace Peltetra.Tests
{
    public class TranslationTests
    {
        /// <summary>Parses and translates the way XmlPlanner joins XmlParser and Translator.</summary>
        internal static TranslationResult<string, string, string, string, string, string, string> Translate(string domainPath, string problemPath, Action<Translator<string, string, string, string, string, string, string>> setUp = null)
        {
            XmlParser parser = new XmlParser();
            parser.DomainStream = File.OpenRead(domainPath);
            // When a combined file is passed as both paths, it is read through one stream, and the
            // parser gets that same stream as domain and problem.
            parser.ProblemStream = domainPath == problemPath ? parser.DomainStream : File.OpenRead(problemPath);
            var translator = new Translator<string, string, string, string, string, string, string>(parser);
            // Inequality predicates and the root type are switched off, with object as the root
            // type id.
            translator.InequalityPredicatesEnabled = false;
            translator.RootTypeEnabled = false;
            translator.RootTypeId = "object";
            // setUp runs after these defaults, so a test can override them.
            if (setUp != null)
            {
                setUp(translator);
            }
            return translator.Translate();
        }

        internal static List<string> Messages(MessageManager<string, string, string, string, string, string, string> messages)
        {
            List<string> texts = new List<string>();
            // Reflection picks every property whose name ends in Messages, so a message list of
            // any kind adds to the result. Each item is read through dynamic and must expose Type
            // and Code.
            foreach (var property in messages.GetType().GetProperties().Where(p => p.Name.EndsWith("Messages")))
            {
                foreach (dynamic message in (IEnumerable)property.GetValue(messages))
                {
                    // This gives strings such as SemanticError LeftOperandMustBeVariable, which
                    // tests match with Contains; an empty list means the translation raised no
                    // message of any kind.
                    texts.Add(message.Type + " " + message.Code);
                }
            }
            return texts;
        }

        [Fact]
        public void TranslatesTheExample()
        {
            var result = Translate(TestFiles.Example("domain.xml"), TestFiles.Example("problem.xml"));
            Assert.Empty(Messages(result.Messages));
            // The three operators, drive, load and unload, ground to six actions: drive in each
            // direction, and load and unload at each place.
            Assert.Equal(3, result.OperatorCount);
            Assert.Equal(new[] { "drive van depot market", "drive van market depot", "load box van depot", "load box van market", "unload box van depot", "unload box van market" },
                Enumerable.Range(0, result.ActionCount).Select(id => Name(result.ActionDecoder.GetInstance(id))).OrderBy(name => name));
            // Ordering by name keeps the comparison independent of fact ids.
            Assert.Equal(new[] { "parcelAt box depot", "truckAt van depot" }, Facts(result, result.InitialState.Facts).OrderBy(name => name));
            Assert.Equal(new[] { "parcelAt box market" }, Facts(result, result.GoalFacts));
            // Finds the one variable whose decoded name is fuel van; Single throws if none or
            // several match.
            Assert.Equal(3f, result.InitialState.Variables[Enumerable.Range(0, result.VariableCount).Single(id => Name(result.VariableDecoder.GetInstance(id)) == "fuel van")]);
            Assert.Equal(0f, result.Metric.GetResultIn(result.InitialState));
        }

        static string Name(Peltetra.Representation.IInstance<string, string> instance)
        {
            // For example, signature drive with arguments van, depot and market gives "drive van
            // depot market".
            return string.Join(" ", new[] { instance.SignatureId }.Concat(instance.GetArgumentIds()));
        }

        static IEnumerable<string> Facts(TranslationResult<string, string, string, string, string, string, string> result, int[] bits)
        {
            // The bit of fact id sits in word id / 32 at position id % 32, so fact 33 is bit 1 of
            // word 1.
            return Enumerable.Range(0, result.FactCount).Where(id => (bits[id / 32] & (1 << (id % 32))) != 0).Select(id => Name(result.FactDecoder.GetInstance(id)));
        }

        /// <summary>The example domain where drive also adds visited(to), a predicate nothing deletes.</summary>
        internal static string VisitingDomain(params string[] fromTo)
        {
            // The three pairs add the visited predicate, a seen fact on the drive destination, and
            // seen among drive's additions. Pairs from the caller are applied after these, and
            // Modified asserts that each searched text is present, so an edit that stops matching
            // fails the test instead of being passed over.
            return TestFiles.Modified("domain.xml", new[] {
                "    </predicates>", "      <predicate name=\"visited\"><parameter type=\"place\" name=\"place\" /></predicate>\n    </predicates>",
                "<object name=\"t\" /><object name=\"to\" /></fact>\n", "<object name=\"t\" /><object name=\"to\" /></fact>\n          <fact name=\"seen\" predicate=\"visited\"><object name=\"to\" /></fact>\n",
                "<additions><fact name=\"there\" /></additions>", "<additions><fact name=\"there\" /><fact name=\"seen\" /></additions>" }.Concat(fromTo).ToArray());
        }

        static void AssertPlansInThreeSteps(string domain, string problem)
        {
            // The translation must raise no message at all before planning is tried.
            Assert.Empty(Messages(Translate(domain, problem).Messages));
            string folder = TestFiles.NewFolder();
            PlannerTests.Planner(domain, problem, folder, Peltetra.Planning.Xml.XmlPlannerSearchAlgorithmId.AStar).Plan();
            // Three steps: the visited facts must not add any action to the load, drive, unload
            // plan.
            Assert.Equal(3, PlannerTests.ReadPlan(Path.Combine(folder, "plan.xml")).Length);
        }

        [Fact]
        public void AnAddOnlyPredicateTrueAtTheStartTranslates()
        {
            // visited(depot) holds at the start, and driving to the market then adds
            // visited(market).
            string problem = TestFiles.Modified("problem.xml",
                "    </facts>", "      <fact name=\"depotSeen\" predicate=\"visited\"><object name=\"depot\" /></fact>\n    </facts>",
                "<fact name=\"road1\" />\n", "<fact name=\"road1\" />\n      <fact name=\"depotSeen\" />\n");
            AssertPlansInThreeSteps(VisitingDomain(), problem);
        }

        [Fact]
        public void InitialAndGoalFactsOfAnAddOnlyPredicateAreNotTakenForRepeats()
        {
            // A new place farm is added, and visited(depot) and visited(farm) are both initial and
            // goal facts. They are met from the start, so the plan stays at three steps.
            string problem = TestFiles.Modified("problem.xml",
                "    </objects>", "      <object type=\"place\" name=\"farm\" />\n    </objects>",
                "    </facts>", "      <fact name=\"depotSeen\" predicate=\"visited\"><object name=\"depot\" /></fact>\n      <fact name=\"farmSeen\" predicate=\"visited\"><object name=\"farm\" /></fact>\n    </facts>",
                "<fact name=\"road1\" />\n", "<fact name=\"road1\" />\n      <fact name=\"depotSeen\" />\n      <fact name=\"farmSeen\" />\n",
                "<fact name=\"boxAtMarket\" />\n    </goalFacts>", "<fact name=\"boxAtMarket\" />\n      <fact name=\"depotSeen\" />\n      <fact name=\"farmSeen\" />\n    </goalFacts>");
            AssertPlansInThreeSteps(VisitingDomain(), problem);
        }

        [Fact]
        public void ATypeDeclaredAfterItsUseAsAParentDecodes()
        {
            // truck now names vehicle as its parent, and vehicle is declared only after parcel,
            // later than that use; the plan must still decode to the usual three actions.
            string domain = TestFiles.Modified("domain.xml", "<type name=\"truck\" />", "<type name=\"truck\" parent=\"vehicle\" />", "<type name=\"parcel\" />", "<type name=\"parcel\" />\n      <type name=\"vehicle\" />");
            string folder = TestFiles.NewFolder();
            PlannerTests.Planner(domain, TestFiles.Example("problem.xml"), folder).Plan();
            Assert.Equal(new[] { "load box van depot", "drive van depot market", "unload box van market" }, PlannerTests.ReadPlan(Path.Combine(folder, "plan.xml")));
        }

        [Fact]
        public void APreconditionMarksTheStateVariableItTests()
        {
            // Swaps drive's fuel and cost variables so that cost comes first; only fuel, which the
            // functional precondition tests, must come out conditional, whatever its position.
            string domain = TestFiles.Modified("domain.xml", "<variable name=\"fuel\" function=\"fuel\"><object name=\"t\" /></variable>\n          <variable name=\"cost\" function=\"cost\" />", "<variable name=\"cost\" function=\"cost\" />\n          <variable name=\"fuel\" function=\"fuel\"><object name=\"t\" /></variable>");
            var result = Translate(domain, TestFiles.Example("problem.xml"));
            // Takes the signature of each variable flagged in ConditionalVariables.
            var conditional = Enumerable.Range(0, result.VariableCount).Where(id => result.ConditionalVariables[id]).Select(id => result.VariableDecoder.GetInstance(id).SignatureId);
            Assert.Equal(new[] { "fuel" }, conditional);
        }

        [Fact]
        public void AStaticGoalFactGetsNoGoalBit()
        {
            // road1 is added as a second goal. As a static fact it must not take a goal bit, so
            // both the goal count and the set bits across GoalFacts stay at 1, and A* still plans
            // three steps.
            string problem = TestFiles.Modified("problem.xml", "<fact name=\"boxAtMarket\" />\n    </goalFacts>", "<fact name=\"boxAtMarket\" />\n      <fact name=\"road1\" />\n    </goalFacts>");
            var result = Translate(TestFiles.Example("domain.xml"), problem);
            Assert.Equal(1, result.GoalCount);
            Assert.Equal(1, result.GoalFacts.Sum(word => System.Numerics.BitOperations.PopCount((uint)word)));
            string folder = TestFiles.NewFolder();
            PlannerTests.Planner(TestFiles.Example("domain.xml"), problem, folder, Peltetra.Planning.Xml.XmlPlannerSearchAlgorithmId.AStar).Plan();
            Assert.Equal(3, PlannerTests.ReadPlan(Path.Combine(folder, "plan.xml")).Length);
        }

        [Fact]
        public void TheInequalitySetTellsWhichPredicatesItHolds()
        {
            var translator = new Translator<string, string, string, string, string, string, string>(new XmlParser());
            // Add takes a predicate name and a type, and Contains is then asked by predicate name.
            translator.InequalityPredicates.Add("differs", "place");
            Assert.True(translator.InequalityPredicates.Contains("differs"));
            Assert.False(translator.InequalityPredicates.Contains("notEqual"));
        }

        /// <summary>
        /// Both cases burn 2 per drive at the starting rate and 1 at the tuned rate: rate times 2
        /// with rate 1 and then 0.5, or the rate itself with 2 and then 1.
        /// </summary>
        [Theory]
        [InlineData("<operation symbol=\"*\"><operand><variable name=\"rate\" /></operand><operand><constant value=\"2\" /></operand></operation>", "1", "0.5")]
        [InlineData("<variable name=\"rate\" />", "2", "1")]
        public void AVariableThatAnEffectReadsTellsStatesApart(string burnt, string rate, string tunedRate)
        {
            // drive burns fuel by the rate and needs 2; only after tune lowers the rate can the van drive there and back.
            string domain = TestFiles.Modified("domain.xml",
                "<function name=\"cost\" />", "<function name=\"cost\" /><function name=\"rate\" />",
                "<variable name=\"cost\" function=\"cost\" />\n        </variables>\n        <preconditions><fact name=\"road\" />", "<variable name=\"cost\" function=\"cost\" /><variable name=\"rate\" function=\"rate\" />\n        </variables>\n        <preconditions><fact name=\"road\" />",
                "<constant value=\"1\" /></operand>\n          </operation>\n        </functionalPreconditions>", "<constant value=\"2\" /></operand>\n          </operation>\n        </functionalPreconditions>",
                "<operand><constant value=\"1\" /></operand>\n          </operation>\n          <operation symbol=\"+=\">", "<operand>" + burnt + "</operand>\n          </operation>\n          <operation symbol=\"+=\">",
                "      <operator name=\"load\">", "      <operator name=\"tune\"><variables><variable name=\"rate\" function=\"rate\" /></variables>\n" +
                "        <functionalEffects><operation symbol=\"=\"><operand><variable name=\"rate\" /></operand><operand><constant value=\"" + tunedRate + "\" /></operand></operation></functionalEffects></operator>\n      <operator name=\"load\">");
            // The van now starts at the market. Fuel starts at 3, so untuned, one drive burns 2
            // and leaves 1, below the 2 a drive needs, and the van can't come back; after tune
            // each drive burns 1, leaving 2 after the first drive and 1 after the second.
            string problem = TestFiles.Modified("problem.xml",
                "<variable name=\"cost\" function=\"cost\" />", "<variable name=\"cost\" function=\"cost\" /><variable name=\"rate\" function=\"rate\" />",
                "<object name=\"van\" /><object name=\"depot\" />", "<object name=\"van\" /><object name=\"market\" />",
                "    </functionalInitializations>", "<operation symbol=\"=\"><operand><variable name=\"rate\" /></operand><operand><constant value=\"" + rate + "\" /></operand></operation>\n    </functionalInitializations>");
            string folder = TestFiles.NewFolder();
            // tune changes only rate and leaves the facts and fuel as they were, so A* finds this
            // plan only if states that differ in rate alone are kept apart.
            PlannerTests.Planner(domain, problem, folder, Peltetra.Planning.Xml.XmlPlannerSearchAlgorithmId.AStar).Plan();
            Assert.Equal(new[] { "tune", "drive van market depot", "load box van depot", "drive van depot market", "unload box van market" }, PlannerTests.ReadPlan(Path.Combine(folder, "plan.xml")));
        }

        [Fact]
        public void ErrorsFoundWhileBuildingTheInitialStateStopTheTranslation()
        {
            // The left operand of the initial assignment, the cost variable, becomes the constant
            // 1.
            string problem = TestFiles.Modified("problem.xml", "<operand><variable name=\"cost\" /></operand>\n        <operand><constant value=\"0\" /></operand>", "<operand><constant value=\"1\" /></operand>\n        <operand><constant value=\"0\" /></operand>");
            // The exception carries the collected messages and no inner exception.
            var exception = Assert.Throws<GenerationException<string, string, string, string, string, string, string>>(() => Translate(TestFiles.Example("domain.xml"), problem));
            Assert.Null(exception.InnerException);
            Assert.Contains("SemanticError LeftOperandMustBeVariable", Messages(exception.Messages));
        }
    }
}
