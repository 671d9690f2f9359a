// Stands in for the filtering service's API (FilteringCLI): its journal of visited URLs and traffic.
using System;
using System.Collections.Generic;

namespace FilteringCLI
{
	/// <summary>
	/// The real service writes the journal while it filters; here nothing filters, so the journal
	/// holds the rows StandInControl put into it. Both ends of a date range are included, and rows
	/// come back in time order. The get_ methods are the service's indexed properties.
	/// </summary>
	public class LogsClass
	{
		#region URLs

		/// <summary>
		/// from and to are UTC, like the rows.
		/// </summary>
		public int get_SizeLogUrlsByDate(DateTime from, DateTime to)
		{
			return Store.Read((StoreData d) => UrlsByDate(d, from, to).Count);
		}

		public void GetLogUrlsByDate(DateTime from, DateTime to, ref int count, LOG_URL[] rows)
		{
			int n = count;
			count = Store.Read((StoreData d) => Store.CopyOut(UrlsByDate(d, from, to), n, rows));
		}

		public void ClearLogUrls()
		{
			Store.Change((StoreData d) => d.LogUrls.Clear());
		}

		private static List<LOG_URL> UrlsByDate(StoreData data, DateTime from, DateTime to)
		{
			List<LOG_URL> list = data.LogUrls.FindAll((LOG_URL r) => r.m_datetime >= from && r.m_datetime <= to);
			list.Sort((LOG_URL a, LOG_URL b) => a.m_datetime.CompareTo(b.m_datetime));
			return list;
		}

		#endregion

		#region Traffic

		/// <summary>
		/// from and to are local time, like the rows.
		/// </summary>
		public int get_SizeTrafficByDate(DateTime from, DateTime to)
		{
			return Store.Read((StoreData d) => TrafficByDate(d, null, from, to).Count);
		}

		public void GetTrafficByDate(DateTime from, DateTime to, ref int count, LOG_TRAFFIC[] rows)
		{
			int n = count;
			count = Store.Read((StoreData d) => Store.CopyOut(TrafficByDate(d, null, from, to), n, rows));
		}

		/// <summary>
		/// user is "DOMAIN\user"; letter case does not matter.
		/// </summary>
		public int get_SizeTrafficUserByDate(string user, DateTime from, DateTime to)
		{
			return Store.Read((StoreData d) => TrafficByDate(d, user, from, to).Count);
		}

		public void GetTrafficUserByDate(string user, DateTime from, DateTime to, ref int count, LOG_TRAFFIC[] rows)
		{
			int n = count;
			count = Store.Read((StoreData d) => Store.CopyOut(TrafficByDate(d, user, from, to), n, rows));
		}

		/// <summary>
		/// The rows of one user, or of every user when user is null.
		/// </summary>
		private static List<LOG_TRAFFIC> TrafficByDate(StoreData data, string user, DateTime from, DateTime to)
		{
			List<LOG_TRAFFIC> list = new List<LOG_TRAFFIC>();
			foreach (TrafficData t in data.Traffic)
				if (t.Row.m_datetime >= from && t.Row.m_datetime <= to &&
					(user == null || string.Equals(t.User, user, StringComparison.OrdinalIgnoreCase)))
					list.Add(t.Row);
			list.Sort((LOG_TRAFFIC a, LOG_TRAFFIC b) => a.m_datetime.CompareTo(b.m_datetime));
			return list;
		}

		#endregion
	}
}
