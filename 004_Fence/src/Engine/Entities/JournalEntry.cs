/*
 * Holds one journal record of a web request: when it was made, the host, page and parameters
 * requested, whether the resource was categorized and whether access was allowed, plus its size.
 * Each property is a plain read/write pair over a protected field with no validation, and the
 * constructor sets nothing.
 */
using System;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Сведения о рапорте
	/// </summary>
	public class JournalEntry
	{
		/// <summary>
		/// Дата и время запроса
		/// </summary>
		public virtual DateTime RequestDate
		{
			get { return m_RequestDate; }
			set { m_RequestDate = value; }
		} protected DateTime m_RequestDate;

		/// <summary>
		/// Хост запроса
		/// </summary>
		public virtual String Host
		{
			get { return m_sHost; }
			set { m_sHost = value; }
		} protected String m_sHost;

		/// <summary>
		/// Требуемый ресурс
		/// </summary>
		public virtual String Page
		{
			get { return m_sPage; }
			set { m_sPage = value; }
		} protected String m_sPage;

		/// <summary>
		/// Параметры запроса
		/// </summary>
		public virtual String Parameters
		{
			get { return m_sParameters; }
			set { m_sParameters = value; }
		} protected String m_sParameters;

		/// <summary>
		/// Находиться ли ресурс на котором хост в категории
		/// </summary>
		public virtual Boolean Categorized
		{
			get { return m_bCategorized; }
			set { m_bCategorized = value; }
		} protected Boolean m_bCategorized;

		/// <summary>
		/// Разрешен ли доступ к ресурсу
		/// </summary>
		public virtual Boolean Accessed
		{
			get { return m_bAccessed; }
			set { m_bAccessed = value; }
		} protected Boolean m_bAccessed;

		/// <summary>
		/// Размер ресурса (в байтах)
		/// </summary>
		public virtual Int32 Traffic
		{
			// The size is in bytes and held as Int32, so it cannot exceed Int32.MaxValue
			// (2147483647) bytes; an unset entry reports 0.
			get { return m_nTraffic; }
			set { m_nTraffic = value; }
		} protected Int32 m_nTraffic;
		
		/// <summary>
		/// Создание экземпляра сведений о рапорте
		/// </summary>
		public JournalEntry()
		{
		}
	}
}
