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
            parser.ProblemStream = domainPath == problemPath ? parser.DomainStream : File.OpenRead(problemPath);
            var translator = new Translator<string, string, string, string, string, string, string>(parser);
            translator.InequalityPredicatesEnabled = false;
            translator.RootTypeEnabled = false;
            translator.RootTypeId = "object";
            if (setUp != null)
            {
                setUp(translator);
            }
            return translator.Translate();
        }

        internal static List<string> Messages(MessageManager<string, string, string, string, string, string, string> messages)
        {
            List<string> texts = new List<string>();
            foreach (var property in messages.GetType().GetProperties().Where(p => p.Name.EndsWith("Messages")))
            {
                foreach (dynamic message in (IEnumerable)property.GetValue(messages))
                {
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
            Assert.Equal(3, result.OperatorCount);
        }

        static string Write(string name, string text)
        {
            return TestFiles.Write(TestFiles.NewFolder(), name, text);
        }

        static string Example(string name, string from, string to)
        {
            string text = File.ReadAllText(TestFiles.Example(name));
            Assert.Contains(from, text);
            return Write(name, text.Replace(from, to));
        }

        [Fact]
        public void AStaticGoalFactGetsNoGoalBit()
        {
            string problem = Example("problem.xml", "<fact name=\"boxAtMarket\" />\n    </goalFacts>", "<fact name=\"boxAtMarket\" />\n      <fact name=\"road1\" />\n    </goalFacts>");
            var result = Translate(TestFiles.Example("domain.xml"), problem);
            Assert.Equal(1, result.GoalCount);
            Assert.Equal(1, result.GoalFacts.Sum(word => System.Numerics.BitOperations.PopCount((uint)word)));
            string folder = TestFiles.NewFolder();
            PlannerTests.Planner(TestFiles.Example("domain.xml"), problem, folder, Peltetra.Planning.Xml.XmlPlannerSearchAlgorithmId.AStar).Plan();
            Assert.Equal(3, PlannerTests.ReadPlan(Path.Combine(folder, "plan.xml")).Length);
        }

        [Fact]
        public void ErrorsFoundWhileBuildingTheInitialStateStopTheTranslation()
        {
            string problem = Example("problem.xml", "<operand><variable name=\"cost\" /></operand>\n        <operand><constant value=\"0\" /></operand>", "<operand><constant value=\"1\" /></operand>\n        <operand><constant value=\"0\" /></operand>");
            var exception = Assert.Throws<GenerationException<string, string, string, string, string, string, string>>(() => Translate(TestFiles.Example("domain.xml"), problem));
            Assert.Null(exception.InnerException);
            Assert.Contains("SemanticError LeftOperandMustBeVariable", Messages(exception.Messages));
        }
    }
}
