/*
 * Lists user accounts either for a domain or for the local machine, depending on which constructor
 * built the provider.
 */
using Fence.Engine.Modules;
using Fence.Properties;
using System;
using System.DirectoryServices.ActiveDirectory;

namespace Fence.Engine.Entities
{
    public class UsersProvider : ProviderBase
    {
        private ProviderType _providerType;

        public ProviderType ProviderType
        {
            get { return _providerType; }
        }

        public UsersProvider(string displayName)
            : base(displayName)
        {
            _providerType = ProviderType.LocalAccounts;
        }

        /// <summary>
        /// Passing a Domain is what switches GetAccounts onto the domain path.
        /// </summary>
        public UsersProvider(string displayName, Domain domainInfo)
            : base(displayName, domainInfo)
        {
            _providerType = ProviderType.DomainAccounts;
        }

        /// <summary>
        /// Any failure during the lookup is rethrown as a plain Exception whose text comes from a
        /// resource format, filled with the domain name in the domain case and with the caught
        /// error's message. Only that message text is carried over, not the original exception
        /// itself.
        /// </summary>
        public override ReadOnlyAccountCollection GetAccounts()
        {
            ReadOnlyAccountCollection accounts = null;

            if (_providerType == ProviderType.DomainAccounts)
            {
                try
                {
                    accounts = Users.GetUsersForDomain(_domainInfo);
                }
                catch (Exception dEx)
                {
                    throw new Exception(string.Format(Resources.S901909, _domainInfo.Name, dEx.Message));
                }
            }
            else
            {
                try
                {
                    accounts = Users.GetLocalUsers();
                }
                catch (Exception lEx)
                {
                    throw new Exception(string.Format(Resources.S901910, lEx.Message));
                }
            }

            return accounts;
        }
    }
}
