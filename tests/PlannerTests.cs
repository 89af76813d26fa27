using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Peltetra.Planning.Xml;
using Xunit;

namespace Peltetra.Tests
{
    public class PlannerTests
    {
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
    }
}
