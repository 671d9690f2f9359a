/*
 * An abstract source of accounts with a display name and, optionally, an Active Directory domain.
 * Subclasses supply GetAccounts, and ToString returns the display name so that providers can be
 * shown directly in lists.
 */
namespace Fence.Engine.Entities
{
    public abstract class ProviderBase
    {
        protected string _displayName;
        protected System.DirectoryServices.ActiveDirectory.Domain _domainInfo;

        public string DisplayName
        {
            get { return _displayName; }
        }

        public System.DirectoryServices.ActiveDirectory.Domain DomainInfo
        {
            get { return _domainInfo; }
        }

        public abstract ReadOnlyAccountCollection GetAccounts();

        protected ProviderBase(string displayName)
        {
            // This constructor leaves DomainInfo null.
            _displayName = displayName;
        }

        protected ProviderBase(string displayName, System.DirectoryServices.ActiveDirectory.Domain domainInfo)
        {
            _displayName = displayName;
            _domainInfo = domainInfo;
        }

        public override string ToString()
        {
            return _displayName;
        }

    }
}
