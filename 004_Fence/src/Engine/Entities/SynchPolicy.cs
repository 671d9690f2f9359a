/*
 * Carries one policy in a synchronisation exchange: a state together with gzip-compressed settings
 * text. An instance is built from a local Policy (settings exported through FilterClass), as a
 * deleted marker holding only a Guid, or from an XML element. WriteXml emits a "profile" element
 * whose attributes depend on the state. Id comes from the wrapped Policy when there is one, and
 * otherwise from _id.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security;
using System.Runtime.InteropServices;
using System.Web;
using Fence.Engine.Modules;
using FilteringCLI;
using Fence.Properties;
using Microsoft.Win32;
using Fence.Engine.Entities;
using Fence.Engine.Tools;

namespace Fence.Engine.Entities
{
    [Serializable]
    public class SynchPolicy : IXmlSerializable
    {
        #region Fields

        private Guid _id;
        /// <summary>
        /// UTF-8 settings text compressed with gzip; null for deleted markers.
        /// </summary>
        private byte[] _settings;
        private SynchPolicyState _state;
        private Policy _policy;

        #endregion Fields

        #region Constructors

        private SynchPolicy()
        {

        }

        public SynchPolicy(Policy policy)
        {
            _policy = policy;
            // Id reads _policy.Id, so _policy must be assigned before the settings are exported.
            SetSettings(GetInternalSettings(Id));
        }

        public static SynchPolicy CreateDeletedPolicy(Guid guid) 
        {
            // A deleted marker carries no settings, so GetSettingsAsString returns null for it.
            return new SynchPolicy() { _id = guid, _state = SynchPolicyState.Deleted};
        }

        public static SynchPolicy CreateFromReadXml(XmlReader reader)
        {
            var policy = new SynchPolicy();
            policy.ReadXml(reader);
            return policy;
        }

        #endregion Constructors

        #region Properties

        public Guid Id
        {
            get { return _policy == null ? _id : _policy.Id; }
        }

        public SynchPolicyState State
        {
            get { return _state; }
            set { _state = value; }
        }

        #endregion Properties

        #region Methods

        private string GetInternalSettings(Guid id)
        {
            var filterClass = new FilterClass();
            filterClass.Init();
            char[] chars = new char[] { ' ', '\n', '\r', '\t' };
            string settings = filterClass.ExportPolicySettings(id);
            filterClass.Disconnect();
            // Trims spaces, tabs and line breaks at both ends, so surrounding whitespace does not
            // become part of the stored text or its hash.
            return settings.Trim(chars);
        }

        private void SetSettings(string text)
        {
            _settings = GZip.Compress(Encoding.UTF8.GetBytes(text));
        }

        private void SetSettings(byte[] data)
        {
            // Bytes taken from XML are stored as received and are treated as already compressed.
            _settings = data;
        }

        public byte[] GetSettings()
        {
            return _settings;
        }

        public string GetSettingsAsString()
        {
            if (_settings != null) return Encoding.UTF8.GetString(GZip.Decompress(GetSettings()));
            return null;
        }

        public byte[] GetHash()
        {
            // MD5 of the decompressed text; in the None state it is sent instead of the settings.
            return HashMaker.MakeMD5(GetSettingsAsString());
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // "action" is read first because it decides which other attributes the element has:
            // Deleted has only clientId, while the other states have settings as Base64 plus
            // clientId.
            _state = (SynchPolicyState)Convert.ToInt32(reader.GetAttribute("action"));
            if (_state == SynchPolicyState.Deleted)
            {
                _id = new Guid(reader.GetAttribute("clientId"));
                return;
            }
            else
            {
                SetSettings(Convert.FromBase64String(reader.GetAttribute("settings")));
            }

            _id = new Guid(reader.GetAttribute("clientId"));
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("profile");
            writer.WriteAttributeString("action", ((int)_state).ToString());

            // New and Changed send the settings without a clientId, Deleted sends only the
            // clientId, and None sends the clientId with the settings hash.
            switch (_state)
            {
                case SynchPolicyState.New:
                    writer.WriteAttributeString("settings", Convert.ToBase64String(GetSettings()));
                    break;
                case SynchPolicyState.Changed:
                    writer.WriteAttributeString("settings", Convert.ToBase64String(GetSettings()));
                    break;
                case SynchPolicyState.Deleted:
                    writer.WriteAttributeString("clientId", Id.ToString());
                    break;
                case SynchPolicyState.None:
                    writer.WriteAttributeString("clientId", Id.ToString());
                    writer.WriteAttributeString("hash", Convert.ToBase64String(GetHash()));
                    break;
            }
            // A reference comparison rather than Policy.Equals, so only the same instance as
            // AppData.DefaultPolicy is marked current="1".
            if(ReferenceEquals(_policy, AppData.DefaultPolicy)) writer.WriteAttributeString("current", "1");

            writer.WriteEndElement();
        }

        #endregion Methods
    }
}
