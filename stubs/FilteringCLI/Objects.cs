// Stands in for the filtering service's API (FilteringCLI): the objects its manager hands out.
// Objects with setters keep only their id and go to the store on every call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FilteringCLI
{
	#region Enumerators

	internal class ItemEnum<T> where T : class
	{
		private readonly List<T> _items;
		private int _next;

		public ItemEnum(List<T> items)
		{
			_items = items;
		}

		public T Next()
		{
			return _next < _items.Count ? _items[_next++] : null;
		}
	}

	internal class EnumCategories : ItemEnum<ICategory>, IEnumCategories { public EnumCategories(List<ICategory> l) : base(l) { } }
	internal class EnumServicePorts : ItemEnum<IServicePorts>, IEnumServicePorts { public EnumServicePorts(List<IServicePorts> l) : base(l) { } }
	internal class EnumFileTypes : ItemEnum<IFileTypes>, IEnumFileTypes { public EnumFileTypes(List<IFileTypes> l) : base(l) { } }
	internal class EnumExtension : ItemEnum<IExtension>, IEnumExtension { public EnumExtension(List<IExtension> l) : base(l) { } }
	internal class EnumGroups : ItemEnum<IGroup>, IEnumGroups { public EnumGroups(List<IGroup> l) : base(l) { } }
	internal class EnumUsers : ItemEnum<IUser>, IEnumUsers { public EnumUsers(List<IUser> l) : base(l) { } }
	internal class EnumPolicy : ItemEnum<IPolicy>, IEnumPolicy { public EnumPolicy(List<IPolicy> l) : base(l) { } }

	#endregion

	#region Read-only items

	internal class Category : ICategory
	{
		public Category(CategoryData c)
		{
			ID = c.Id;
			Name = c.Name;
			GUID = c.PublicId.ToString();
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
		public string GUID { get; private set; }

		/// <summary>
		/// The categories with the given ids, in the service's order.
		/// </summary>
		internal static EnumCategories Enumerate(StoreData data, IdList only)
		{
			List<ICategory> list = new List<ICategory>();
			foreach (CategoryData c in data.Categories)
				if (only == null || only.Contains(c.Id))
					list.Add(new Category(c));
			return new EnumCategories(list);
		}
	}

	internal class ServicePort : IServicePorts
	{
		public ServicePort(ServicePortData p)
		{
			ID = p.Id;
			Name = p.Name;
			Description = p.Description;
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }

		internal static EnumServicePorts Enumerate(StoreData data, IdList only)
		{
			List<IServicePorts> list = new List<IServicePorts>();
			foreach (ServicePortData p in data.ServicePorts)
				if (only == null || only.Contains(p.Id))
					list.Add(new ServicePort(p));
			return new EnumServicePorts(list);
		}
	}

	internal class User : IUser
	{
		public User(UserData u)
		{
			ID = u.Id;
			SID = u.Sid;
		}

		public int ID { get; private set; }
		public string SID { get; private set; }
	}

	#endregion

	#region File types

	internal class Extension : IExtension
	{
		public Extension(int id)
		{
			ID = id;
		}

		public int ID { get; private set; }

		public string Name
		{
			get { return Store.Read((StoreData d) => Store.FindExtension(d, ID).Name); }
			set { Store.Change((StoreData d) => { Store.FindExtension(d, ID).Name = value; }); }
		}

		public string Description
		{
			get { return Store.Read((StoreData d) => Store.FindExtension(d, ID).Description); }
			set { Store.Change((StoreData d) => { Store.FindExtension(d, ID).Description = value; }); }
		}

		/// <summary>
		/// The extensions of all file types (or of the given type), filtered by the given ids.
		/// </summary>
		internal static EnumExtension Enumerate(StoreData data, int? fileTypeId, IdList only)
		{
			List<IExtension> list = new List<IExtension>();
			foreach (FileTypeData fileType in data.FileTypes)
				if (fileTypeId == null || fileType.Id == fileTypeId)
					foreach (ExtensionData e in fileType.Extensions)
						if (only == null || only.Contains(e.Id))
							list.Add(new Extension(e.Id));
			return new EnumExtension(list);
		}
	}

	internal class FileTypes : IFileTypes
	{
		public FileTypes(int id)
		{
			ID = id;
		}

		public int ID { get; private set; }

		public string Name
		{
			get { return Store.Read((StoreData d) => Store.FindFileType(d, ID).Name); }
			set { Store.Change((StoreData d) => { Store.FindFileType(d, ID).Name = value; }); }
		}

		public IEnumExtension EnumerateExtension()
		{
			return Store.Read((StoreData d) =>
			{
				Store.FindFileType(d, ID);
				return Extension.Enumerate(d, ID, null);
			});
		}

		public IExtension AddExtension(string name, string description)
		{
			return new Extension(Store.Change((StoreData d) =>
			{
				ExtensionData ext = new ExtensionData { Id = d.NextId++, Name = name, Description = description };
				Store.FindFileType(d, ID).Extensions.Add(ext);
				return ext.Id;
			}));
		}

		/// <summary>
		/// The extension also leaves every policy that allowed it.
		/// </summary>
		public void RemoveExtensionFromFileTypes(int extensionId)
		{
			Store.Change((StoreData d) =>
			{
				FileTypeData fileType = Store.FindFileType(d, ID);
				if (fileType.Extensions.RemoveAll((ExtensionData e) => e.Id == extensionId) == 0)
					throw Store.InvalidArg("Unknown extension " + extensionId);
				foreach (PolicyData p in d.Policies)
					p.Extensions.Remove(extensionId);
			});
		}
	}

	#endregion

	#region Policies

	internal class Policy : IPolicy
	{
		/// <summary>
		/// The code of a call on an object whose server side is gone (RPC_E_DISCONNECTED).
		/// </summary>
		private const int RPC_E_DISCONNECTED = unchecked((int)0x80010108);

		private readonly Guid _id;

		public Policy(Guid id)
		{
			_id = id;
		}

		/// <summary>
		/// A policy object outlives the removal of its policy; it then answers as a disconnected
		/// object, not as a call with a wrong argument.
		/// </summary>
		private PolicyData Own(StoreData d)
		{
			PolicyData policy = d.Policies.Find((PolicyData p) => p.Id == _id);
			if (policy == null)
				throw new COMException("The policy object is disconnected: " + _id, RPC_E_DISCONNECTED);
			return policy;
		}

		private T Read<T>(Func<StoreData, PolicyData, T> read)
		{
			return Store.Read((StoreData d) => read(d, Own(d)));
		}

		private T Read<T>(Func<PolicyData, T> read)
		{
			return Store.Read((StoreData d) => read(Own(d)));
		}

		private void Change(Action<StoreData, PolicyData> change)
		{
			Store.Change((StoreData d) => change(d, Own(d)));
		}

		private void Change(Action<PolicyData> change)
		{
			Store.Change((StoreData d) => change(Own(d)));
		}

		/// <summary>
		/// Adds an id to one of the policy's sets; an id the service does not know is refused.
		/// </summary>
		private static void AddTo(IdList set, int id, bool known)
		{
			if (!known)
				throw Store.InvalidArg("Unknown id " + id);
			if (!set.Contains(id))
				set.Add(id);
		}

		public _POLICY_INFO Params
		{
			get
			{
				return Read((PolicyData p) => new _POLICY_INFO
				{
					m_idPolicy = p.Id,
					m_name = p.Name,
					m_bStandard = p.Standard,
					m_bDenyBanner = p.DenyBanner,
					m_idActionUnknown = p.ActionUnknown,
					m_idActionIndefinite = p.ActionIndefinite
				});
			}
			set
			{
				// The id of a policy does not change.
				Change((PolicyData p) =>
				{
					p.Name = value.m_name;
					p.Standard = value.m_bStandard;
					p.DenyBanner = value.m_bDenyBanner;
					p.ActionUnknown = value.m_idActionUnknown;
					p.ActionIndefinite = value.m_idActionIndefinite;
				});
			}
		}

		#region Allowed sets

		public IEnumCategories EnumerateCategories()
		{
			return Read((StoreData d, PolicyData p) => Category.Enumerate(d, p.Categories));
		}

		public void AddCategory(int id)
		{
			Change((StoreData d, PolicyData p) => AddTo(p.Categories, id, d.Categories.Exists((CategoryData c) => c.Id == id)));
		}

		public void RemoveCategory(int id)
		{
			Change((PolicyData p) => { p.Categories.Remove(id); });
		}

		public IEnumServicePorts EnumerateServicePorts()
		{
			return Read((StoreData d, PolicyData p) => ServicePort.Enumerate(d, p.ServicePorts));
		}

		public void AddServicePorts(int id)
		{
			Change((StoreData d, PolicyData p) => AddTo(p.ServicePorts, id, d.ServicePorts.Exists((ServicePortData s) => s.Id == id)));
		}

		public void RemoveServicePorts(int id)
		{
			Change((PolicyData p) => { p.ServicePorts.Remove(id); });
		}

		public IEnumExtension EnumerateExtension()
		{
			return Read((StoreData d, PolicyData p) => Extension.Enumerate(d, null, p.Extensions));
		}

		public void AddExtension(int id)
		{
			Change((StoreData d, PolicyData p) =>
			{
				Store.FindExtension(d, id);
				AddTo(p.Extensions, id, true);
			});
		}

		public void RemoveExtension(int id)
		{
			Change((PolicyData p) => { p.Extensions.Remove(id); });
		}

		public bool GetActionFileType(int fileTypeId)
		{
			return Read((StoreData d, PolicyData p) =>
			{
				Store.FindFileType(d, fileTypeId);
				return p.BlockedFileTypes.Contains(fileTypeId);
			});
		}

		public void BlockFileType(int fileTypeId)
		{
			Change((StoreData d, PolicyData p) =>
			{
				Store.FindFileType(d, fileTypeId);
				AddTo(p.BlockedFileTypes, fileTypeId, true);
			});
		}

		public void UnblockFileType(int fileTypeId)
		{
			Change((StoreData d, PolicyData p) =>
			{
				Store.FindFileType(d, fileTypeId);
				p.BlockedFileTypes.Remove(fileTypeId);
			});
		}

		#endregion

		#region Flags and values

		public bool ViewHtmlInfo
		{
			get { return Read((PolicyData p) => p.ViewHtmlInfo); }
			set { Change((PolicyData p) => { p.ViewHtmlInfo = value; }); }
		}

		public bool ProcessingURL
		{
			get { return Read((PolicyData p) => p.ProcessingURL); }
			set { Change((PolicyData p) => { p.ProcessingURL = value; }); }
		}

		public bool StealthMode
		{
			get { return Read((PolicyData p) => p.StealthMode); }
			set { Change((PolicyData p) => { p.StealthMode = value; }); }
		}

		public bool SafeSearchRedirect
		{
			get { return Read((PolicyData p) => p.SafeSearchRedirect); }
			set { Change((PolicyData p) => { p.SafeSearchRedirect = value; }); }
		}

		public bool PostQuery
		{
			get { return Read((PolicyData p) => p.PostQuery); }
			set { Change((PolicyData p) => { p.PostQuery = value; }); }
		}

		public bool ContentFiltering
		{
			get { return Read((PolicyData p) => p.ContentFiltering); }
			set { Change((PolicyData p) => { p.ContentFiltering = value; }); }
		}

		public int DynamicFiltration
		{
			get { return Read((PolicyData p) => p.DynamicFiltration); }
			set { Change((PolicyData p) => { p.DynamicFiltration = value; }); }
		}

		public string TextOnBlockPage
		{
			get { return Read((PolicyData p) => p.TextOnBlockPage); }
			set { Change((PolicyData p) => { p.TextOnBlockPage = value; }); }
		}

		public string UrlRedirect
		{
			get { return Read((PolicyData p) => p.UrlRedirect); }
			set { Change((PolicyData p) => { p.UrlRedirect = value; }); }
		}

		public int StandbyMode
		{
			get { return Read((PolicyData p) => p.StandbyMode); }
			set { Change((PolicyData p) => { p.StandbyMode = value; }); }
		}

		public DateTime StandbyTime
		{
			get { return Read((PolicyData p) => p.StandbyTime); }
			set { Change((PolicyData p) => { p.StandbyTime = value; }); }
		}

		#endregion

		public IListUrls ListUrls
		{
			get { return new ListUrls(_id); }
		}

		public IWorkTimes WorkTimes
		{
			get { return new WorkTimes(_id); }
		}
	}

	/// <summary>
	/// The white and black URL lists of a policy. An entry is kept once per URL; adding it again
	/// replaces its times.
	/// </summary>
	internal class ListUrls : IListUrls
	{
		private readonly Guid _id;

		public ListUrls(Guid id)
		{
			_id = id;
		}

		private int Count(bool white)
		{
			return Store.Read((StoreData d) => List(Store.FindPolicy(d, _id), white).Count);
		}

		private int Get(bool white, int count, LIST_URL[] urls)
		{
			return Store.Read((StoreData d) => Store.CopyOut(List(Store.FindPolicy(d, _id), white), count, urls));
		}

		private void Put(bool white, int count, LIST_URL[] urls)
		{
			Store.Change((StoreData d) =>
			{
				List<LIST_URL> list = List(Store.FindPolicy(d, _id), white);
				list.Clear();
				for (int i = 0; i < count; ++i)
					Add(list, urls[i].m_url, urls[i].m_startTime, urls[i].m_stopTime);
			});
		}

		private void Add(bool white, string url, DateTime from, DateTime to)
		{
			Store.Change((StoreData d) => Add(List(Store.FindPolicy(d, _id), white), url, from, to));
		}

		private void Remove(bool white, string url)
		{
			Store.Change((StoreData d) =>
			{
				List(Store.FindPolicy(d, _id), white).RemoveAll((LIST_URL u) => string.Equals(u.m_url, url, StringComparison.OrdinalIgnoreCase));
			});
		}

		private static List<LIST_URL> List(PolicyData p, bool white)
		{
			return white ? p.WhiteUrls : p.BlackUrls;
		}

		/// <summary>
		/// DateTime.MinValue is kept as "no time" (OLE date 0).
		/// </summary>
		private static void Add(List<LIST_URL> list, string url, DateTime from, DateTime to)
		{
			if (string.IsNullOrEmpty(url))
				throw Store.InvalidArg("Empty URL");
			list.RemoveAll((LIST_URL u) => string.Equals(u.m_url, url, StringComparison.OrdinalIgnoreCase));
			LIST_URL entry;
			entry.m_url = url;
			entry.m_startTime = from == DateTime.MinValue ? Store.NoTime : from;
			entry.m_stopTime = to == DateTime.MinValue ? Store.NoTime : to;
			list.Add(entry);
		}

		public int GetCountWhiteURLs() { return Count(true); }
		public void GetWhiteURLs(ref int count, LIST_URL[] urls) { count = Get(true, count, urls); }
		public void PutWhiteURLs(int count, LIST_URL[] urls) { Put(true, count, urls); }
		public void AddWhiteURL(string url) { Add(true, url, Store.NoTime, Store.NoTime); }
		public void AddWhiteTimeURL(string url, DateTime from, DateTime to) { Add(true, url, from, to); }
		public void RemoveWhiteURL(string url) { Remove(true, url); }
		public int GetCountBlackURLs() { return Count(false); }
		public void GetBlackURLs(ref int count, LIST_URL[] urls) { count = Get(false, count, urls); }
		public void PutBlackURLs(int count, LIST_URL[] urls) { Put(false, count, urls); }
		public void AddBlackURL(string url) { Add(false, url, Store.NoTime, Store.NoTime); }
		public void RemoveBlackURL(string url) { Remove(false, url); }
	}

	internal class WorkTimes : IWorkTimes
	{
		private readonly Guid _id;

		public WorkTimes(Guid id)
		{
			_id = id;
		}

		public int CountTimeParts
		{
			get { return Store.Read((StoreData d) => Store.FindPolicy(d, _id).WorkTimes.Count); }
		}

		public void GetWorkTimes(ref int count, WORKTIME[] times)
		{
			int n = count;
			count = Store.Read((StoreData d) => Store.CopyOut(Store.FindPolicy(d, _id).WorkTimes, n, times));
		}

		/// <summary>
		/// Replaces the work times with the first count entries.
		/// </summary>
		public void SetWorkTimes(int count, WORKTIME[] times)
		{
			Store.Change((StoreData d) =>
			{
				List<WORKTIME> list = Store.FindPolicy(d, _id).WorkTimes;
				list.Clear();
				for (int i = 0; i < count; ++i)
					list.Add(times[i]);
			});
		}
	}

	#endregion

	#region Groups

	internal class Group : IGroup
	{
		public Group(int id)
		{
			ID = id;
		}

		public int ID { get; private set; }

		public string Name
		{
			get { return Store.Read((StoreData d) => Store.FindGroup(d, ID).Name); }
			set { Store.Change((StoreData d) => { Store.FindGroup(d, ID).Name = value; }); }
		}

		public IPolicy Policy
		{
			get { return new Policy(Store.Read((StoreData d) => Store.FindGroup(d, ID).PolicyId)); }
		}

		public IWorkTimes WorkTimes
		{
			get { return new WorkTimes(Store.Read((StoreData d) => Store.FindGroup(d, ID).PolicyId)); }
		}

		public IEnumUsers EnumerateUsers()
		{
			return Store.Read((StoreData d) => new EnumUsers(Store.FindGroup(d, ID).Users.ConvertAll((UserData u) => (IUser)new User(u))));
		}

		public int AddUser(string sid, string account)
		{
			return Store.Change((StoreData d) =>
			{
				UserData user = new UserData { Id = d.NextId++, Sid = sid, Account = account };
				Store.FindGroup(d, ID).Users.Add(user);
				return user.Id;
			});
		}

		public void RemoveUser(int id)
		{
			Store.Change((StoreData d) =>
			{
				if (Store.FindGroup(d, ID).Users.RemoveAll((UserData u) => u.Id == id) == 0)
					throw Store.InvalidArg("Unknown user " + id);
			});
		}

		public void SetPolicy(Guid policyId)
		{
			Store.Change((StoreData d) =>
			{
				Store.FindPolicy(d, policyId);
				Store.FindGroup(d, ID).PolicyId = policyId;
			});
		}
	}

	#endregion
}
