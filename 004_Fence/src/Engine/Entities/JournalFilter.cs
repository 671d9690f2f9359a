using System;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Фильтр рапорта
	/// </summary>
	public class JournalFilter
	{
		/// <summary>
		/// Начала интервала
		/// </summary>
		public DateTime BeginDate;

		/// <summary>
		/// Окончания интервала
		/// </summary>
		public DateTime EndDate;

        /// <summary>
        /// Источник
        /// </summary>
        public string Source;

        /// <summary>
        /// Пользователь
        /// </summary>
        public string User;

        /// <summary>
        /// Создание экземпляра фильтра рапорта
        /// </summary>
        public JournalFilter()
		{
		}
	}
}
