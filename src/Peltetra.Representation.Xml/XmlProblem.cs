using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// Represents a problem parsed with the <see cref="XmlParser"/>.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class XmlProblem : XmlLocatable, IProblem<String, String, String, String, String, String, String>
    {
        private readonly InternalProblem _problem;

        internal XmlProblem(InternalProblem problem)
            : base(XPathManager.Append(XPathManager.Create(XmlElementName.Definition), XmlElementName.Problem, XmlAttributeName.Name, problem.Name))
        {
            this._problem = problem;
        }

        /// <summary>
        /// Gets the identifier of the current element.
        /// </summary>
        /// <value>The identifier of the current element.</value>
        /// <returns>The identifier of the current element.</returns>
        public String Id
        {
            get
            {
                return this._problem.Name;
            }
        }
        /// <summary>
        /// Gets the number of declared objects.
        /// </summary>
        /// <returns>The number of declared objects.</returns>
        public Int32 ObjectCount
        {
            get
            {
                return this._problem.Objects.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of declared facts.
        /// </summary>
        /// <returns>The number of declared facts.</returns>
        public Int32 FactCount
        {
            get
            {
                return this._problem.Facts.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of declared variables.
        /// </summary>
        /// <returns>The number of declared variables.</returns>
        public Int32 VariableCount
        {
            get
            {
                return this._problem.Variables.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of facts which are initially assumed true.
        /// </summary>
        /// <returns>The number of facts which are initially assumed true.</returns>
        public Int32 InitialFactCount
        {
            get
            {
                return this._problem.InitialFacts.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of state variable assignments made in the initial state, typically a position in the physical space.
        /// </summary>
        /// <returns>The number of state variable assignments made in the initial state</returns>
        public Int32 FunctionalInitializationCount
        {
            get
            {
                return this._problem.FunctionalInitializations.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of predicates to solve in the problem, i.e. facts which have to be true in the final state.
        /// </summary>
        /// <returns>The number of predicates to solve in the problem</returns>
        public Int32 GoalFactCount
        {
            get
            {
                return this._problem.GoalFacts.Elements.Count;
            }
        }
        /// <summary>
        /// Gets the number of assignments to solve in the problem.
        /// </summary>
        /// <returns>The number of assignments to solve in the problem.</returns>
        public Int32 FunctionalGoalCount
        {
            get
            {
                return this._problem.FunctionalGoals.Elements.Count;
            }
        }
        /// <summary>
        /// Gets a value indicating whether a metric is declared or not.
        /// </summary>
        /// <returns><see langword="true"/> if has a metric; otherwise <see langword="false"/>.</returns>
        public Boolean HasMetric
        {
            get
            {
                return this._problem.Metric != null;
            }
        }

        /// <summary>
        /// Returns the declared objects.
        /// </summary>
        /// <returns>The declared objects.</returns>
        public IEnumerable<IObject<String, String>> GetObjects()
        {
            var xPath = XPathManager.Append(this.XPath, XmlElementName.Objects);
            var cnt = 1;
            foreach (var o in this._problem.Objects.Elements)
            {
                var item = XPathManager.Append(xPath, XmlElementName.Object, cnt);
                yield return new XmlObject(item, o);
                cnt++;
            }
        }
        /// <summary>
        /// Returns the declared facts.
        /// </summary>
        /// <returns>The declared facts.</returns>
        public IEnumerable<IIdentifiedInstance<String, String, String>> GetFacts()
        {
            var xPath = XPathManager.Append(this.XPath, XmlElementName.Facts);
            var cnt = 1;
            foreach (var f in this._problem.Facts.Elements)
            {
                var item = XPathManager.Append(xPath, XmlElementName.Fact, cnt);
                yield return new XmlFactDeclaration(item, f);
                cnt++;
            }
        }
        /// <summary>
        /// Returns the declared variables.
        /// </summary>
        /// <returns>The declared variables.</returns>
        public IEnumerable<IIdentifiedInstance<String, String, String>> GetVariables()
        {
            var xPath = XPathManager.Append(this.XPath, XmlElementName.Variables);
            var cnt = 1;
            foreach (var v in this._problem.Variables.Elements)
            {
                var item = XPathManager.Append(xPath, XmlElementName.Variable, cnt);
                yield return new XmlVariableDeclaration(item, v);
                cnt++;
            }
        }
        /// <summary>
        /// Returns the name of the facts which are initially assumed true.
        /// </summary>
        /// <returns>The name of the facts initially assumed true.</returns>
        public IEnumerable<String> GetInitialFactIds()
        {
            foreach (var i in this._problem.InitialFacts.Elements)
            {
                yield return i.Name;
            }
        }
        /// <summary>
        /// Returns the state variable assignments made initially, typically the positions in the physical space.
        /// </summary>
        /// <returns>The initial state variable assignments.</returns>
        public IEnumerable<IOperation<String>> GetFunctionalInitializations()
        {
            var xPath = XPathManager.Append(this.XPath, XmlElementName.FunctionalInitializations);
            var cnt = 1;
            foreach (var f in this._problem.FunctionalInitializations.Elements)
            {
                var item = XPathManager.Append(xPath, XmlElementName.Operation, cnt);
                yield return new XmlOperation(item, f);
                cnt++;
            }
        }
        /// <summary>
        /// Returns the name of the facts which have to be true in the final state.
        /// </summary>
        /// <returns>The name of the facts which have to be true in the final state.</returns>
        public IEnumerable<String> GetGoalFactIds()
        {
            foreach (var i in this._problem.GoalFacts.Elements)
            {
                yield return i.Name;
            }
        }
        /// <summary>
        /// Returns the assignments which have to hold finally, typically the position the physical world is supposed to have finally.
        /// </summary>
        /// <returns>The assignments which have to hold finally.</returns>
        public IEnumerable<IOperation<String>> GetFunctionalGoals()
        {
            var xPath = XPathManager.Append(this.XPath, XmlElementName.FunctionalGoals);
            var cnt = 1;
            foreach (var f in this._problem.FunctionalGoals.Elements)
            {
                var item = XPathManager.Append(xPath, XmlElementName.Operation, cnt);
                yield return new XmlOperation(item, f);
                cnt++;
            }
        }
        /// <summary>
        /// Returns the metric, i.e. which assignment to minimize or maximize.
        /// </summary>
        /// <returns>The metric.</returns>
        /// <exception cref="InvalidOperationException">The problem doesn't hold a metric.</exception>
        public IMetric<String> GetMetric()
        {
            if (this._problem.Metric == null)
            {
                throw new InvalidOperationException();
            }
            return new XmlMetric(XPathManager.Append(this.XPath, XmlElementName.Metric), this._problem.Metric);
        }
    }
}
