/*
 * Presents an internal domain through the IDomain interface, wrapping each type, predicate,
 * function and operator in its own object on request. Each wrapper gets a path built from this
 * domain's path, the list element name and a position counted from 1, so it points at its element
 * in the input. The Get methods are iterators: each enumeration walks the internal lists again and
 * creates new wrappers.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlDomain : XmlLocatable, IDomain<string, string, string, string, string, string, string>
    {
        #region Fields

        private readonly InternalDomain _domain;

        #endregion

        #region Constructors

        /// <summary>
        /// The domain's path selects the domain element by its name attribute under the definition
        /// element; domain.Name is read here, so a null domain fails at construction.
        /// </summary>
        internal XmlDomain(InternalDomain domain)
            : base(XPathManager.Append(XPathManager.Create(XmlElementName.Definition), XmlElementName.Domain, XmlAttributeName.Name, domain.Name))
        {
            _domain = domain;
        }

        #endregion

        public string Id
        {
            get { return _domain.Name; }
        }

        /// <summary>
        /// The counts read the internal lists on each access and so follow any change to them.
        /// </summary>
        public int TypeCount
        {
            get { return _domain.Types.Elements.Count; }
        }

        public int PredicateCount
        {
            get { return _domain.Predicates.Elements.Count; }
        }

        public int FunctionCount
        {
            get { return _domain.Functions.Elements.Count; }
        }

        public int OperatorCount
        {
            get { return _domain.Operators.Elements.Count; }
        }

        public IEnumerable<IType<string>> GetTypes()
        {
            string xpath = XPathManager.Append(XPath, XmlElementName.Types);
            // Positions start at 1, as XPath positions do: the third type gets position 3.
            int position = 1;
            foreach (InternalTypeDeclaration type in _domain.Types.Elements)
            {
                yield return new XmlType(XPathManager.Append(xpath, XmlElementName.Type, position), type);
                position++;
            }
        }

        public IEnumerable<ISignature<string, string, string>> GetPredicates()
        {
            return GetSignatures(_domain.Predicates.Elements, XmlElementName.Predicates, XmlElementName.Predicate);
        }

        public IEnumerable<ISignature<string, string, string>> GetFunctions()
        {
            return GetSignatures(_domain.Functions.Elements, XmlElementName.Functions, XmlElementName.Function);
        }

        public IEnumerable<IOperator<string, string, string, string, string, string, string>> GetOperators()
        {
            string xpath = XPathManager.Append(XPath, XmlElementName.Operators);
            int position = 1;
            foreach (InternalOperator op in _domain.Operators.Elements)
            {
                yield return new XmlOperator(XPathManager.Append(xpath, XmlElementName.Operator, position), op);
                position++;
            }
        }

        /// <summary>
        /// Shared by GetPredicates and GetFunctions, which differ only in the list and element
        /// names passed in.
        /// </summary>
        private IEnumerable<ISignature<string, string, string>> GetSignatures(List<InternalSignature> signatures, string listName, string elementName)
        {
            string xpath = XPathManager.Append(XPath, listName);
            int position = 1;
            foreach (InternalSignature signature in signatures)
            {
                yield return new XmlSignature(XPathManager.Append(xpath, elementName, position), signature);
                position++;
            }
        }
    }
}
