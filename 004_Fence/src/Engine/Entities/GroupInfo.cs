/*
 * Models an employee group with an edit cycle: Backup takes a snapshot, callers then change the
 * name, policy or users, and Commit writes the group through the filter while Rollback restores
 * the snapshot. The users-to-add and users-to-remove views diff the current list against that
 * snapshot, so Backup must have run before they are read. Status starts as New and becomes None
 * after Commit or a restoring Rollback.
 */
using System;
using System.Collections.Generic;

using Fence.Engine.Modules;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Группа в АД
	/// </summary>
	public class GroupInfo : IDbObject, ICloneable, IComparable
	{
		/// <summary>
		/// Резервная копия состояния объекта
		/// </summary>
		protected GroupInfo m_Backup;

		/// <summary>
		/// Идентификатор группы
		/// </summary>
		public virtual Int32 Id
		{
			get { return m_nId; }
			set { m_nId = value; }
		} protected Int32 m_nId;

		/// <summary>
		/// Статус объекта
		/// </summary>
		public virtual DbObjectEditStatus Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		} protected DbObjectEditStatus m_Status;

		/// <summary>
		/// Название группы сотрудников
		/// </summary>
		public virtual String Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		} protected String m_sName;

		/// <summary>
		/// Сотрудники в группе
		/// </summary>
		public virtual List<UserInfo> Users
		{
			get { return m_Users; }
			set { m_Users = value; }
		} protected List<UserInfo> m_Users;

		/// <summary>
		/// Текущая политика для группы сотрудников
		/// </summary>
		public virtual Policy CurrentPolicy
		{
			get { return m_CurrentPolicy; }
			set { m_CurrentPolicy = value; }
		} protected Policy m_CurrentPolicy;

		/// <summary>
		/// Сотрудники, которые будут привязаны к этой группе
		/// </summary>
		public virtual List<UserInfo> UsersToAdd
		{
			get 
			{ 
				List<UserInfo> usersToAdd = new List<UserInfo>();
				// Each current user counts as new unless it equals (==) some snapshot user; for
				// current [A,B,C] and snapshot [A,C] the result is [B].
				foreach (UserInfo user1 in m_Users)
				{
					Boolean isNew = true;
					foreach (UserInfo user2 in m_Backup.Users)
					{
						if (user2 == user1)
						{
							isNew = false;
						}
					}
					if (isNew)
					{
						usersToAdd.Add(user1);
					}
				}
				return usersToAdd;
			}
		}

		/// <summary>
		/// Сотрудники, которые будут отвезаны от группы
		/// </summary>
		public virtual List<UserInfo> UsersToRemove
		{
			get
			{
				List<UserInfo> usersToRemove = new List<UserInfo>();
				// The mirror of UsersToAdd: snapshot users absent from the current list, so
				// snapshot [A,B] with current [A] yields [B].
				foreach (UserInfo user1 in m_Backup.Users)
				{
					Boolean isNew = true;
					foreach (UserInfo user2 in m_Users)
					{
						if (user2 == user1)
						{
							isNew = false;
						}
					}
					if (isNew)
					{
						usersToRemove.Add(user1);
					}
				}
				return usersToRemove;
			}
		}

		/// <summary>
		/// Создание экземпляра группы сотрудников
		/// </summary>
		/// <param name="Name">Название группы</param>
		public GroupInfo(String Name)
		{
			m_Status = DbObjectEditStatus.New;
			m_Users = new List<UserInfo>();
			m_sName = Name;
		}

		/// <summary>
		/// Резервное копирование состояния объекта
		/// </summary>
		public virtual void Backup()
		{
			m_Backup = (GroupInfo)this.Clone();
		}

		/// <summary>
		/// Подтверждение изменений объекта
		/// </summary>
		public virtual void Commit()
		{
			AppData.GetFilter().CommitGroup(this);
			m_Status = DbObjectEditStatus.None;
		}

		/// <summary>
		/// Отмена изменений объекта
		/// </summary>
		public virtual void Rollback()
		{
			// Only objects in some other edit status are restored; a New or already settled object
			// is left as it is.
			if (m_Status == DbObjectEditStatus.New || m_Status == DbObjectEditStatus.None)
			{
				return;
			}
			m_nId = m_Backup.m_nId;
			m_sName = m_Backup.m_sName;
			m_CurrentPolicy = m_Backup.CurrentPolicy;
			// A fresh list is built so the restored group does not share its list object with the
			// snapshot, though the users are the same objects.
			m_Users = new List<UserInfo>();
			foreach (UserInfo user in m_Backup.m_Users)
			{
				m_Users.Add(user);
			}
			m_Status = DbObjectEditStatus.None;
		}

		/// <summary>
		/// Клонирование объекта
		/// </summary>
		/// <returns>Склонированный объект</returns>
		public virtual Object Clone()
		{
			// Shallow copy: the policy and user objects are shared with the original, only the
			// list is new, and the status is copied along.
			GroupInfo result = new GroupInfo(m_sName);
			result.m_nId = m_nId;
			result.m_Status = m_Status;
			result.m_CurrentPolicy = m_CurrentPolicy;
			result.m_Users = new List<UserInfo>();
			foreach (UserInfo user in m_Users)
			{
				result.m_Users.Add(user);
			}

			return result;
		}

		/// <summary>
		/// Сравнение двух объектов
		/// </summary>
		/// <param name="obj">Сравниваемый объект</param>
		/// <returns>True - объекты равны, False - объекты неравны</returns>
		public int CompareTo(object obj)
		{
			// A null or non-group argument yields 1, so this group sorts after it; otherwise ids
			// decide, e.g. Id 3 against Id 5 gives a negative value.
			Int32 result = 1;
			if ((obj != null) && (obj is GroupInfo))
			{
				GroupInfo g = (obj as GroupInfo);
				result = this.Id.CompareTo(g.Id);
			}
			return result;
		}
	}
}
