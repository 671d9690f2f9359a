/*
 * Holds an editable list of host entries with a snapshot cycle: Backup clones the entries, edits
 * go through AddHost and RemoveHost, and Rollback restores the clone. The protected add and remove
 * views diff the current entries against that snapshot, so Backup must have run before they are
 * read. HostListChanged fires after each add, each removal and each commit.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Fence.Engine.Entities
{
	/// <summary>
	/// Сведения о списке хостов
	/// </summary>
	public class HostList : IDbObject, ICloneable
	{
		/// <summary>
		/// Резервная копия списка хостов
		/// </summary>
		protected HostList m_Backup;

		/// <summary>
		/// Событие наступаемое при изменении списка хостов
		/// </summary>
		public event EventHandler HostListChanged;
		/// <summary>
		/// Хосты в списке
		/// </summary>
		public virtual List<HostListItem> AllHosts
		{
			get { return m_Hosts; }
			set { m_Hosts = value; }
		} protected List<HostListItem> m_Hosts;

		/// <summary>
		/// Хосты которые нужно удалить
		/// </summary>
		protected virtual List<HostListItem> HostsToRemove
		{
			get
			{
				List<HostListItem> list = new List<HostListItem>();
				// Entries are compared with ==, which for HostListItem is reference equality, so
				// an entry removed and then re-added by AddHost appears both here and in
				// HostsToAdd even with the same host string.
				foreach (HostListItem host1 in m_Backup.m_Hosts)
				{
					Boolean found = false;
					foreach (HostListItem host2 in m_Hosts)
					{
						if (host2 == host1)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						list.Add(host1);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Хосты которые нужно добавить
		/// </summary>
		protected virtual List<HostListItem> HostsToAdd
		{
			get
			{
				List<HostListItem> list = new List<HostListItem>();
				foreach (HostListItem host1 in m_Hosts)
				{
					Boolean found = false;
					foreach (HostListItem host2 in m_Backup.m_Hosts)
					{
						if (host2 == host1)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						list.Add(host1);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Идентификатор списка хостов
		/// </summary>
		public Int32 Id
		{
			get
			{
				throw new Exception("The method or operation is not supported.");
			}
			set
			{
				throw new Exception("The method or operation is not supported.");
			}
		}

		/// <summary>
		/// Редактируеться ли список хостов
		/// </summary>
		public virtual DbObjectEditStatus Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		} protected DbObjectEditStatus m_Status;

		/// <summary>
		/// Создание экземпляра сведений о списке хостов
		/// </summary>
		public HostList()
		{
			m_Status = DbObjectEditStatus.New;
			m_Hosts = new List<HostListItem>();
		}

		/// <summary>
		/// Резервное копирование списка хостов
		/// </summary>
		public virtual void Backup()
		{
			m_Backup = (HostList)Clone();
		}

		/// <summary>
		/// Подтверждение списка хостов
		/// </summary>
		public virtual void Commit()
		{
			m_Status = DbObjectEditStatus.None;
			if (HostListChanged != null)
			{
				HostListChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Отмена списка хостов
		/// </summary>
		public virtual void Rollback()
		{
			// Rollback acts only when the status is neither New nor None; the restored list is a
			// new List holding the snapshot's entry objects.
			if (m_Status == DbObjectEditStatus.New || m_Status == DbObjectEditStatus.None)
			{
				return;
			}
			m_Hosts = new List<HostListItem>(m_Backup.m_Hosts);
			m_Status = DbObjectEditStatus.None;
		}

		/// <summary>
		/// Проверка наличия хоста в списке
		/// </summary>
		/// <param name="Host">Хост</param>
		/// <returns>True - если хост существует в списке, False - если не существует</returns>
		public virtual Boolean HostExist(String Host)
		{
			// Matching here is exact and case-sensitive, while HostIndex ignores case, so "A" and
			// "a" match there but not here.
			return m_Hosts.Exists(
				delegate(HostListItem item)
				{
					return item.Host == Host;
				}
			);
		}

		/// <summary>
		/// Поиск индексов хоста в списке
		/// </summary>
		/// <param name="Host">Хост</param>
		/// <returns></returns>
		public virtual Int32[] HostIndex(String Host)
		{
			// Collects every case-insensitive match, so duplicates give several indexes; when
			// nothing matches the array is [-1] rather than empty, so callers test the first
			// element against -1.
			List<Int32> indexList = new List<Int32>();
			for (Int32 i = 0; i < m_Hosts.Count; i++)
			{
				if (Host.Equals(m_Hosts[i].Host, StringComparison.OrdinalIgnoreCase))
				{
					indexList.Add(i);
				}
			}
			if (indexList.Count == 0)
			{
				indexList.Add(-1);
			}
			return indexList.ToArray();
		}

		/// <summary>
		/// Добавление хоста в список
		/// </summary>
		/// <param name="Host">Хост который нужно добавить</param>
		public virtual void AddHost(String Host)
		{
			m_Hosts.Add(new HostListItem(Host));
			if (HostListChanged != null)
			{
				HostListChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Удаление хоста из списка
		/// </summary>
		/// <param name="Host">Хост который нужно убрать</param>
		public virtual void RemoveHost(String Host)
		{
			// Only the first exact match is removed and the event fires once; further entries with
			// the same host stay in the list.
			for (Int32 i = 0; i < m_Hosts.Count; i++)
			{
				if (m_Hosts[i].Host == Host)
				{
					m_Hosts.RemoveAt(i);
					if (HostListChanged != null)
					{
						HostListChanged(this, EventArgs.Empty);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Клонирование списка хостов
		/// </summary>
		/// <returns>Склонированный список хостов</returns>
		public Object Clone()
		{
			// The clone gets status New from the constructor and shares the entry objects, which
			// is what lets the reference comparisons in the diff views find unchanged entries.
			HostList result = new HostList();

			foreach (HostListItem host in m_Hosts)
			{
				result.m_Hosts.Add(host);
			}

			return result;
		}

		/// <summary>
		/// Экспорт списка хостов в строковое представление
		/// </summary>
		/// <returns>Строковое представление списка хостов</returns>
		public String Export()
		{
			// Writes one host per line with AppendLine, so a non-empty result ends with a line
			// break and an empty list gives an empty string.
			StringBuilder result = new StringBuilder();
			foreach (HostListItem host in m_Hosts)
			{
				result.AppendLine(host.Host);
			}
			return result.ToString();
		}
	}
}
