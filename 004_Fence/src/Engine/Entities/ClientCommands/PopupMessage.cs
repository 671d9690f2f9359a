/*
 * A popup command that carries a header text and a message, both stored as attributes on the
 * command element.
 */
using System.Xml;

namespace Fence.Engine.Entities.ClientCommands
{
    public sealed class PopupMessage : ClientCommandBase
    {
        private string _headerText;
        private string _message;

        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        protected override void OnReadXml(XmlReader reader)
        {
            // GetAttribute returns null for a missing attribute, so an element that lacks either
            // attribute leaves that field null.
            _headerText = reader.GetAttribute("headerText");
            _message = reader.GetAttribute("message");
        }

        protected override void OnWriteXml(XmlWriter writer)
        {
            // These attribute names must match the ones read in OnReadXml for a round trip to
            // work.
            writer.WriteAttributeString("headerText", _headerText);
            writer.WriteAttributeString("message", _message);
        }
    }
}
