/*
 * Holds license counters, a creation date, an activation flag and a license type, all filled from
 * attributes of an XML element. Reading is the only direction supported: ReadXml converts each
 * attribute into its field, and WriteXml throws NotSupportedException, so XmlSerializer can
 * deserialize the type but not serialize it.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Fence.Engine.Modules;

namespace Fence.Engine.Entities
{
    [Serializable]
    public class License : IXmlSerializable
    {
        #region Fields

        private int _id;
        private int _workDays;
        private int _trialDays;
        private int _slotsCount;
        private int _slotsLeft;
        /// <summary>
        /// Read from the XML as the 64-bit value produced by DateTime.ToBinary, which keeps the
        /// Kind together with the ticks.
        /// </summary>
        private DateTime _createDate;
        private bool _isActivated;
        private LicenseType _licenseType;
        #endregion

        #region Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int WorkDays
        {
            get { return _workDays; }
            set { _workDays = value; }
        }

        public int TrialDays
        {
            get { return _trialDays; }
            set { _trialDays = value; }
        }

        public int SlotsCount
        {
            get { return _slotsCount; }
            set { _slotsCount = value; }
        }

        public int SlotsLeft
        {
            get { return _slotsLeft; }
            set { _slotsLeft = value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        public bool IsActivated
        {
            get { return _isActivated; }
            set { _isActivated = value; }
        }

        public LicenseType LicenseType
        {
            get { return _licenseType; }
            set { _licenseType = value; }
        }
        #endregion

        #region Methods
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable answer when no schema is supplied.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Convert.ToInt32 turns a missing (null) attribute into 0, while non-numeric text
            // throws FormatException; the same holds for the other integer attributes.
            _id = Convert.ToInt32(reader.GetAttribute("id"));
            _workDays = Convert.ToInt32(reader.GetAttribute("workDays"));
            _trialDays = Convert.ToInt32(reader.GetAttribute("trialDays"));
            _slotsCount = Convert.ToInt32(reader.GetAttribute("slotsCount"));
            _slotsLeft = Convert.ToInt32(reader.GetAttribute("slotsLeft"));
            // A missing or zero attribute gives DateTime.FromBinary(0), which is
            // DateTime.MinValue.
            _createDate = DateTime.FromBinary(Convert.ToInt64(reader.GetAttribute("createDate")));
            // Convert.ToBoolean accepts "True"/"False" in any case and returns false when the
            // attribute is missing; text such as "1" throws FormatException.
            _isActivated = Convert.ToBoolean(reader.GetAttribute("isActivated"));
            // The cast does not validate, so an integer with no matching LicenseType member is
            // stored as it is.
            _licenseType = (LicenseType)Convert.ToInt32(reader.GetAttribute("licenseType"));
        }

        public void WriteXml(XmlWriter writer)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
