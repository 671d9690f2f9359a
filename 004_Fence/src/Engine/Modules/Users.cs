/*
 * Lists account providers: the local machine, plus one per Active Directory domain found. It loads
 * user accounts for the local machine through WMI, or for a domain through an LDAP search. Each
 * user gets its SID, a disabled flag and whether it is the account running the process. Domains,
 * local users and each domain's users are cached in static fields on first success and never
 * cleared here, so later calls return the same data for the life of the process.
 */
using Fence.Engine.Entities;
using Fence.Engine.Tools;
using Fence.Properties;
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Management;
using System.Security.Principal;
using System.Text;

namespace Fence.Engine.Modules
{
	public static class Users
	{
		#region Static members
		private static System.DirectoryServices.ActiveDirectory.DomainCollection _CACHE_DOMAINS = null;
		private static AccountCollection _CACHE_LOCAL_USERS = null;
        private static System.Collections.Generic.Dictionary<string, AccountCollection> _CACHE_DOMAIN_USERS = null;
		#endregion

		#region Methods

		public static ReadOnlyProviderCollection GetProviders()
		{
			ProviderCollection result = new ProviderCollection();

			//Add local providers
			result.Add(new UsersProvider(Resources.S901907));

            // The local provider is always first. If domain discovery fails, nothing is cached and
            // the next call tries again, and the list holds just the local provider.
            DomainCollection domains = null;
			if (_CACHE_DOMAINS != null)
			{
				domains = _CACHE_DOMAINS;
			}
			else
			{
				//Add per-domain providers
				try
				{
					domains = _CACHE_DOMAINS = ldapgrabber.GetDomains();
				}
				catch (ActiveDirectoryOperationException) { }
				catch (ActiveDirectoryServerDownException) { }
				catch (ActiveDirectoryObjectNotFoundException) { }
			}
			if (domains != null)
			{
				// An error while enumerating keeps the providers already added and drops the rest.
				try
				{
					foreach (Domain d in domains)
					{
						result.Add(new UsersProvider(String.Format(Resources.S901912, d.Name), d));
					}
				}
				catch (ActiveDirectoryOperationException) { }
				catch (ActiveDirectoryServerDownException) { }
				catch (DirectoryServicesCOMException) { }
			}
			return new ReadOnlyProviderCollection(result);
		}

		public static ReadOnlyAccountCollection GetUsersForDomain(Domain DomainInfo)
		{
			AccountCollection result = null;
            //Cache domain users
            if (_CACHE_DOMAIN_USERS == null)
            {
                _CACHE_DOMAIN_USERS = new System.Collections.Generic.Dictionary<string, AccountCollection>();
            }
            // The cache key is the domain name, compared case-sensitively by the default string
            // comparer.
            if (_CACHE_DOMAIN_USERS.ContainsKey(DomainInfo.Name))
            {
                if (!_CACHE_DOMAIN_USERS.TryGetValue(DomainInfo.Name, out result))
                    throw new InvalidOperationException(Resources.S901908);
            }
            else
            {
                result = new AccountCollection();
                StringBuilder domainLDAPPath = new StringBuilder();
                string[] domainParts = DomainInfo.Name.Split('.');
                domainLDAPPath.Append("LDAP://");
                for (int i = 0; i < domainParts.Length; i++)
                    domainLDAPPath.AppendFormat("{0}DC={1}", (i == 0 ? String.Empty : ","), domainParts[i]);
                using (DirectoryEntry root = new DirectoryEntry(domainLDAPPath.ToString()))
                using (DirectorySearcher ds = new DirectorySearcher())
                {
                    ds.SearchRoot = root;
                    // objectCategory=person keeps computer accounts out, since those also have
                    // objectClass user.
                    ds.Filter = ("(&(objectCategory=person)(objectClass=user))");
                    ds.PropertiesToLoad.Add("sAMAccountName");
                    ds.PropertiesToLoad.Add("objectSid");
                    ds.PropertiesToLoad.Add("userAccountControl");
                    // The current user's SID is read once and compared with each account's SID to
                    // set IsCurrentUser.
                    SecurityIdentifier currentSid = UserIdentity.User;
                    using (SearchResultCollection results = ds.FindAll())
                        foreach (SearchResult sr in results)
                        using (DirectoryEntry de = sr.GetDirectoryEntry())
                        {
                            UserInfo ui = new UserInfo((string)de.Properties["sAMAccountName"].Value);
                            ui.DomainName = DomainInfo.Name;
                            byte[] sid = (byte[])de.Properties["objectSid"].Value;
                            ui.SID = PrincipalBase.GetSIDAsString(sid);
                            SecurityIdentifier sidForCompare = new SecurityIdentifier(sid, 0);
                            ui.IsCurrentUser = currentSid.CompareTo(sidForCompare) == 0;
                            // Bit 2 of userAccountControl is the account-disabled flag.
                            ui.Disabled = ((int)de.Properties["userAccountControl"].Value & 2) != 0;
                            result.Add(ui);
                        }
                }
                // The result is added only after the search completes; if the search throws,
                // nothing is cached and the exception reaches the caller.
                _CACHE_DOMAIN_USERS.Add(DomainInfo.Name, result);
            }
			return new ReadOnlyAccountCollection(result);
		}

        /// <summary>
        /// Получение списка локальных пользователей
        /// </summary>
        public static ReadOnlyAccountCollection GetLocalUsers()
        {
            AccountCollection result = null;

            // A cached list is returned without querying again, even an empty one from a query
            // that found no accounts.
            if (_CACHE_LOCAL_USERS != null)
            {
                result = _CACHE_LOCAL_USERS;
            }
            else
            {
                result = new AccountCollection();

                //try our best to find the local user names
                try
                {
                    SelectQuery query = new SelectQuery();
                    // Backslashes and single quotes in the name are escaped so the WQL string
                    // literal stays intact. Filtering on the machine name as Domain limits the
                    // results to local accounts.
                    string machineName = Environment.MachineName.Replace("\\", "\\\\").Replace("'", "\\'");
                    query.QueryString = string.Format("select Name, Disabled, SID from Win32_UserAccount where Domain='{0}'", machineName);
                    //Create the searcher
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                    {
                        Console.WriteLine("User Accounts");
                        Console.WriteLine();

                        //Get the identity of the current user
                        SecurityIdentifier currentIdentity = UserIdentity.User;

                        foreach (ManagementObject info in searcher.Get())
                        {
                            UserInfo account = new UserInfo((string)info["Name"]);

                            account.SID = (string)info["SID"];
                            SecurityIdentifier sid = new SecurityIdentifier(account.SID);
                            account.IsCurrentUser = currentIdentity.CompareTo(sid) == 0;
                            account.Disabled = (bool)info["Disabled"];
                            result.Add(account);
                        }
                    }
                    // Cached only after the whole query succeeds, so a failed query is tried again.
                    _CACHE_LOCAL_USERS = result;
                }
                catch (Exception)
                { }
            }

            // After a failure, the accounts read before it are still returned (possibly none), but
            // they are not cached.
            return new ReadOnlyAccountCollection(result);
        }

		#endregion
    }
}
