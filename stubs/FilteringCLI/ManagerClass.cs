// Stands in for the filtering service's API (FilteringCLI): the manager of its settings, policies,
// groups, filter status and licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;

namespace FilteringCLI
{
	/// <summary>
	/// Every member but Authorize is refused (access denied) until Authorize has succeeded.
	/// </summary>
	public class ManagerClass
	{
		/// <summary>
		/// The code the service gives for a setup key whose signature does not verify.
		/// </summary>
		private const int NTE_BAD_SIGNATURE = unchecked((int)0x80090006);

		private bool _authorized;

		private T Read<T>(Func<StoreData, T> read)
		{
			CheckAccess();
			return Store.Read(read);
		}

		private T Change<T>(Func<StoreData, T> change)
		{
			CheckAccess();
			return Store.Change(change);
		}

		private void Change(Action<StoreData> change)
		{
			CheckAccess();
			Store.Change(change);
		}

		private void CheckAccess()
		{
			if (!_authorized)
				throw new COMException("Access is denied.", Store.E_ACCESSDENIED);
		}

		/// <summary>
		/// Lets the current user in for the application with the all-zero id.
		/// </summary>
		public bool Authorize(string userSid, string appGuid)
		{
			Guid app;
			_authorized = Guid.TryParse(appGuid, out app) && app == Guid.Empty && IsCurrentUser(userSid);
			return _authorized;
		}

		private static bool IsCurrentUser(string sid)
		{
			try
			{
				return WindowsIdentity.GetCurrent().User.Value == sid;
			}
			catch (NotImplementedException)
			{
				// Mono has no SID for the current user, so any well-formed SID stands for it there.
				try
				{
					new SecurityIdentifier(sid);
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		#region Categories, ports, file types

		public ICategory GetStandartCategories(StandartCategories category)
		{
			return Read((StoreData d) =>
			{
				CategoryData c = d.Categories.Find((CategoryData x) => x.Standard == category.ToString());
				if (c == null)
					throw Store.InvalidArg("Unknown category " + category);
				return new Category(c);
			});
		}

		public IEnumCategories EnumerateCategories()
		{
			return Read((StoreData d) => Category.Enumerate(d, null));
		}

		public IEnumServicePorts EnumerateServicePorts()
		{
			return Read((StoreData d) => ServicePort.Enumerate(d, null));
		}

		public IEnumFileTypes EnumerateFileTypes()
		{
			return Read((StoreData d) => new EnumFileTypes(d.FileTypes.ConvertAll((FileTypeData f) => (IFileTypes)new FileTypes(f.Id))));
		}

		public IFileTypes CreateFileTypes()
		{
			return new FileTypes(Change((StoreData d) =>
			{
				FileTypeData fileType = new FileTypeData { Id = d.NextId++, Name = string.Empty, Extensions = new List<ExtensionData>() };
				d.FileTypes.Add(fileType);
				return fileType.Id;
			}));
		}

		/// <summary>
		/// The file type and its extensions also leave every policy.
		/// </summary>
		public void RemoveFileTypes(int id)
		{
			Change((StoreData d) =>
			{
				FileTypeData fileType = Store.FindFileType(d, id);
				d.FileTypes.Remove(fileType);
				foreach (PolicyData p in d.Policies)
				{
					p.BlockedFileTypes.Remove(id);
					foreach (ExtensionData e in fileType.Extensions)
						p.Extensions.Remove(e.Id);
				}
			});
		}

		#endregion

		#region Policies

		public Guid PolicyDefault
		{
			get { return Read((StoreData d) => d.PolicyDefault); }
			set
			{
				Change((StoreData d) =>
				{
					Store.FindPolicy(d, value);
					d.PolicyDefault = value;
				});
			}
		}

		public IEnumPolicy EnumeratePolicy()
		{
			return Read((StoreData d) => new EnumPolicy(d.Policies.ConvertAll((PolicyData p) => (IPolicy)new Policy(p.Id))));
		}

		public IPolicy GetPolicy(Guid id)
		{
			Read((StoreData d) => Store.FindPolicy(d, id));
			return new Policy(id);
		}

		/// <summary>
		/// The new policy is a copy of the base policy under the new id.
		/// </summary>
		public IPolicy CreatePolicyOnBase(Guid newId, Guid baseId)
		{
			Change((StoreData d) =>
			{
				PolicyData copy = Store.Clone(Store.FindPolicy(d, baseId));
				if (d.Policies.Exists((PolicyData p) => p.Id == newId))
					throw Store.InvalidArg("Policy exists " + newId);
				copy.Id = newId;
				d.Policies.Add(copy);
			});
			return new Policy(newId);
		}

		/// <summary>
		/// Groups of the removed policy move to the default one; if the default policy itself is
		/// removed, the first remaining policy becomes the default.
		/// </summary>
		public void RemovePolicy(Guid id)
		{
			Change((StoreData d) =>
			{
				d.Policies.Remove(Store.FindPolicy(d, id));
				if (d.PolicyDefault == id && d.Policies.Count > 0)
					d.PolicyDefault = d.Policies[0].Id;
				foreach (GroupData g in d.Groups)
					if (g.PolicyId == id)
						g.PolicyId = d.PolicyDefault;
			});
		}

		/// <summary>
		/// Adds the policy, or replaces the one with the same id when replace is true.
		/// </summary>
		public void ImportPolicyFromString(string xml, bool replace)
		{
			PolicyData policy = Store.FromXml<PolicyData>(xml);
			Change((StoreData d) =>
			{
				int i = d.Policies.FindIndex((PolicyData p) => p.Id == policy.Id);
				if (i < 0)
					d.Policies.Add(policy);
				else if (replace)
					d.Policies[i] = policy;
			});
		}

		public void ExportPolicyToString(Guid id, out string xml)
		{
			xml = Read((StoreData d) => Store.ToXml(Store.FindPolicy(d, id)));
		}

		public void ExportListsToFile(Guid id, string fileName)
		{
			ListsData lists = Read((StoreData d) =>
			{
				PolicyData p = Store.FindPolicy(d, id);
				return new ListsData { WhiteUrls = p.WhiteUrls, BlackUrls = p.BlackUrls };
			});
			File.WriteAllText(fileName, Store.ToXml(lists));
		}

		/// <summary>
		/// The file's lists replace the policy's white and black lists.
		/// </summary>
		public void ImportListsFromFile(Guid id, string fileName)
		{
			ListsData lists = Store.FromXml<ListsData>(File.ReadAllText(fileName));
			Change((StoreData d) =>
			{
				PolicyData p = Store.FindPolicy(d, id);
				p.WhiteUrls = lists.WhiteUrls;
				p.BlackUrls = lists.BlackUrls;
			});
		}

		#endregion

		#region Groups

		public IEnumGroups EnumerateGroups()
		{
			return Read((StoreData d) => new EnumGroups(d.Groups.ConvertAll((GroupData g) => (IGroup)new Group(g.Id))));
		}

		/// <summary>
		/// A new group has no name and no users, and has the default policy.
		/// </summary>
		public IGroup CreateGroup()
		{
			return new Group(Change((StoreData d) =>
			{
				GroupData group = new GroupData { Id = d.NextId++, Name = string.Empty, PolicyId = d.PolicyDefault, Users = new List<UserData>() };
				d.Groups.Add(group);
				return group.Id;
			}));
		}

		public IGroup GetGroup(int id)
		{
			Read((StoreData d) => Store.FindGroup(d, id));
			return new Group(id);
		}

		public void RemoveGroup(int id)
		{
			Change((StoreData d) => { d.Groups.Remove(Store.FindGroup(d, id)); });
		}

		#endregion

		#region Settings

		/// <summary>
		/// Writes all policies and the default policy. The flag is not used.
		/// </summary>
		public void ExportToString(out string xml, bool reserved)
		{
			xml = Read((StoreData d) => Store.ToXml(new SettingsData { Policies = d.Policies, PolicyDefault = d.PolicyDefault }));
		}

		/// <summary>
		/// Imports each policy as ImportPolicyFromString does, then the default policy. The second
		/// flag is not used.
		/// </summary>
		public void ImportFromString(string xml, bool replace, bool reserved)
		{
			SettingsData settings = Store.FromXml<SettingsData>(xml);
			Change((StoreData d) =>
			{
				foreach (PolicyData policy in settings.Policies)
				{
					int i = d.Policies.FindIndex((PolicyData p) => p.Id == policy.Id);
					if (i < 0)
						d.Policies.Add(policy);
					else if (replace)
						d.Policies[i] = policy;
				}
				d.PolicyDefault = Store.FindPolicy(d, settings.PolicyDefault).Id;
			});
		}

		public int Locality
		{
			get { return Read((StoreData d) => d.Locality); }
			set { Change((StoreData d) => { d.Locality = value; }); }
		}

		public void GetHttpProxy(out string host, out int port)
		{
			StoreData state = Read((StoreData d) => d);
			host = state.HttpProxyHost;
			port = state.HttpProxyPort;
		}

		public void PutHttpProxy(string host, ushort port)
		{
			Change((StoreData d) =>
			{
				d.HttpProxyHost = host;
				d.HttpProxyPort = port;
			});
		}

		public void GetHttpsProxy(out string host, out int port)
		{
			StoreData state = Read((StoreData d) => d);
			host = state.HttpsProxyHost;
			port = state.HttpsProxyPort;
		}

		public void PutHttpsProxy(string host, ushort port)
		{
			Change((StoreData d) =>
			{
				d.HttpsProxyHost = host;
				d.HttpsProxyPort = port;
			});
		}

		#endregion

		#region Filter status

		/// <summary>
		/// minutes is what is left of a pause, or -1 for a pause until reset. A pause that has run
		/// out reads as Running and is stored as such, as the service would end it.
		/// </summary>
		public void GetStatusFilter(out StatusFilter status, out double minutes)
		{
			StoreData state = Read((StoreData d) => d);
			status = state.Status;
			minutes = 0;
			if (status == StatusFilter.Paused)
			{
				if (state.PauseMinutes == -1)
					minutes = -1;
				else
				{
					minutes = state.PauseMinutes - (DateTime.UtcNow - state.PauseStart.ToUniversalTime()).TotalMinutes;
					if (minutes <= 0)
					{
						status = StatusFilter.Running;
						minutes = 0;
						ChangeStatusFilter(status, 0);
					}
				}
			}
		}

		/// <summary>
		/// Paused takes the pause length in minutes (-1 = until reset); the other states ignore it.
		/// </summary>
		public void ChangeStatusFilter(StatusFilter status, double minutes)
		{
			Change((StoreData d) =>
			{
				d.Status = status;
				d.PauseMinutes = status == StatusFilter.Paused ? minutes : 0;
				d.PauseStart = DateTime.UtcNow;
			});
			// The service tells the UI of the change through this named event (Fence's
			// AppData.EVENT_FILTER_CHANGE_STATUS), if one is waiting on it.
			try
			{
				using (EventWaitHandle changed = EventWaitHandle.OpenExisting(@"Global\8F8AF6A9-2D1D-4DCC-A268-347F6634DF04"))
					changed.Set();
			}
			catch (WaitHandleCannotBeOpenedException)
			{
			}
		}

		/// <summary>
		/// The store's version and product type; the update is the one the service last learned of.
		/// </summary>
		public void GetVersionCF(out int raw, out int type)
		{
			StoreData state = Read((StoreData d) => d);
			raw = state.RawVersion;
			type = state.ProductType;
		}

		public void GetUpdateLCF(out int version, out bool critical, out string url)
		{
			StoreData state = Read((StoreData d) => d);
			version = state.UpdateVersion;
			critical = state.UpdateCritical;
			url = state.UpdateUrl;
		}

		/// <summary>
		/// The last blocked URL, the SID of its user and up to count of its (internal) category
		/// ids; count comes back as the number filled in.
		/// </summary>
		public void GetLastBlockedURL(out string url, out string userSid, ref int count, int[] categoryIds)
		{
			StoreData state = Read((StoreData d) => d);
			url = state.LastBlockedUrl;
			userSid = state.LastBlockedUser;
			count = Store.CopyOut(state.LastBlockedCategories, count, categoryIds);
		}

		#endregion

		#region Licence

		public string GuidCF
		{
			get { return Read((StoreData d) => d.GuidCF); }
		}

		/// <summary>
		/// The account e-mail of the licence.
		/// </summary>
		public string login
		{
			get { return Read((StoreData d) => d.Login); }
		}

		/// <summary>
		/// Both dates are OLE date 0 (year 1899) while the installation is not registered.
		/// </summary>
		public void DatePrimaryReg(out DateTime registered, out DateTime expires)
		{
			StoreData state = Read((StoreData d) => d);
			registered = state.RegistrationDate;
			expires = state.ExpireDate;
		}

		/// <summary>
		/// Installs a signed setup key. The stand-in holds no key to verify a signature with, so
		/// every key is refused as badly signed and nothing changes.
		/// </summary>
		public void LicenceLCF(string signedKey, string email)
		{
			CheckAccess();
			throw new COMException("The setup key signature is not valid.", NTE_BAD_SIGNATURE);
		}

		#endregion
	}
}
