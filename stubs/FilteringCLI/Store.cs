// Stands in for the filtering service's API (FilteringCLI): the state the service keeps, in one file
// that every process of the program shares.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;

namespace FilteringCLI
{
	#region State

	// DataContractSerializer writes and expects members in ordinal name order, so they are
	// declared in that order here and in Seed.xml.

	[CollectionDataContract(Name = "Ids", ItemName = "Id", Namespace = "")]
	internal class IdList : List<int> { }

	[DataContract(Name = "Category", Namespace = "")]
	internal class CategoryData
	{
		[DataMember] public int Id;
		[DataMember] public string Name;
		[DataMember] public int PublicId;
		/// <summary>
		/// The StandartCategories name.
		/// </summary>
		[DataMember] public string Standard;
	}

	[DataContract(Name = "ServicePort", Namespace = "")]
	internal class ServicePortData
	{
		[DataMember] public string Description;
		[DataMember] public int Id;
		[DataMember] public string Name;
	}

	[DataContract(Name = "Extension", Namespace = "")]
	internal class ExtensionData
	{
		[DataMember] public string Description;
		[DataMember] public int Id;
		[DataMember] public string Name;
	}

	[DataContract(Name = "FileType", Namespace = "")]
	internal class FileTypeData
	{
		[DataMember] public List<ExtensionData> Extensions;
		[DataMember] public int Id;
		[DataMember] public string Name;
	}

	[DataContract(Name = "User", Namespace = "")]
	internal class UserData
	{
		[DataMember] public string Account;
		[DataMember] public int Id;
		[DataMember] public string Sid;
	}

	[DataContract(Name = "Group", Namespace = "")]
	internal class GroupData
	{
		[DataMember] public int Id;
		[DataMember] public string Name;
		[DataMember] public Guid PolicyId;
		[DataMember] public List<UserData> Users;
	}

	/// <summary>
	/// A policy with its system constraints (the Block* toggles, devices and processes).
	/// </summary>
	[DataContract(Name = "Policy", Namespace = "")]
	internal class PolicyData
	{
		[DataMember] public int ActionIndefinite;
		[DataMember] public int ActionUnknown;
		[DataMember] public List<LIST_URL> BlackUrls;
		[DataMember] public bool BlockControlPanel;
		[DataMember] public bool BlockNetwork;
		[DataMember] public bool BlockRegistryEditor;
		[DataMember] public bool BlockRunProgram;
		[DataMember] public bool BlockStartSearch;
		[DataMember] public bool BlockTaskManager;
		[DataMember] public IdList BlockedFileTypes;
		[DataMember] public IdList Categories;
		[DataMember] public bool ContentFiltering;
		[DataMember] public sbyte DenyBanner;
		[DataMember] public List<LIST_DEVICES> Devices;
		[DataMember] public int DynamicFiltration;
		[DataMember] public IdList Extensions;
		[DataMember] public Guid Id;
		[DataMember] public string Name;
		[DataMember] public bool PostQuery;
		[DataMember] public List<LIST_PROCESSES> Processes;
		[DataMember] public bool ProcessingURL;
		[DataMember] public bool SafeSearchRedirect;
		[DataMember] public IdList ServicePorts;
		[DataMember] public sbyte Standard;
		[DataMember] public int StandbyMode;
		[DataMember] public DateTime StandbyTime;
		[DataMember] public bool StealthMode;
		[DataMember] public string TextOnBlockPage;
		[DataMember] public string UrlRedirect;
		[DataMember] public bool ViewHtmlInfo;
		[DataMember] public List<LIST_URL> WhiteUrls;
		[DataMember] public List<WORKTIME> WorkTimes;
	}

	[DataContract(Name = "Traffic", Namespace = "")]
	internal class TrafficData
	{
		[DataMember] public LOG_TRAFFIC Row;
		/// <summary>
		/// "DOMAIN\user".
		/// </summary>
		[DataMember] public string User;
	}

	/// <summary>
	/// The white and black lists of a policy, as ExportListsToFile writes them.
	/// </summary>
	[DataContract(Name = "Lists", Namespace = "")]
	internal class ListsData
	{
		[DataMember] public List<LIST_URL> BlackUrls;
		[DataMember] public List<LIST_URL> WhiteUrls;
	}

	/// <summary>
	/// The settings ExportToString writes.
	/// </summary>
	[DataContract(Name = "Settings", Namespace = "")]
	internal class SettingsData
	{
		[DataMember] public List<PolicyData> Policies;
		[DataMember] public Guid PolicyDefault;
	}

	[DataContract(Name = "Store", Namespace = "")]
	internal class StoreData
	{
		[DataMember] public List<CategoryData> Categories;
		[DataMember] public DateTime ExpireDate;
		[DataMember] public List<FileTypeData> FileTypes;
		[DataMember] public List<GroupData> Groups;
		/// <summary>
		/// The installation id, generated when the store is created.
		/// </summary>
		[DataMember] public string GuidCF;
		[DataMember] public string HttpProxyHost;
		[DataMember] public int HttpProxyPort;
		[DataMember] public string HttpsProxyHost;
		[DataMember] public int HttpsProxyPort;
		[DataMember] public IdList LastBlockedCategories;
		[DataMember] public string LastBlockedUrl;
		[DataMember] public string LastBlockedUser;
		[DataMember] public int Locality;
		[DataMember] public List<LOG_URL> LogUrls;
		[DataMember] public string Login;
		/// <summary>
		/// The next id for a category, port, file type, extension, group or user.
		/// </summary>
		[DataMember] public int NextId;
		/// <summary>
		/// Length of the pause in minutes, -1 = until reset.
		/// </summary>
		[DataMember] public double PauseMinutes;
		[DataMember] public DateTime PauseStart;
		[DataMember] public List<PolicyData> Policies;
		[DataMember] public Guid PolicyDefault;
		[DataMember] public int ProductType;
		[DataMember] public int RawVersion;
		/// <summary>
		/// OLE date 0 (year 1899) until registered.
		/// </summary>
		[DataMember] public DateTime RegistrationDate;
		[DataMember] public List<ServicePortData> ServicePorts;
		[DataMember] public StatusFilter Status;
		[DataMember] public List<TrafficData> Traffic;
		[DataMember] public bool UpdateCritical;
		[DataMember] public string UpdateUrl;
		[DataMember] public int UpdateVersion;
	}

	#endregion

	/// <summary>
	/// Every call opens the store file, reads it, and writes it back after a change, so each process
	/// sees what the others wrote. The file is kept locked for the whole call.
	/// </summary>
	internal static class Store
	{
		internal const int E_INVALIDARG = unchecked((int)0x80070057);
		internal const int E_ACCESSDENIED = unchecked((int)0x80070005);

		/// <summary>
		/// Names the folder of the store; without it the store lives under CommonApplicationData.
		/// </summary>
		internal const string FolderVariable = "FILTERINGCLI_STORE";
		private const string FileName = "store.xml";

		internal static readonly DateTime NoTime = DateTime.FromOADate(0);

		private static readonly object _gate = new object();
		private static readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(StoreData));

		internal static T Read<T>(Func<StoreData, T> read)
		{
			return Use(read, false);
		}

		internal static T Change<T>(Func<StoreData, T> change)
		{
			return Use(change, true);
		}

		internal static void Change(Action<StoreData> change)
		{
			Use<object>((StoreData data) =>
			{
				change(data);
				return null;
			}, true);
		}

		private static T Use<T>(Func<StoreData, T> action, bool write)
		{
			// Threads of one process take turns here; other processes are kept out by the file lock.
			lock (_gate)
			{
				using (FileStream fs = OpenLocked())
				{
					StoreData data;
					if (fs.Length == 0)
					{
						data = Seed();
						Save(fs, data);
					}
					else
						data = (StoreData)_serializer.ReadObject(fs);

					T result = action(data);
					if (write)
						Save(fs, data);
					return result;
				}
			}
		}

		private static FileStream OpenLocked()
		{
			string folder = Environment.GetEnvironmentVariable(FolderVariable);
			if (string.IsNullOrEmpty(folder))
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FilteringCLI");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, FileName);

			DateTime giveUp = DateTime.UtcNow.AddSeconds(10);
			while (true)
			{
				FileStream fs = null;
				try
				{
					fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					// Mono does not apply FileShare across processes, so the file is also locked.
					fs.Lock(0, long.MaxValue);
					return fs;
				}
				catch (IOException)
				{
					if (fs != null)
						fs.Dispose();
					if (DateTime.UtcNow > giveUp)
						throw;
					Thread.Sleep(10);
				}
			}
		}

		/// <summary>
		/// The first state: Seed.xml, with a new installation id.
		/// </summary>
		private static StoreData Seed()
		{
			using (Stream seed = typeof(Store).Assembly.GetManifestResourceStream("Seed.xml"))
			{
				StoreData data = (StoreData)_serializer.ReadObject(seed);
				data.GuidCF = Guid.NewGuid().ToString();
				return data;
			}
		}

		private static void Save(FileStream fs, StoreData data)
		{
			fs.SetLength(0);
			fs.Position = 0;
			using (XmlWriter writer = XmlWriter.Create(fs, new XmlWriterSettings { Indent = true, CloseOutput = false }))
				_serializer.WriteObject(writer, data);
			fs.Flush();
		}

		internal static string ToXml<T>(T value)
		{
			StringBuilder sb = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
				new DataContractSerializer(typeof(T)).WriteObject(writer, value);
			return sb.ToString();
		}

		internal static T FromXml<T>(string xml)
		{
			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
				return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
		}

		internal static T Clone<T>(T value)
		{
			return FromXml<T>(ToXml(value));
		}

		#region Lookups

		internal static COMException InvalidArg(string what)
		{
			return new COMException(what, E_INVALIDARG);
		}

		internal static PolicyData FindPolicy(StoreData data, Guid id)
		{
			PolicyData policy = data.Policies.Find((PolicyData p) => p.Id == id);
			if (policy == null)
				throw InvalidArg("Unknown policy " + id);
			return policy;
		}

		internal static GroupData FindGroup(StoreData data, int id)
		{
			GroupData group = data.Groups.Find((GroupData g) => g.Id == id);
			if (group == null)
				throw InvalidArg("Unknown group " + id);
			return group;
		}

		internal static FileTypeData FindFileType(StoreData data, int id)
		{
			FileTypeData fileType = data.FileTypes.Find((FileTypeData f) => f.Id == id);
			if (fileType == null)
				throw InvalidArg("Unknown file type " + id);
			return fileType;
		}

		internal static ExtensionData FindExtension(StoreData data, int id)
		{
			foreach (FileTypeData fileType in data.FileTypes)
			{
				ExtensionData ext = fileType.Extensions.Find((ExtensionData e) => e.Id == id);
				if (ext != null)
					return ext;
			}
			throw InvalidArg("Unknown extension " + id);
		}

		/// <summary>
		/// Copies at most count items (and no more than the array holds); returns how many.
		/// </summary>
		internal static int CopyOut<T>(List<T> items, int count, T[] target)
		{
			int n = Math.Min(Math.Min(count, target.Length), items.Count);
			items.CopyTo(0, target, 0, n);
			return n;
		}

		#endregion
	}
}
