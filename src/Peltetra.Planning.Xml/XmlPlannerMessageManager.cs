/*
 * Converts diagnostics from translation and XML parsing into XmlPlannerMessage entries gathered in
 * one collection. Translation messages point at their source through an XPath: the manager picks
 * the domain or problem document by XPath prefix, narrows the path to the exact child element when
 * the message has a position, and asks the loaded document for line and column. Parser errors
 * already carry line and column and are tied to a file by comparing their stream with the parser's
 * streams. Inequality messages and plain errors carry no location. The translation-message AddAll
 * loads both documents before any line lookup.
 */
using System;
using System.Xml;
using Peltetra.Representation;
using Peltetra.Representation.Xml;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    internal sealed class XmlPlannerMessageManager
    {
        private readonly XmlPlanner _planner;
        private readonly XmlPlannerMessageCollection _messages;
        private readonly XmlDocumentWithLineInfo _domainDocument;
        private readonly XmlDocumentWithLineInfo _problemDocument;
        private readonly string _domainRootXPath;
        private readonly string _problemRootXPath;

        internal XmlPlannerMessageManager(XmlPlanner planner)
        {
            _planner = planner;
            _messages = new XmlPlannerMessageCollection();
            _domainDocument = new XmlDocumentWithLineInfo(_planner.DomainPath);
            // When both paths are equal the problem document is the same instance, so XPath
            // lookups for either file read one document.
            if (_planner.DomainAndProblemPathsAreEqual)
            {
                // DO NOT reload the document. Faster this way.
                _problemDocument = _domainDocument;
            }
            else
            {
                _problemDocument = new XmlDocumentWithLineInfo(_planner.ProblemPath);
            }
            // Both root XPaths start at the definition element. A message's XPath is tested
            // against these prefixes to decide whether it belongs to the domain or the problem
            // file.
            string definitionXPath = XPathManager.Create(
                XmlElementName.Definition);
            _domainRootXPath = XPathManager.Append(
                definitionXPath, XmlElementName.Domain);
            _problemRootXPath = XPathManager.Append(
                definitionXPath, XmlElementName.Problem);
        }

        internal XmlPlannerMessageCollection Collection
        {
            get
            {
                return _messages;
            }
        }

        /// <summary>
        /// Used for failures with no position in either file, such as a missing domain or problem
        /// definition reported by the translator.
        /// </summary>
        internal void AddError(string text)
        {
            _messages.Add(new XmlPlannerMessageWithoutFileInfo(
                XmlPlannerMessageType.Error, text));
        }

        /// <summary>
        /// Semantic warnings become warnings, semantic errors become errors, syntactic errors
        /// become parser errors, and any other translation type falls back to error.
        /// </summary>
        private static XmlPlannerMessageType GetMessageType(Translation.MessageType type)
        {
            switch (type)
            {
                case Peltetra.Translation.MessageType.SemanticWarning:
                    return XmlPlannerMessageType.Warning;

                case Peltetra.Translation.MessageType.SemanticError:
                    return XmlPlannerMessageType.Error;

                case Peltetra.Translation.MessageType.SyntacticError:
                    return XmlPlannerMessageType.ParserError;

                default:
                    return XmlPlannerMessageType.Error;
            }
        }
        /// <summary>
        /// Narrows an XPath from the message source to the child element the message's position
        /// refers to. The code picks the child path: objects, facts under preconditions, deletions,
        /// additions, initial facts or goal facts, parameters, or variables. For example,
        /// InexistentDeletionFact with position 2 appends Deletions, then Fact at position 2. Codes
        /// not listed leave the XPath unchanged.
        /// </summary>
        private static string AppendPosition<S>(
            string xpath,
            int position,
            S source,
            Peltetra.Translation.MessageCode code)
        {
            string result = xpath;

            switch (code)
            {
                case MessageCode.ArgumentTypeMismatch:
                case MessageCode.InexistentObject:
                    result = XPathManager.Append(
                        xpath, XmlElementName.Object, position);
                    break;

                case MessageCode.FactPreconditionAlreadyPresent:
                case MessageCode.FactPreconditionAlreadyAdded:
                case MessageCode.InexistentPreconditionFact:
                    result = XPathManager.Append(
                        xpath, XmlElementName.Preconditions, XmlElementName.Fact, position);
                    break;

                case MessageCode.FactDeletionAlreadyPresent:
                case MessageCode.FactDeletionAlreadyAdded:
                case
                    MessageCode.FactDeletionWillBeAlreadyPresent:
                case MessageCode.InexistentDeletionFact:
                    result = XPathManager.Append(
                        xpath, XmlElementName.Deletions, XmlElementName.Fact, position);
                    break;

                case MessageCode.FactAdditionAlreadyRequired:
                case MessageCode.FactAdditionAlreadyPresent:
                case
                    MessageCode.FactAdditionWillBeAlreadyPresent:
                case MessageCode.InexistentAdditionFact:
                    result = XPathManager.Append(
                        xpath, XmlElementName.Additions, XmlElementName.Fact, position);
                    break;

                case MessageCode.InitialFactAlreadyPresent:
                case MessageCode.InexistentInitialFact:
                    result = XPathManager.Append(
                        xpath, XmlElementName.InitialFacts, XmlElementName.Fact, position);
                    break;

                case
                    MessageCode.GoalFactAlreadyPresent:
                case
                    MessageCode.UnreachableGoal:
                case MessageCode.InexistentGoalFact:
                    result = XPathManager.Append(
                       xpath, XmlElementName.GoalFacts, XmlElementName.Fact, position);
                    break;

                case
                    MessageCode.NullParameter:
                case MessageCode.InexistentParameterType:
                case MessageCode.ParameterIdAlreadyUsed:
                    // The type test is exact, so only a source whose runtime type is XmlOperator
                    // gets Parameters then Object at the position. Any other source, including a
                    // subclass, gets a Parameter element at the position.
                    if (source.GetType().Equals(typeof(Peltetra.Representation.Xml.XmlOperator)))
                    {
                        result = XPathManager.Append(
                            xpath, XmlElementName.Parameters, XmlElementName.Object, position);
                    }
                    else
                    {
                        result = XPathManager.Append(
                            xpath, XmlElementName.Parameter, position);
                    }
                    break;

                case
                    MessageCode.VariableAlreadyDefined:
                case MessageCode.NullVariable:
                    result = XPathManager.Append(
                        xpath, XmlElementName.Variables, XmlElementName.Variable, position);
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps each translation message to a located message. The source's XPath picks the
        /// document and file type, a positioned message has its XPath narrowed by AppendPosition,
        /// and the document gives line and column for the resulting path. The text comes from
        /// Resources by message code.
        /// </summary>
        private void AddAll<S>(Peltetra.Translation.MessageCollection<S> messages)
        {
            Resources resources = _planner.Resources;
            XmlDocumentWithLineInfo document = null;
            XmlPlannerMessageFileType type = XmlPlannerMessageFileType.Domain;
            string xpath;
            System.Xml.IXmlLineInfo lineInfo;

            foreach (Peltetra.Translation.Message<S> message in messages)
            {
                xpath = (message.Source as Representation.Xml.XmlLocatable).XPath;

                if (xpath.StartsWith(_domainRootXPath))
                {
                    document = _domainDocument;
                    type = XmlPlannerMessageFileType.Domain;
                }
                else
                    if (xpath.StartsWith(_problemRootXPath))
                    {
                        document = _problemDocument;
                        type = XmlPlannerMessageFileType.Problem;
                    }

                // Only positioned messages are narrowed; all others are reported at the source
                // element itself.
                if (message.HasPosition)
                {
                    xpath = AppendPosition(xpath, message.Position, message.Source, message.Code);
                }

                lineInfo = document.GetLineInfo(xpath);
                _messages.Add(new XmlPlannerMessageWithFileInfo(
                    GetMessageType(message.Type),
                    resources.GetMessage(message.Code),
                    type,
                    document.Path,
                    lineInfo.LineNumber,
                    lineInfo.LinePosition));
            }
        }
        /// <summary>
        /// Overload for inequality predicate messages: they are added as errors without file info,
        /// with text built by Resources from the code and the predicate.
        /// </summary>
        private void AddAll(
            Peltetra.Translation.MessageCollection<Peltetra.Translation.InequalityPredicate<string,string>> messages)
        {
            Resources resources = _planner.Resources;
            foreach (Peltetra.Translation.Message<Peltetra.Translation.InequalityPredicate<string,string>> m in messages)
            {
                _messages.Add(new XmlPlannerMessageWithoutFileInfo(
                    XmlPlannerMessageType.Error,
                    resources.GetInequalityMessage(m.Code, m.Source)));
            }
        }
        /// <summary>
        /// Entry point for translation results. Both documents are loaded first because line lookup
        /// in the generic AddAll reads them. Categories are added in a fixed order, from domain
        /// messages through inequality messages.
        /// </summary>
        internal void AddAll(Translation.MessageManager<string,string,string,string,string,string,string> messages)
        {
            _domainDocument.Load();
            _problemDocument.Load();

            AddAll(messages.DomainMessages);
            AddAll(messages.FactMessages);
            AddAll(messages.FunctionMessages);
            AddAll(messages.MetricMessages);
            AddAll(messages.ObjectMessages);
            AddAll(messages.OperandMessages);
            AddAll(messages.OperationMessages);
            AddAll(messages.OperatorMessages);
            AddAll(messages.PredicateMessages);
            AddAll(messages.ProblemMessages);
            AddAll(messages.TypeMessages);
            AddAll(messages.VariableMessages);
            AddAll(messages.InequalityPredicateMessages);
        }

        /// <summary>
        /// Parser errors already carry line and column, so only the file is resolved, by comparing
        /// each error's stream reference with the parser's domain and problem streams. When domain
        /// and problem share one stream, the domain test comes first and such errors are reported
        /// against the domain path.
        /// </summary>
        internal void AddAll(Peltetra.Representation.Xml.XmlErrorInfoCollection errors)
        {
            Peltetra.Representation.Xml.XmlParser parser = _planner.Parser;
            System.IO.Stream domainStream = parser.DomainStream, problemStream = parser.ProblemStream;
            // Type and path keep their last values between errors. An error from neither stream
            // reuses the previous error's file, or Domain with a null path if it comes first.
            XmlPlannerMessageFileType type = XmlPlannerMessageFileType.Domain;
            string filePath = null;

            foreach (Peltetra.Representation.Xml.XmlErrorInfo error in errors)
            {
                if (error.Stream == domainStream)
                {
                    type = XmlPlannerMessageFileType.Domain;
                    filePath = _planner.DomainPath;
                }
                else
                    if (error.Stream == problemStream)
                    {
                        type = XmlPlannerMessageFileType.Problem;
                        filePath = _planner.ProblemPath;
                    }
                _messages.Add(new XmlPlannerMessageWithFileInfo(
                    XmlPlannerMessageType.Error,
                    error.Message,
                    type,
                    filePath,
                    error.LineNumber,
                    error.LinePosition));
            }
        }
    }
}
