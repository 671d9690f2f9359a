/*
 * Holds one host entry for a block or allow list together with an optional validity period.
 */
using System;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Элемент списка хостов (для блок/белого списка)
	/// </summary>
	public class HostListItem
	{
		/// <summary>
		/// Both dates start at DateTime.MinValue; the constructor sets only the host, so the dates
		/// keep that value until a caller assigns them.
		/// </summary>
		private DateTime fromDate = DateTime.MinValue;
		private DateTime toDate = DateTime.MinValue;
		private string host;

		/// <summary>
		/// Дата окончания действия хоста
		/// </summary>
		public DateTime ToDate
		{
			get { return toDate; }
			set { toDate = value; }
		}

		/// <summary>
		/// Дата начала действия хоста
		/// </summary>
		public DateTime FromDate
		{
			get { return fromDate; }
			set { fromDate = value; }
		}

		/// <summary>
		/// Хост
		/// </summary>
		public string Host
		{
			get { return host; }
			set { host = value; }
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="host">Хост</param>
		public HostListItem(string host)
		{
			this.host = host;
		}
	}
}
