/*
 * Presents an internal operation through IOperation, converting its symbol to an OperationType
 * with XmlOperationTypeConverter on every read of Type. Operands are wrapped lazily, one new
 * XmlOperand per operand per enumeration.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlOperation : XmlLocatable, IOperation<string>
    {
        #region Fields

        private readonly InternalOperation _operation;

        #endregion

        #region Constructors

        internal XmlOperation(string xpath, InternalOperation operation)
            : base(xpath)
        {
            _operation = operation;
        }

        #endregion

        public OperationType Type
        {
            get { return XmlOperationTypeConverter.FromXml(_operation.Symbol); }
        }

        public int OperandCount
        {
            get { return _operation.Operands.Count; }
        }

        public IEnumerable<IOperand<string>> GetOperands()
        {
            int position = 1;
            foreach (InternalOperand operand in _operation.Operands)
            {
                // Each operand's path is this operation's path plus the operand element at its
                // position counted from 1, so the second operand gets position 2.
                string xpath = XPathManager.Append(XPath, XmlElementName.Operand, position);
                yield return new XmlOperand(xpath, operand);
                position++;
            }
        }
    }
}
