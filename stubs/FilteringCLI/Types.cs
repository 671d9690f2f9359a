// Stands in for the filtering service's API (FilteringCLI): its enums and value structs.
using System;

namespace FilteringCLI
{
	public enum StatusFilter
	{
		Stopped,
		Running,
		Paused,
		Disabled
	}

	public enum DevicesAccess
	{
		Allowed = 0,
		ReadOnly = 1,
		Denied = 2
	}

	/// <summary>
	/// The categories the service always has; GetStandartCategories finds each by its name.
	/// </summary>
	public enum StandartCategories
	{
		malware,
		socialnetworking,
		Exchange,
		Swear,
		Albanian,
		Casino,
		Games,
		Messaging,
		Advert,
		Abstract,
		Chat,
		unEducation,
		Dating,
		Forum,
		RKN,
		foederal,
		White,
		mailSites,
		parkedDomains,
		IllegalOld,
		Mat,
		supernegative,
		Illegal,
		selfharm,
		MatFon,
		Swearing,
		suicide
	}

	/// <summary>
	/// m_idActionUnknown and m_idActionIndefinite: 2 denies, 4 allows.
	/// </summary>
	public struct _POLICY_INFO
	{
		public Guid m_idPolicy;
		public string m_name;
		public sbyte m_bStandard;
		public sbyte m_bDenyBanner;
		public int m_idActionUnknown;
		public int m_idActionIndefinite;
	}

	/// <summary>
	/// A time of year 1899 (OLE date 0) means "no time".
	/// </summary>
	public struct LIST_URL
	{
		public string m_url;
		public DateTime m_startTime;
		public DateTime m_stopTime;
	}

	/// <summary>
	/// Day 0 is Monday; times are seconds from the start of the day.
	/// </summary>
	public struct WORKTIME
	{
		public int m_dayOfWeek;
		public int m_timeFrom;
		public int m_timeTo;
	}

	/// <summary>
	/// One journal row: m_datetime is UTC, m_categories holds public category ids.
	/// </summary>
	public struct LOG_URL
	{
		public int m_allowAct;
		public int m_nCategories;
		public int[] m_categories;
		public DateTime m_datetime;
		public string m_domain;
		public string m_username;
		public string m_params;
	}

	public struct LOG_TRAFFIC
	{
		public DateTime m_datetime;
		public uint m_volumeIN;
		public uint m_volumeOUT;
	}

	public struct LIST_DEVICES
	{
		public string m_name;
		public DevicesAccess m_access;
	}

	public struct LIST_PROCESSES
	{
		/// <summary>
		/// The process (executable) name.
		/// </summary>
		public string m_name;
	}
}
