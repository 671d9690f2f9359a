/*
 * Describes a category as a read-only record of internal id, public id and name, all set only
 * through the constructor, with ToString giving the name for display. A shared static list
 * supplies two special categories.
 */
using System;
using System.Collections.Generic;

using Fence.Properties;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Сведения о категории
	/// </summary>
	[Serializable]
	public class CategoryInfo
	{
		/// <summary>
		/// Внутренний идентификатор категории
		/// </summary>
		public virtual Int32 Id
		{
			get { return m_nId; }
		} protected Int32 m_nId;

		/// <summary>
		/// Публичный идентификатор категории
		/// </summary>
		public virtual Int32 PublicId
		{
			get { return m_nPublicId; }
		} protected Int32 m_nPublicId;

		/// <summary>
		/// Название категории
		/// </summary>
		public virtual String Name
		{
			get { return m_sName; }
		} protected String m_sName;

		/// <summary>
		/// Спец. категории
		/// </summary>
		public static List<CategoryInfo> SpecialCategories
		{
			get 
			{ 
				// Built once on first read and then always returned as the same instance, so any
				// change a caller makes to it is seen by every later reader.
				if (m_SpecialCategories == null)
				{
					m_SpecialCategories = new List<CategoryInfo>();
					// The special entries use ids 0 and -1 for both Id and PublicId.
					m_SpecialCategories.Add(new CategoryInfo(0, 0, Resources.S901900));
					m_SpecialCategories.Add(new CategoryInfo(-1, -1, Resources.S901901));
				}
				return m_SpecialCategories;
			}
		} private static List<CategoryInfo> m_SpecialCategories;

		/// <summary>
		/// Создание экземпляра сведений о категории
		/// </summary>
		/// <param name="Id">Идентификатор категории</param>
		/// <param name="PublicId">Публичный тдентификатор категории</param>
		/// <param name="Name">Название категории</param>
		public CategoryInfo(Int32 Id, Int32 PublicId, String Name)
		{
			m_nId = Id;
			m_nPublicId = PublicId;
			m_sName = Name;
		}

		/// <summary>
		/// Возвращает строковое представление сведений о категории
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return m_sName;
		}
	}
}
