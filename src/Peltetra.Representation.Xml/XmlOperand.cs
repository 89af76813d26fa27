/*
 * Presents an internal operand through IOperand. Which accessor is usable depends on which part of
 * the internal operand is set: VariableId, ConstantValue and Operation each throw
 * InvalidOperationException when their part is null, so callers check Type first.
 */
using System;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlOperand : XmlLocatable, IOperand<string>
    {
        #region Fields

        private readonly InternalOperand _operand;

        #endregion

        #region Constructors

        internal XmlOperand(string xpath, InternalOperand operand)
            : base(xpath)
        {
            _operand = operand;
        }

        #endregion

        public OperandType Type
        {
            get { return _operand.Type; }
        }

        public string VariableId
        {
            get
            {
                // The test is on the part itself, not on Type.
                if (_operand.Variable == null) throw new InvalidOperationException();
                return _operand.Variable.Name;
            }
        }

        public float ConstantValue
        {
            get
            {
                if (_operand.Constant == null) throw new InvalidOperationException();
                return _operand.Constant.Value;
            }
        }

        public IOperation<string> Operation
        {
            get
            {
                if (_operand.Operation == null) throw new InvalidOperationException();
                // A new operation wrapper is created on each read, located at this operand's path
                // plus the operation element.
                return new XmlOperation(XPathManager.Append(XPath, XmlElementName.Operation), _operand.Operation);
            }
        }
    }
}
