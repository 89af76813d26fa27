/*
 * Wraps one parsed operator record and exposes it through the operator interface, reading straight
 * from that record on every call. The count properties return the sizes of its element lists. The
 * Get methods walk those same lists lazily: those that return objects build an XPath for each
 * element under this operator's own path and wrap the element in a matching locatable type, while
 * the id methods yield bare names. Nothing is cached, so each enumeration builds fresh wrappers
 * and sees the record's current contents.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
	/// <summary>
	/// Terminoloji ontolojisinde önemli objelerden bir tanesidir.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class XmlOperator : XmlLocatable, IOperator<string, string, string, string, string, string, string>, IIdentified<string>
	{
		#region Fields

		/// <summary>
		/// Objenin ta kendisi.İçinde tanımlanmış tüm bilgileri içerir.
		/// </summary>
		private readonly InternalOperator _operator;

		#endregion

		#region Constructors

		/// <summary>
		/// İlgili parametreler ile initialize işlemini gerçekleştirir.
		/// </summary>
		/// <param name="xpath">Gerekli Xpath</param>
		/// <param name="op"><see cref="InternalOperator"/> </param>
		internal XmlOperator(string xpath, InternalOperator op)
			: base(xpath)
		{
			// The record is stored by reference with no check. Every property and method
			// dereferences it, so a null record fails only when one of them is first used.
			_operator = op;
		}

		#endregion

		#region Properties

		public string Id
		{
			get { return _operator.Name; }
		}

		public int ParameterCount
		{
			get { return _operator.Parameters.Elements.Count; }
		}

		public int FactCount
		{
			get { return _operator.Facts.Elements.Count; }
		}

		public int VariableCount
		{
			get { return _operator.Variables.Elements.Count; }
		}

		public int PreconditionCount
		{
			get { return _operator.Preconditions.Elements.Count; }
		}

		public int FunctionalPreconditionCount
		{
			get { return _operator.FunctionalPreconditions.Elements.Count; }
		}

		public int DeletionCount
		{
			get { return _operator.Deletions.Elements.Count; }
		}

		public int AdditionCount
		{
			get { return _operator.Additions.Elements.Count; }
		}

		public int FunctionalEffectCount
		{
			get { return _operator.FunctionalEffects.Elements.Count; }
		}

		#endregion

		#region IOperator<AttributeType> Members

		/// <summary>
		/// This is an iterator, so neither XPath nor wrapper is built until the caller enumerates.
		/// Each pass starts again from index 1.
		/// </summary>
		public IEnumerable<IObject<string, string>> GetParameters()
		{
			// The list-level path is built once, and each element's path is appended to it with a
			// position counted from 1, as XPath numbers positions. For example, the third
			// parameter gets index 3 under the Parameters element.
			string xpath = XPathManager.Append(XPath, XmlElementName.Parameters);
			int index = 1;
			foreach (InternalObjectDeclaration element in _operator.Parameters.Elements)
			{
				string xp = XPathManager.Append(xpath, XmlElementName.Object, index);
				yield return new XmlObject(xp, element);
				index++;
			}
		}

		public IEnumerable<IIdentifiedInstance<string, string, string>> GetFacts()
		{
			string xpath = XPathManager.Append(XPath, XmlElementName.Facts);
			int index = 1;
			foreach (InternalFactDeclaration element in _operator.Facts.Elements)
			{
				string xp = XPathManager.Append(xpath, XmlElementName.Fact, index);
				yield return new XmlFactDeclaration(xp, element);
				index++;
			}
		}

		/// <summary>
		/// Tanımlanmış değişkenleri döndürür.
		/// </summary>
		public IEnumerable<IIdentifiedInstance<string, string, string>> GetVariables()
		{
			string xpath = XPathManager.Append(XPath, XmlElementName.Variables);
			int index = 1;
			foreach (InternalVariableDeclaration element in _operator.Variables.Elements)
			{
				string xp = XPathManager.Append(xpath, XmlElementName.Variable, index);
				yield return new XmlVariableDeclaration(xp, element);
				index++;
			}
		}

		/// <summary>
		/// Preconditions, deletions and additions hold only named references, so just their names
		/// are yielded, with no XPath or wrapper built. The order matches the stored element list.
		/// </summary>
		public IEnumerable<string> GetPreconditionIds()
		{
			foreach (InternalNamed element in _operator.Preconditions.Elements)
			{
				yield return element.Name;
			}
		}

		public IEnumerable<IOperation<String>> GetFunctionalPreconditions()
		{
			// Functional preconditions and functional effects use the same scheme. Each entry
			// becomes an operation element indexed from 1 under its own container element, so
			// identical operations in the two lists still get different paths.
			string mxpath = XPathManager.Append(XPath, XmlElementName.FunctionalPreconditions);
			int index = 1;
			foreach (InternalOperation element in _operator.FunctionalPreconditions.Elements)
			{
				string xpath = XPathManager.Append(mxpath, XmlElementName.Operation, index);
				yield return new XmlOperation(xpath, element);
				index++;
			}
		}

		public IEnumerable<string> GetDeletionIds()
		{
			foreach (InternalNamed element in _operator.Deletions.Elements)
			{
				yield return element.Name;
			}
		}

		public IEnumerable<string> GetAdditionIds()
		{
			foreach (InternalNamed element in _operator.Additions.Elements)
			{
				yield return element.Name;
			}
		}

		public IEnumerable<IOperation<String>> GetFunctionalEffects()
		{
			string mxpath = XPathManager.Append(XPath, XmlElementName.FunctionalEffects);
			int index = 1;
			foreach (InternalOperation element in _operator.FunctionalEffects.Elements)
			{
				string xpath = XPathManager.Append(mxpath, XmlElementName.Operation, index);
				yield return new XmlOperation(xpath, element);
				index++;
			}
		}

		#endregion
	}
}
