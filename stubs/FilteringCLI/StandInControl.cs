// Stands in for the filtering service's API (FilteringCLI): calls for tests only.
using System;

namespace FilteringCLI
{
	/// <summary>
	/// ONLY TESTS CALL THIS CLASS. It puts into the stand-in what the real service would get from
	/// elsewhere (the licence server, the traffic it filters, the update server). The program never
	/// calls it, and nothing else puts the stand-in into the registered state.
	/// </summary>
	public static class StandInControl
	{
		/// <summary>
		/// Registers the installation from now until expires.
		/// </summary>
		public static void SetRegistered(DateTime expires)
		{
			Store.Change((StoreData d) =>
			{
				d.RegistrationDate = DateTime.Now;
				d.ExpireDate = expires;
			});
		}

		/// <summary>
		/// Adds a journal row (m_datetime in UTC).
		/// </summary>
		public static void AddLogUrl(LOG_URL row)
		{
			Store.Change((StoreData d) => d.LogUrls.Add(row));
		}

		/// <summary>
		/// Adds a traffic row (m_datetime in local time) of the given "DOMAIN\user".
		/// </summary>
		public static void AddTraffic(LOG_TRAFFIC row, string user = null)
		{
			Store.Change((StoreData d) => d.Traffic.Add(new TrafficData { Row = row, User = user }));
		}

		/// <summary>
		/// Sets the update GetUpdateLCF reports.
		/// </summary>
		public static void SetUpdate(int version, bool critical, string url)
		{
			Store.Change((StoreData d) =>
			{
				d.UpdateVersion = version;
				d.UpdateCritical = critical;
				d.UpdateUrl = url;
			});
		}

		/// <summary>
		/// Sets the blocked URL GetLastBlockedURL reports, with the SID of its user and the internal
		/// ids of its categories.
		/// </summary>
		public static void SetLastBlockedUrl(string url, string usid, int[] catIds)
		{
			Store.Change((StoreData d) =>
			{
				d.LastBlockedUrl = url;
				d.LastBlockedUser = usid;
				d.LastBlockedCategories = new IdList();
				d.LastBlockedCategories.AddRange(catIds);
			});
		}
	}
}
