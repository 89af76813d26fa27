/*
 * Reads the example planning definitions through XmlParser and checks the knowledge it builds:
 * types, predicates, functions, operators with their facts and conditions, initial and goal facts,
 * and the metric. Domain and problem can come from two files or one combined file. Schema errors
 * must come back as XmlErrorsFoundException carrying the line and column.
 */
using System;
using System.IO;
using System.Linq;
using Peltetra.Representation;
using Peltetra.Representation.Xml;
using Xunit;

namespace Peltetra.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// When both paths are the same, the problem is read from the same stream as the domain, so
        /// a single combined document serves for both.
        /// </summary>
        static IKnowledge<string, string, string, string, string, string, string> Parse(string domainPath, string problemPath)
        {
            XmlParser parser = new XmlParser();
            parser.DomainStream = File.OpenRead(domainPath);
            parser.ProblemStream = domainPath == problemPath ? parser.DomainStream : File.OpenRead(problemPath);
            return parser.GetKnowledge();
        }

        /// <summary>
        /// Checks the example in declaration order. The first type is the root, the two functions
        /// take 1 and 0 parameters, and drive's third fact binds t and to. drive's one numeric
        /// precondition is fuel ≥ 1, and the problem minimises the variable cost.
        /// </summary>
        static void AssertExample(IKnowledge<string, string, string, string, string, string, string> knowledge)
        {
            var domain = knowledge.GetDomain();
            Assert.Equal(new[] { "place", "truck", "parcel" }, domain.GetTypes().Select(t => t.Id));
            Assert.True(domain.GetTypes().First().IsRoot);
            Assert.Equal(new[] { "road", "truckAt", "parcelAt", "in" }, domain.GetPredicates().Select(p => p.Id));
            Assert.Equal(new[] { 1, 0 }, domain.GetFunctions().Select(f => f.ParameterCount));
            var drive = domain.GetOperators().First();
            Assert.Equal(new[] { "truck:t", "place:from", "place:to" }, drive.GetParameters().Select(p => p.TypeId + ":" + p.Id));
            Assert.Equal(new[] { "t", "to" }, drive.GetFacts().ElementAt(2).GetArgumentIds());
            Assert.Equal("fuel", drive.GetVariables().First().SignatureId);
            Assert.Equal(new[] { "road", "here" }, drive.GetPreconditionIds());
            var precondition = drive.GetFunctionalPreconditions().Single();
            Assert.Equal(OperationType.NonInferiority, precondition.Type);
            var operands = precondition.GetOperands().ToArray();
            Assert.Equal("fuel", operands[0].VariableId);
            Assert.Equal(1f, operands[1].ConstantValue);
            Assert.Equal(OperationType.SubtractionAssignment, drive.GetFunctionalEffects().First().Type);

            var problem = knowledge.GetProblem();
            Assert.Equal(4, problem.ObjectCount);
            Assert.Equal(new[] { "road1", "road2", "vanAtDepot", "boxAtDepot" }, problem.GetInitialFactIds());
            Assert.Equal(new[] { "boxAtMarket" }, problem.GetGoalFactIds());
            Assert.Equal(new[] { "van" }, problem.GetVariables().First().GetArgumentIds());
            Assert.Equal(OperationType.Assignment, problem.GetFunctionalInitializations().First().Type);
            var metric = problem.GetMetric();
            Assert.Equal(MetricType.Minimization, metric.Type);
            Assert.Equal(OperandType.Variable, metric.GetTarget().Type);
            Assert.Equal("cost", metric.GetTarget().VariableId);
        }

        [Fact]
        public void ReadsDomainAndProblemFromTwoFilesOrOne()
        {
            AssertExample(Parse(TestFiles.Example("domain.xml"), TestFiles.Example("problem.xml")));
            // The combined text is written to a fresh folder so the single file can be passed as
            // both domain and problem.
            string both = TestFiles.Write(TestFiles.NewFolder(), "both.xml", TestFiles.Combined());
            AssertExample(Parse(both, both));
        }

        [Fact]
        public void NestedOperationsAndMaximisedMetricsAreRead()
        {
            // The minimised cost target becomes a maximised cost * 2, so the metric's target is an
            // operation rather than a variable.
            string text = TestFiles.Combined().Replace("<metric type=\"min\">\n      <target><variable name=\"cost\" /></target>",
                "<metric type=\"max\">\n      <target><operation symbol=\"*\"><operand><variable name=\"cost\" /></operand><operand><constant value=\"2\" /></operand></operation></target>");
            string path = TestFiles.Write(TestFiles.NewFolder(), "both.xml", text);
            var metric = Parse(path, path).GetProblem().GetMetric();
            Assert.Equal(MetricType.Maximization, metric.Type);
            var operation = metric.GetTarget().Operation;
            Assert.Equal(OperationType.Multiplication, operation.Type);
            // Parsed elements also expose their source XPath through XmlLocatable.
            Assert.Equal("/definition/problem[@name='deliverOne']/metric/target/operation", ((XmlLocatable)operation).XPath);
        }

        [Theory]
        [InlineData("symbol=\"gt=\"", "symbol=\"ge\"", 51)]
        [InlineData("<object type=\"truck\" name=\"t\" />", "<object type=\"truck\" />", 36)]
        public void SchemaErrorsComeBackWithLineAndColumn(string valid, string invalid, int line)
        {
            string folder = TestFiles.NewFolder();
            string domain = File.ReadAllText(TestFiles.Example("domain.xml"));
            // Only the first occurrence is spliced out, unlike string.Replace, which would change
            // every match.
            int index = domain.IndexOf(valid, StringComparison.Ordinal);
            string path = TestFiles.Write(folder, "domain.xml", domain.Substring(0, index) + invalid + domain.Substring(index + valid.Length));
            var exception = Assert.Throws<XmlErrorsFoundException>(() => Parse(path, TestFiles.Example("problem.xml")));
            XmlErrorInfo error = exception.Errors.Single();
            Assert.Equal(line, error.LineNumber);
            Assert.True(error.LinePosition > 0);
            Assert.False(string.IsNullOrEmpty(error.Message));
        }
    }
}
