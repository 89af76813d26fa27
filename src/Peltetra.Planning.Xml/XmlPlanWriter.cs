/*
 * Writes a plan as indented XML to a stream. The constructor opens a definition root holding a
 * plan element. Each Write adds one action element with an operator attribute and one object child
 * per argument. Close finishes the document. Call the constructor first, then Write once per
 * action in plan order, then Close.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using Peltetra.Representation;

namespace Peltetra.Planning.Xml
{
  internal sealed class XmlPlanWriter
  {
    private readonly XmlWriter _writer;

    internal XmlPlanWriter(Stream stream, Encoding encoding)
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      // Closing the writer also closes the stream passed in.
      settings.CloseOutput = true;
      settings.Encoding = encoding;
      settings.Indent = true;
      settings.IndentChars = "  ";
      this._writer = XmlWriter.Create(stream, settings);

      // The XML declaration is written with standalone="yes".
      this._writer.WriteStartDocument(true);
      this._writer.WriteStartElement("definition");
      this._writer.WriteStartElement(XmlPlanElementName.Plan);
    }

    internal void Write(IInstance<string, string> action)
    {
      String signatureId = action.SignatureId;

      this._writer.WriteStartElement(XmlPlanElementName.Action);
      this._writer.WriteAttributeString(XmlPlanAttributeName.Operator, signatureId);

      foreach (String argument in action.GetArgumentIds())
      {
        this._writer.WriteStartElement(XmlPlanElementName.Object);
        this._writer.WriteAttributeString(XmlPlanAttributeName.Name, argument);
        this._writer.WriteEndElement();
      }

      this._writer.WriteEndElement();
    }

    internal void Close()
    {
      // Ending the document closes the plan and definition elements that are still open.
      this._writer.WriteEndDocument();
      this._writer.Close();
    }
  }
}
