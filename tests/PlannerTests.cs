/*
 * Runs the planner through its XmlPlanner API on the example and on edited copies of it, reading
 * the resulting plan as one "operator object ..." string per action. ReadPlan validates every plan
 * against the planner's own output schema, and CommandTests uses it too. The edits build cases for
 * cheaper detours, operators with no usable actions, and preconditions that hold in the initial
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Peltetra.Planning.Xml;
using Xunit;

namespace Peltetra.Tests
{
    public class PlannerTests
    {
        /// <summary>
        /// With no algorithms given, the planner keeps its default search. Otherwise the first
        /// algorithm replaces the whole list and the rest are appended in order.
        /// </summary>
        internal static XmlPlanner Planner(string domain, string problem, string folder, params XmlPlannerSearchAlgorithmId[] algorithms)
        {
            XmlPlanner planner = new XmlPlanner();
            planner.DomainPath = domain;
            planner.ProblemPath = problem;
            planner.OutputPath = Path.Combine(folder, "plan.xml");
            if (algorithms.Length > 0)
            {
                planner.SearchAlgorithms.ReplaceAllBy(algorithms[0]);
                foreach (var algorithm in algorithms.Skip(1))
                {
                    planner.SearchAlgorithms.Add(algorithm);
                }
            }
            return planner;
        }

        /// <summary>Validates a plan against Output.xsd and returns its actions as "operator a b".</summary>
        internal static string[] ReadPlan(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // The schema comes from the planner itself, so a plan that does not match it throws
            // while being read.
            settings.Schemas.Add(null, XmlReader.Create(XmlPlanner.GetOutputSchema()));
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                return XDocument.Load(reader).Descendants("action")
                    .Select(a => string.Join(" ", new[] { (string)a.Attribute("operator") }.Concat(a.Elements("object").Select(o => (string)o.Attribute("name")))))
                    .ToArray();
            }
        }

        [Fact]
        public void PlansTheExample()
        {
            string folder = TestFiles.NewFolder();
            Planner(TestFiles.Example("domain.xml"), TestFiles.Example("problem.xml"), folder).Plan();
            Assert.Equal(new[] { "load box van depot", "drive van depot market", "unload box van market" }, ReadPlan(Path.Combine(folder, "plan.xml")));
        }

        [Fact]
        public void ACheaperPathToAnOpenStateKeepsItsOwnActions()
        {
            // Roads go from depot to farm to market and back to depot; fly goes against a road and costs 10. No
            // precondition tests a variable, so states are told apart by their facts.
            string text = File.ReadAllText(TestFiles.Example("domain.xml"));
            // Every functional precondition block is removed. The pattern is non-greedy and
            // Singleline so that each match spans lines but stops at its own closing tag.
            text = Regex.Replace(text, "<functionalPreconditions>.*?</functionalPreconditions>\\s*", "", RegexOptions.Singleline);
            int drive = text.IndexOf("      <operator name=\"drive\">"), load = text.IndexOf("      <operator name=\"load\">");
            // fly is copied from drive's text with the road fact's arguments swapped and the
            // constant 2 raised to 10.
            string fly = text.Substring(drive, load - drive).Replace("\"drive\"", "\"fly\"").Replace("<object name=\"from\" /><object name=\"to\" /></fact>", "<object name=\"to\" /><object name=\"from\" /></fact>").Replace("value=\"2\"", "value=\"10\"");
            string folder = TestFiles.NewFolder();
            string domain = TestFiles.Write(folder, "domain.xml", text.Insert(load, fly));
            // road1 now goes from depot to farm, a new road3 goes from farm to market, and road3
            // is added to the initial facts. The cheapest route is then the two drives through
            // farm.
            string problem = TestFiles.Modified("problem.xml",
                "    </objects>", "      <object type=\"place\" name=\"farm\" />\n    </objects>",
                "<object name=\"depot\" /><object name=\"market\" />", "<object name=\"depot\" /><object name=\"farm\" /></fact>\n      <fact name=\"road3\" predicate=\"road\"><object name=\"farm\" /><object name=\"market\" />",
                "<fact name=\"road1\" />", "<fact name=\"road1\" /><fact name=\"road3\" />");
            Planner(domain, problem, folder, XmlPlannerSearchAlgorithmId.Dijkstra).Plan();
            Assert.Equal(new[] { "load box van depot", "drive van depot farm", "drive van farm market", "unload box van market" }, ReadPlan(Path.Combine(folder, "plan.xml")));
        }

        [Fact]
        public void AFirstOperatorLeftWithNoActionsTakesNoRoomFromTheOthers()
        {
            // stay needs road(l, l), which no problem has, so all its actions are removed.
            string domain = TestFiles.Modified("domain.xml", "      <operator name=\"drive\">",
                "      <operator name=\"stay\">\n        <parameters><object type=\"place\" name=\"l\" /></parameters>\n" +
                "        <facts><fact name=\"loop\" predicate=\"road\"><object name=\"l\" /><object name=\"l\" /></fact></facts>\n" +
                "        <variables><variable name=\"cost\" function=\"cost\" /></variables>\n        <preconditions><fact name=\"loop\" /></preconditions>\n" +
                "        <functionalEffects><operation symbol=\"+=\"><operand><variable name=\"cost\" /></operand><operand><constant value=\"1\" /></operand></operation></functionalEffects>\n" +
                "      </operator>\n      <operator name=\"drive\">");
            // The plan must stay the same as for the plain example.
            string folder = TestFiles.NewFolder();
            Planner(domain, TestFiles.Example("problem.xml"), folder).Plan();
            Assert.Equal(new[] { "load box van depot", "drive van depot market", "unload box van market" }, ReadPlan(Path.Combine(folder, "plan.xml")));
        }

        [Fact]
        public void AnActionWaitsForItsPreconditionsBesideOneTrueFromTheStart()
        {
            // unload also needs visited(l), which only drive adds and which holds for market from the start.
            string domain = TranslationTests.VisitingDomain(
                "</fact>\n        </facts>\n        <variables>\n          <variable name=\"cost\" function=\"cost\" />\n        </variables>\n        <preconditions><fact name=\"truck\" /><fact name=\"in\" /></preconditions>",
                "</fact>\n          <fact name=\"here\" predicate=\"visited\"><object name=\"l\" /></fact>\n        </facts>\n        <variables>\n          <variable name=\"cost\" function=\"cost\" />\n        </variables>\n        <preconditions><fact name=\"truck\" /><fact name=\"in\" /><fact name=\"here\" /></preconditions>");
            // A farm is added, road2 now runs from farm to depot, the van starts at farm, and
            // visited(market) is an initial fact.
            string problem = TestFiles.Modified("problem.xml",
                "    </objects>", "      <object type=\"place\" name=\"farm\" />\n    </objects>",
                "<object name=\"market\" /><object name=\"depot\" />", "<object name=\"farm\" /><object name=\"depot\" />",
                "<object name=\"van\" /><object name=\"depot\" />", "<object name=\"van\" /><object name=\"farm\" />",
                "    </facts>", "      <fact name=\"marketSeen\" predicate=\"visited\"><object name=\"market\" /></fact>\n    </facts>",
                "<fact name=\"road1\" />\n", "<fact name=\"road1\" />\n      <fact name=\"marketSeen\" />\n");
            string folder = TestFiles.NewFolder();
            Planner(domain, problem, folder).Plan();
            // The van must first drive from farm to depot before it can load.
            Assert.Equal(new[] { "drive van farm depot", "load box van depot", "drive van depot market", "unload box van market" }, ReadPlan(Path.Combine(folder, "plan.xml")));
        }
    }
}
