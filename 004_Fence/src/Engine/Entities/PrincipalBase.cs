/*
 * Base type for account principals: it holds an id, account and domain names, a SID and
 * disabled/current-user flags. IsNew stays true while Id is 0. Setting DomainName also derives
 * ShortDomainName, DisplayName falls back to the machine name when there is no domain, and
 * GetSIDAsString turns a binary SID into its "S-..." text.
 */
using System;
using System.Text;
using Fence.Properties;

namespace Fence.Engine.Entities
{
    public abstract class PrincipalBase
    {
        protected int m_nId;
        protected string m_sAccountName;
        protected string m_sDomainName;
        protected string m_sShortDomainName;
        protected string m_sSID;
        protected bool m_bDisabled;
        protected bool m_bCurrentUser;

        public int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }
        public bool IsNew
        {
            get { return m_nId == 0; }
        }

        public string AccountName
        {
            get { return m_sAccountName; }
            set { m_sAccountName = value; }
        }

        public string DomainName
        {
            get { return m_sDomainName; }
            set { 
                    m_sDomainName = value; 
                    // Strips a trailing ".local" ignoring case: "corp.local" becomes "corp", and
                    // "corp.com" is unchanged; the value must not be null, since ToUpper is called
                    // on it.
                    m_sShortDomainName = (m_sDomainName.ToUpper().EndsWith(".LOCAL"))
                        ? m_sDomainName.Substring(0, m_sDomainName.Length - 6)
                        : m_sDomainName; }
        }
        public string ShortDomainName
        {
            get { return m_sShortDomainName; }
        }
        public virtual string DisplayName
        {
            get
            {
                // With an empty or null domain the name is shown as "MACHINE\account", using this
                // computer's name.
                if (String.IsNullOrEmpty(m_sDomainName))return Environment.MachineName + "\\" + m_sAccountName;
                else return m_sDomainName + "\\" + m_sAccountName;
            }
        }
        public string SID
        {
            get { return m_sSID; }
            set { m_sSID = value; }
        }

        public bool IsCurrentUser
        {
            get { return m_bCurrentUser; }
            set { m_bCurrentUser = value; }
        }

        public bool Disabled
        {
            get { return m_bDisabled; }
            set { m_bDisabled = value; }
        }

        protected PrincipalBase(string AccountName)
        {
            m_sAccountName = AccountName;
        }

        /// <summary>
        /// Converts a binary SID: byte 0 revision, byte 1 sub-authority count, bytes 2-7
        /// big-endian identifier authority, then little-endian 4-byte sub-authorities from byte 8.
        /// </summary>
        public static string GetSIDAsString(byte[] sid)
        {
            System.Text.StringBuilder sidString = new System.Text.StringBuilder();
            sidString.Append("S-");
            sidString.Append(sid[0].ToString());
            int dashCount;
            int index;

            // If either of the two high authority bytes is nonzero, all six are printed as 12 hex
            // digits after "0x"; otherwise only bytes 4-7 are printed, as a decimal number.
            if ((sid[2] != 0) || (sid[3] != 0))
            {
                string strSid = String.Format("0x{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}", (short)sid[2], (short)sid[3], (short)sid[4], (short)sid[5], (short)sid[6], (short)sid[7]);
                sidString.Append("-");
                sidString.Append(strSid);
            }
            else
            {
                // The cast to long before the first shift keeps a byte 4 of 128 or more from
                // turning the value negative; bytes 00 00 00 05 give 5.
                long strSid = ((long)sid[4] << 24) + (sid[5] << 16) + (sid[6] << 8) + sid[7];
                sidString.Append("-");
                sidString.Append(strSid.ToString());
            }

            dashCount = (Convert.ToInt32(sid[1]));

            index = 0;
            // Example: {1,2,0,0,0,0,0,5, 21,0,0,0, 32,0,0,0} gives "S-1-5-21-32"; the array needs
            // at least 8 + 4 × count bytes, or BitConverter throws.
            for (int i = 0; i < dashCount; i++)
            {
                index = 8 + (i * 4);
                // BitConverter reads in machine byte order, which matches the little-endian layout
                // on little-endian machines.
                uint strSidPart = BitConverter.ToUInt32(sid, index);
                sidString.Append("-");
                sidString.Append(strSidPart.ToString());
            }
            return (sidString.ToString());
        }

        public override string ToString()
        {
            // The current user gets a resource-defined suffix; the "# " prefix marks a disabled
            // account only when it is not the current user.
            if (m_bCurrentUser) return m_sAccountName + " " + Resources.S901914;
            return ((m_bDisabled)?"# ":String.Empty) + m_sAccountName;
        }
        
    }
}
