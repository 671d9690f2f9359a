// Stands in for the filtering service's API (FilteringCLI): the interfaces of its objects.
using System;

namespace FilteringCLI
{
	public interface ICategory
	{
		int ID { get; }
		string Name { get; }
		/// <summary>
		/// The public id (an integer in text form) that journal rows name.
		/// </summary>
		string GUID { get; }
	}

	public interface IServicePorts
	{
		int ID { get; }
		string Name { get; }
		string Description { get; }
	}

	public interface IExtension
	{
		int ID { get; }
		string Name { get; set; }
		string Description { get; set; }
	}

	public interface IFileTypes
	{
		int ID { get; }
		string Name { get; set; }
		IEnumExtension EnumerateExtension();
		IExtension AddExtension(string name, string description);
		void RemoveExtensionFromFileTypes(int extensionId);
	}

	public interface IUser
	{
		int ID { get; }
		string SID { get; }
	}

	public interface IListUrls
	{
		int GetCountWhiteURLs();
		void GetWhiteURLs(ref int count, LIST_URL[] urls);
		void PutWhiteURLs(int count, LIST_URL[] urls);
		void AddWhiteURL(string url);
		void AddWhiteTimeURL(string url, DateTime from, DateTime to);
		void RemoveWhiteURL(string url);
		int GetCountBlackURLs();
		void GetBlackURLs(ref int count, LIST_URL[] urls);
		void PutBlackURLs(int count, LIST_URL[] urls);
		void AddBlackURL(string url);
		void RemoveBlackURL(string url);
	}

	public interface IWorkTimes
	{
		int CountTimeParts { get; }
		void GetWorkTimes(ref int count, WORKTIME[] times);
		void SetWorkTimes(int count, WORKTIME[] times);
	}

	/// <summary>
	/// The category, port and extension sets of a policy hold what it allows.
	/// </summary>
	public interface IPolicy
	{
		_POLICY_INFO Params { get; set; }

		IEnumCategories EnumerateCategories();
		void AddCategory(int id);
		void RemoveCategory(int id);

		IEnumServicePorts EnumerateServicePorts();
		void AddServicePorts(int id);
		void RemoveServicePorts(int id);

		IEnumExtension EnumerateExtension();
		void AddExtension(int id);
		void RemoveExtension(int id);

		/// <summary>
		/// True when the whole file type is blocked.
		/// </summary>
		bool GetActionFileType(int fileTypeId);
		void BlockFileType(int fileTypeId);
		void UnblockFileType(int fileTypeId);

		bool ViewHtmlInfo { get; set; }
		bool ProcessingURL { get; set; }
		bool StealthMode { get; set; }
		bool SafeSearchRedirect { get; set; }
		bool PostQuery { get; set; }
		bool ContentFiltering { get; set; }
		int DynamicFiltration { get; set; }
		string TextOnBlockPage { get; set; }
		string UrlRedirect { get; set; }
		int StandbyMode { get; set; }
		/// <summary>
		/// OLE date 0 means none.
		/// </summary>
		DateTime StandbyTime { get; set; }

		IListUrls ListUrls { get; }
		IWorkTimes WorkTimes { get; }
	}

	public interface IGroup
	{
		int ID { get; }
		string Name { get; set; }
		IPolicy Policy { get; }
		/// <summary>
		/// The work times of the group's policy.
		/// </summary>
		IWorkTimes WorkTimes { get; }
		IEnumUsers EnumerateUsers();
		int AddUser(string sid, string account);
		void RemoveUser(int id);
		void SetPolicy(Guid policyId);
	}

	// Each enumerator returns null after the last item.
	public interface IEnumCategories { ICategory Next(); }
	public interface IEnumServicePorts { IServicePorts Next(); }
	public interface IEnumFileTypes { IFileTypes Next(); }
	public interface IEnumExtension { IExtension Next(); }
	public interface IEnumGroups { IGroup Next(); }
	public interface IEnumUsers { IUser Next(); }
	public interface IEnumPolicy { IPolicy Next(); }
}
