/*
 * Serializes client commands as XML elements named after the concrete runtime type, and subclasses
 * add content through the OnWriteXml and OnReadXml hooks. WriteXml and GetXML produce that
 * element. ReadXml accepts only a reader positioned on an element whose name matches the runtime
 * type.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Fence.Engine.Entities.ClientCommands
{
    public abstract class ClientCommandBase : IXmlSerializable
    {
        public string GetXML()
        {
            using (var stream = new MemoryStream())
            {
                var xmlWriter = XmlWriter.Create(new StreamWriter(stream, Encoding.UTF8));
                WriteXml(xmlWriter);
                // The writer buffers its output, so it must be flushed before the stream is
                // rewound; otherwise the text read back would be incomplete.
                xmlWriter.Flush();
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public XmlSchema GetSchema()
        {
            throw new System.NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader.Name != GetType().Name)
                throw new System.InvalidOperationException(Properties.Resources.S901903);
            OnReadXml(reader);
        }

        protected virtual void OnReadXml(XmlReader reader)
        {

        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(GetType().Name);
            OnWriteXml(writer);
            writer.WriteEndElement();
        }

        protected virtual void OnWriteXml(XmlWriter writer)
        {

        }

    }
}
