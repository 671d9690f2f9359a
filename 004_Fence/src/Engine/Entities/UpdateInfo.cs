/*
 * An immutable description of an available update: its version, whether it is critical, and a
 * download link, all fixed at construction.
 */
namespace Fence.Engine.Entities
{
    public class UpdateInfo
    {
        protected ClientVersion m_nVersion;
        protected System.Boolean m_bIsCritical;
        protected string m_sDownloadLink;

        public virtual ClientVersion Version
        {
            get { return m_nVersion; }
        }

        public virtual System.Boolean IsCritical
        {
            get { return m_bIsCritical; }
        }

        public virtual string DownloadLink
        {
            get { return m_sDownloadLink; }
        }

        /// <summary>
        /// Empty means version value 0, not critical, and an empty link; because each access
        /// creates a new instance, comparing two Empty results by reference never matches.
        /// </summary>
        public static UpdateInfo Empty
        {
            // A new instance is made on each access.
            get { return new UpdateInfo((ClientVersion)0, false, string.Empty); }
        }

        public UpdateInfo(ClientVersion Version, System.Boolean IsCritical, string DownloadLink)
        {
            this.m_nVersion = Version;
            this.m_bIsCritical = IsCritical;
            this.m_sDownloadLink = DownloadLink;
        }
    }
}
