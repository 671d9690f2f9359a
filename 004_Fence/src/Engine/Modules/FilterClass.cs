/*
 * Adapts a COM filtering service to the application's UI model. It reads and writes per-policy
 * category blocking, service ports, file-type rules, white and black URL lists, schedules, user
 * groups, filter status, proxies and logs. Read methods fill SwitchItemInfo trees, host lists or
 * DataTables and record each loaded state as a baseline, and the Save and Commit methods write
 * changed items back. Manager calls run as lambdas through SafeManagerInvoker, which holds
 * _mngLock, maps COM failures to FilterException or CriticalFilterException, and reconnects and
 * retries once; log calls go through SafeLogsInvoker under _logsLock. GetPolicy caches one policy
 * object for the last policy id, and Init must have connected before the first call.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;

using FilteringCLI;
using Fence.Engine.Entities;
using Fence.Properties;
using Fence.Pages;
using System.Web;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Fence.Engine.Modules
{
	/// <summary>
	/// Holds the manager, log and system property connections plus the cached policy for one
	/// session. Manager calls and log calls are serialised by two separate locks, so a slow log
	/// query does not hold up policy edits.
	/// </summary>
	public class FilterClass
	{
		/// <summary>
		/// Passed with the current user's SID to Authorize in ConnectToManager; a false result
		/// there aborts the connection.
		/// </summary>
		private static readonly string APP_GUID = "00000000-0000-0000-0000-000000000000";
		/// <summary>
		/// Pause period meaning the filter stays paused until reset: StopFilter sends it for the
		/// Shutdown variant, and GetStopFilterMinutes returns it without rounding.
		/// </summary>
		public static readonly int STOP_UNTIL_RESET_OPTION = -1;
		/// <summary>
		/// Upper bound on the rows GetJournal asks for; a larger count reported by the logs is cut
		/// to this before the array is allocated.
		/// </summary>
		private static readonly int MAX_JOURNAL_URLS_COUNT = 1000;

		//Коды COM-ошибок которые освидетельствуются как дисконнект
		private static readonly int E_ACCESSDENIED = -2147024891;
		private static readonly int E_SERVICEDISABLED = -2147023838;
		/// <summary>
		/// BaseSafeManagerInvoker treats all three codes as critical. BaseSafeLogsInvoker checks
		/// only access denied and service disabled, so an invalid-argument error from a log call
		/// takes the reconnect-and-retry path instead.
		/// </summary>
		private static readonly int E_INVALIDARG = -2147024809;

		/// <summary>
		/// unchecked lets the HRESULT literal, which is above int.MaxValue, be stored as its
		/// negative int bit pattern.
		/// </summary>
		public static readonly int E_FAIL = unchecked((int)0x80004005);

		/// <summary>
		/// The one policy object cached by GetPolicy, for whichever policy id was asked for last.
		/// It is set to null wherever the manager is replaced, so an object from an old connection
		/// is not reused.
		/// </summary>
		private IPolicy _policy;

		/// <summary>
		/// Manager connection. It is null before Init and after Disconnect, and a reconnect inside
		/// BaseSafeManagerInvoker replaces it.
		/// </summary>
		private ManagerClass _mng;
		/// <summary>
		/// Source of the per-policy system-tool flags, process lists and device lists; its calls
		/// are also made under the manager lock.
		/// </summary>
		private SystemPropertyClass _systemProperty;

		/// <summary>
		/// Log store used only through SafeLogsInvoker, which may replace it after a failure.
		/// </summary>
		private LogsClass _logs;

		// A reconnect replaces _mng and _logs, so the calls lock these fixed objects instead.
		private readonly object _mngLock = new object();
		private readonly object _logsLock = new object();

		#region Internal functions

		#region Policies

		#region Categories
		/// <summary>
		/// Linear scan of the policy's own category list: true as soon as one entry has the given
		/// ID, false for an empty list. It is called from inside other invoker lambdas, so its own
		/// SafeManagerInvoker nests under a lock the caller already holds. That works because a C#
		/// lock is reentrant on the same thread.
		/// </summary>
		private bool IsCategoryAllowed(Guid policyId, int Id)
		{
			return SafeManagerInvoker(() =>
			{
				bool retVal = false;

				FilteringCLI.IEnumCategories enumCats = GetPolicy(policyId).EnumerateCategories();
				FilteringCLI.ICategory cat = enumCats.Next();

				while (cat != null)
				{
					if (cat.ID == Id)
					{
						retVal = true;
						break;
					}

					cat = enumCats.Next();
				}

				return retVal;
			});
		}

		/// <summary>
		/// Copies the policy's category list into CategoryInfo objects in enumeration order. This
		/// is not the manager's full list, which GetCategories returns. The Fill methods test
		/// membership against this list.
		/// </summary>
		private List<CategoryInfo> GetAllowedCategories(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				List<CategoryInfo> list = new List<CategoryInfo>();

				FilteringCLI.IEnumCategories enumCats = GetPolicy(policyId).EnumerateCategories();
				FilteringCLI.ICategory cat = enumCats.Next();

				while (cat != null)
				{
					CategoryInfo serviceCatInfo = new CategoryInfo(cat.ID, Convert.ToInt32(cat.GUID), cat.Name);
					list.Add(serviceCatInfo);
					cat = enumCats.Next();
				}
				return list;
			});
		}
		#endregion

		/// <summary>
		/// Returns the cached policy when its id matches; otherwise it fetches the policy from the
		/// manager and caches it. With only one slot, alternating between two policy ids refetches
		/// on every switch. It is not wrapped itself and relies on being called inside a
		/// SafeManagerInvoker lambda for locking and error mapping.
		/// </summary>
		private IPolicy GetPolicy(Guid policyId)
		{
			if (_policy == null ||
				_policy.Params.m_idPolicy != policyId)
				_policy = _mng.GetPolicy(policyId);
			return _policy;
		}

		/// <summary>
		/// Forces the next GetPolicy to fetch afresh from the manager.
		/// </summary>
		public void ClearPolicy()
		{
			_policy = null;
		}

		/// <summary>
		/// Empties the policy's category list. Under the Is*Checked rule, this leaves every
		/// category reading as checked.
		/// </summary>
		public void ClearAllowedCategories(Guid policyId)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				// IDs are gathered first and removed afterwards, so the list is not changed while
				// its enumerator is still being walked.
				List<Int32> cats = new List<Int32>();

				FilteringCLI.IEnumCategories enumCats = policy.EnumerateCategories();
				FilteringCLI.ICategory cat = enumCats.Next();

				while (cat != null)
				{
					cats.Add(cat.ID);
					cat = enumCats.Next();
				}

				foreach (Int32 r in cats)
				{
					policy.RemoveCategory(r);
				}
			});
		}
		#endregion
		#region Filtration

		/// <summary>
		/// Checked means the category is absent from the policy's list, and every Is*Checked method
		/// below uses the same rule. The standard category ID is looked up from the manager on each
		/// call.
		/// </summary>
		public bool IsIllegalChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.malware).ID);
			});
		}

		/// <summary>
		/// Inverse of the getter: unchecking adds the category ID to the policy's list and checking
		/// removes it, so IsIllegalChecked afterwards returns isChecked. Each Set*Status method
		/// below repeats this pairing for its own standard category.
		/// </summary>
		public void SetIllegalStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.malware).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.malware).ID);
			});
		}

		public bool IsSocialChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.socialnetworking).ID);
			});
		}

		public void SetSocialStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.socialnetworking).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.socialnetworking).ID);
			});
		}

		public bool IsFileExchangeChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Exchange).ID);
			});
		}

		public void SetFileExchangeStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Exchange).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Exchange).ID);
			});
		}

		public bool IsSwearChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Swear).ID);
			});
		}

		public void SetSwearStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Swear).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Swear).ID);
			});
		}

		public bool IsAlbanianChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Albanian).ID);
			});
		}

		public void SetAlbanianStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Albanian).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Albanian).ID);
			});
		}

		public bool IsCasinoChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Casino).ID);
			});
		}

		public void SetCasinoStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Casino).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Casino).ID);
			});
		}

		public bool IsGamesChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Games).ID);
			});
		}

		public void SetGamesStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Games).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Games).ID);
			});
		}

		public bool IsMessagingChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Messaging).ID);
			});
		}

		public void SetMessagingStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Messaging).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Messaging).ID);
			});
		}

		public bool IsAdvertisingChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Advert).ID);
			});
		}

		public void SetAdvertisingStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Advert).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Advert).ID);
			});
		}
		public bool IsReferatsChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Abstract).ID);
			});
		}

		public void SetReferatsStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Abstract).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Abstract).ID);
			});
		}
		public bool IsChatsChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Chat).ID);
			});
		}

		public void SetChatsStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Chat).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Chat).ID);
			});
		}
		public bool IsNonEducationalChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.unEducation).ID);
			});
		}

		public void SetNonEducationalStatus(Guid policyId, bool isChecked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!isChecked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.unEducation).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.unEducation).ID);
			});

		}
		public bool IsDatingChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Dating).ID);
			});
		}

		public void SetDatingStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Dating).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Dating).ID);
			});
		}
		public bool IsForumsChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.Forum).ID);
			});
		}

		public void SetForumsStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Forum).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.Forum).ID);
			});
		}

		public bool IsRosReestrChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.RKN).ID);
			});
		}

		public void SetRosReestrStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.RKN).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.RKN).ID);
			});
		}
		public bool IsFederalChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.foederal).ID);
			});
		}

		public void SetFederalStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.foederal).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.foederal).ID);
			});
		}

		/// <summary>
		/// Has no matching getter in this class. The mapping is the same as the other setters, so
		/// passing false adds the White standard category to the policy's list.
		/// </summary>
		public void SetWhiteListStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.White).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.White).ID);
			});
		}


		/// <summary>
		/// Reads the mailSites standard category; SetMailSitesStatus is its setter.
		/// </summary>
		public bool IsMailChecked(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return !IsCategoryAllowed(policyId, _mng.GetStandartCategories(FilteringCLI.StandartCategories.mailSites).ID);
			});
		}

		public void SetMailSitesStatus(Guid policyId, bool Checked)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				if (!Checked)
					policy.AddCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.mailSites).ID);
				else
					policy.RemoveCategory(_mng.GetStandartCategories(FilteringCLI.StandartCategories.mailSites).ID);
			});
		}

		/// <summary>
		/// Builds the mail part of the tree in two passes. First every service port known to the
		/// manager is added checked, then each port in the policy's own port list is unchecked.
		/// Ports whose name starts with the fixed prefix tested below go under a new subgroup node,
		/// and the rest hang directly from root.
		/// </summary>
		public void FillMailItems(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{

				FilteringCLI.IEnumServicePorts enumPorts = _mng.EnumerateServicePorts();
				FilteringCLI.IServicePorts port = enumPorts.Next();

				// Subgroup node with id 0. SaveMailItemsState never writes a node with id 0
				// itself, only its kids.
				SwitchItemInfo parentNode = new SwitchItemInfo(SwitchItemType.Mail, 0, Resources.S700111,
					Resources.S700110, root);

				root.Kids.Add(parentNode);

				while (port != null)
				{
					if (port.Name.StartsWith("Прием/отправка"))
					{
						//Добавляем почтовые порты в подгруппу
						parentNode.Kids.Add(new SwitchItemInfo(SwitchItemType.Mail, port.ID, port.Name, port.Description, parentNode));
						// Each new port node starts checked, and that state is recorded as its
						// initial one, so it counts as unchanged until the user flips it.
						parentNode.Kids[parentNode.Kids.Count - 1].Check(true);
						parentNode.Kids[parentNode.Kids.Count - 1].SaveInitialState();
					}
					else
					{
						//Остальные напрямую в категорию
						root.Kids.Add(new SwitchItemInfo(SwitchItemType.Mail, port.ID, port.Name, port.Description, root));
						root.Kids[root.Kids.Count - 1].Check(true);
						root.Kids[root.Kids.Count - 1].SaveInitialState();
					}
					port = enumPorts.Next();
				}

				//Отмечаем имеющиеся почтовые порты из текущей политики
				enumPorts = GetPolicy(policyId).EnumerateServicePorts();
				port = enumPorts.Next();

				while (port != null)
				{
					int id = port.ID;
					SwitchItemInfo portNode = null;
					if (port.Name.StartsWith("Прием/отправка"))
					{
						portNode = parentNode.Kids.Find((SwitchItemInfo i) =>
						{
							return i.Id == id;
						});
					}
					else
					{
						portNode = root.Kids.Find((SwitchItemInfo i) =>
						{
							return i.Id == id;
						});
					}
					if (portNode != null)
					{
						portNode.Check(false);
						portNode.SaveInitialState();
					}

					port = enumPorts.Next();
				}

				//Если отмечены не все порты проверяем подгруппу
				if (parentNode.State == SwitchState.Unset)
				{
					parentNode.CheckWithKids(false);
					parentNode.SaveInitialState();
					SaveMailItemsState(policyId, parentNode);
				}

			});
		}

		/// <summary>
		/// Shows a fixed set of seven standard categories as child nodes of root, in the order
		/// listed. A node is checked when its ID is absent from the policy's category list. Nothing
		/// is sorted here, unlike in FillNonEducationalCategories.
		/// </summary>
		public void FillIllegalCategories(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				List<CategoryInfo> ciList = new List<CategoryInfo>();
				List<CategoryInfo> allowCats = GetAllowedCategories(policyId);
				ICategory ic = _mng.GetStandartCategories(StandartCategories.malware);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.Casino);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.parkedDomains);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.IllegalOld);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.Mat);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));


				ic = _mng.GetStandartCategories(StandartCategories.supernegative);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.Illegal);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				foreach (CategoryInfo cat in ciList)
				{
					if (cat.Id != 0) // Не отображаем пользовательские категории
					{
						SwitchItemInfo node = new SwitchItemInfo(cat.Id, cat.Name, root);
						// Exists scans allowCats by ID. For example, with allowCats holding IDs 3
						// and 8, a category with ID 8 becomes an unchecked node and one with ID 5
						// a checked node.
						node.Check(!allowCats.Exists((CategoryInfo c) =>
						{
							return c.Id == cat.Id;
						}));
						node.SaveInitialState();
						root.Kids.Add(node);
					}
				}
			});

		}

		/// <summary>
		/// Writes back only nodes whose SwitchChanged is true, walking the tree recursively. A kid
		/// with its own kids is treated as a subgroup and recursed into; any other kid is treated
		/// as a single port. Unchecked adds the port ID to the policy's list and checked removes
		/// it, matching FillMailItems, and each written node's current state becomes its initial
		/// one.
		/// </summary>
		public void SaveMailItemsState(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				// Nodes with id 0 or below, such as the subgroup built by FillMailItems, are never
				// written themselves.
				if (root.Id > 0 &&
					root.SwitchChanged == true)
				{

					if (!root.IsChecked)
						policy.AddServicePorts(root.Id);
					else
						policy.RemoveServicePorts(root.Id);
					root.SaveInitialState();
				}
				for (int i = 0; i < root.Kids.Count; ++i)
				{
					if (root.Kids[i].Kids.Count > 0) //Подгруппа
					{
						SaveMailItemsState(policyId, root.Kids[i]);
					}
					else //Пользовательская категория
					{
						if (root.Kids[i].Id > 0 &&
							root.Kids[i].SwitchChanged == true)
						{
							if (!root.Kids[i].IsChecked)
								policy.AddServicePorts(root.Kids[i].Id);
							else
								policy.RemoveServicePorts(root.Kids[i].Id);
							root.Kids[i].SaveInitialState();
						}
					}
				}
			});
		}

		/// <summary>
		/// Builds a two-level tree: one node per file type group from the manager, each holding its
		/// extensions. Ordinary extensions start checked and are unchecked later if the policy
		/// lists them. An extension with ID -1 stands for the whole group and is checked from the
		/// policy's GetActionFileType for that group. IsEditable and ItemType are copied from root
		/// down to every new node.
		/// </summary>
		public void FillFileTypeItems(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumFileTypes enumFileTypes = _mng.EnumerateFileTypes();
				FilteringCLI.IFileTypes fileType = enumFileTypes.Next();
				FilteringCLI.IEnumExtension enumExts;
				FilteringCLI.IExtension ext;

				while (fileType != null)
				{
					SwitchItemInfo parentNode = new SwitchItemInfo(fileType.ID, fileType.Name, root);
					parentNode.IsEditable = root.IsEditable;
					parentNode.ItemType = root.ItemType;
					root.Kids.Add(parentNode);
					enumExts = fileType.EnumerateExtension();
					ext = enumExts.Next();
					while (ext != null)
					{
						SwitchItemInfo extNode = new SwitchItemInfo(ext.ID, ext.Name, ext.Description, parentNode);
						extNode.IsEditable = parentNode.IsEditable;
						extNode.ItemType = parentNode.ItemType;
						// Example: in a group with ID 4, an extension with ID -1 takes
						// GetActionFileType(4), and any other extension starts as true.
						extNode.Check(ext.ID == -1 ? GetPolicy(policyId).GetActionFileType(fileType.ID) : true);
						extNode.SaveInitialState();
						parentNode.Kids.Add(extNode);
						ext = enumExts.Next();
					}
					fileType = enumFileTypes.Next();
				}

				// Second pass over the policy's extension list. Every node with a matching ID is
				// unchecked, in whichever group it sits, and on each pass every -1 node is read
				// again from GetActionFileType. When the policy lists no extensions, this loop
				// does not run and the first-pass -1 values stand.
				enumExts = GetPolicy(policyId).EnumerateExtension();
				ext = enumExts.Next();

				while (ext != null)
				{
					int id = ext.ID;
					for (int i = 0; i < root.Kids.Count; ++i)
					{
						for (int j = 0; j < root.Kids[i].Kids.Count; ++j)
						{
							if (root.Kids[i].Kids[j].Id == id)
							{
								root.Kids[i].Kids[j].Check(false);
								root.Kids[i].Kids[j].SaveInitialState();
							}
							else if (root.Kids[i].Kids[j].Id == -1)
							{
								root.Kids[i].Kids[j].Check(GetPolicy(policyId).GetActionFileType(root.Kids[i].Id));
								root.Kids[i].Kids[j].SaveInitialState();
							}
						}
					}
					ext = enumExts.Next();
				}
			});
		}

		/// <summary>
		/// Writes changed extension nodes only, one level below each group. Ordinary extensions use
		/// the inverted rule: unchecked adds the ID to the policy's list and checked removes it. A
		/// -1 node uses the direct rule: checked blocks the whole group by the parent's ID and
		/// unchecked unblocks it.
		/// </summary>
		public void SaveFileTypeItemsState(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IPolicy policy = GetPolicy(policyId);
				foreach (SwitchItemInfo parentNode in root.Kids)
				{
					for (int i = 0; i < parentNode.Kids.Count; ++i)
					{
						if (parentNode.Kids[i].SwitchChanged == true)
						{
							if (parentNode.Kids[i].Id != -1)
							{
								if (!parentNode.Kids[i].IsChecked)
									policy.AddExtension(parentNode.Kids[i].Id);
								else
									policy.RemoveExtension(parentNode.Kids[i].Id);
							}
							else
							{
								if (parentNode.Kids[i].IsChecked)
									policy.BlockFileType(parentNode.Id);
								else
									policy.UnblockFileType(parentNode.Id);
							}
							// Each written node's state becomes its baseline, so a second save
							// straight after this one writes nothing.
							parentNode.Kids[i].SaveInitialState();
						}
					}
				}
			});
		}

		/// <summary>
		/// Same shape as FillIllegalCategories over six other standard categories, then sorts
		/// root's kids by Title.
		/// </summary>
		public void FillNonEducationalCategories(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				List<CategoryInfo> ciList = new List<CategoryInfo>();
				List<CategoryInfo> allowCats = GetAllowedCategories(policyId);
				ICategory ic = _mng.GetStandartCategories(StandartCategories.unEducation);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.selfharm);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.MatFon);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.Swearing);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.Abstract); //"Рефераты"
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				ic = _mng.GetStandartCategories(StandartCategories.suicide);
				ciList.Add(new CategoryInfo(ic.ID, Convert.ToInt32(ic.GUID), ic.Name));

				foreach (CategoryInfo cat in ciList)
				{
					if (cat.Id != 0) // Не отображаем пользовательские категории
					{
						SwitchItemInfo node = new SwitchItemInfo(cat.Id, cat.Name, root);
						node.Check(!allowCats.Exists((CategoryInfo c) =>
						{
							return c.Id == cat.Id;
						}));
						node.SaveInitialState();
						root.Kids.Add(node);
					}
				}
			});

			//Sorting
			root.Kids.Sort((SwitchItemInfo cat1, SwitchItemInfo cat2) =>
			{
				// The sort runs after the invoker returns, outside the manager lock, and covers
				// every kid of root, including any added before this call. string.Compare uses the
				// current culture's ordering.
				return string.Compare(cat1.Title, cat2.Title);
			});
		}

		/// <summary>
		/// Adds seven nodes in a fixed order. Six are flags read from the system property object
		/// for this policy, and the seventh is the conceal flag read from StealthMode through
		/// GetConcealMode. Titles are empty and the text goes into Description; each node's read
		/// state becomes its baseline.
		/// </summary>
		public void FillSystemToolsSettings(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				SwitchItemInfo node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_TASKMNG_ID, string.Empty, root);
				node.Description = Resources.S903001;
				node.Check(_systemProperty.GetBlockTaskManager(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_REGEDIT_ID, string.Empty, root);
				node.Description = Resources.S903002;
				node.Check(_systemProperty.GetBlockRegistryEditor(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_RUNPROGRAMM_ID, string.Empty, root);
				node.Description = Resources.S903003;
				node.Check(_systemProperty.GetBlockRunProgram(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_SEARCH_ID, string.Empty, root);
				node.Description = Resources.S903004;
				node.Check(_systemProperty.GetBlockStartSearch(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_NETWORK_ID, string.Empty, root);
				node.Description = Resources.S903005;
				node.Check(_systemProperty.GetBlockNetwork(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_CONTROLPANEL_ID, string.Empty, root);
				node.Description = Resources.S903006;
				node.Check(_systemProperty.GetBlockControlPanel(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);

				node = new SwitchItemInfo(AppData.SYSTEM_CONSTRAINTS_CONCEAL_ID, string.Empty, root);
				node.Description = Resources.S903008;
				// GetConcealMode runs its own SafeManagerInvoker inside this one; the lock is
				// reentrant, so the nested call does not block.
				node.Check(GetConcealMode(policyId));
				node.SaveInitialState();
				root.Kids.Add(node);
			});
		}

		/// <summary>
		/// Applies each changed node straight away through the matching Block* method, passing true
		/// when the node's state is On. The conceal node instead sets AppData.ConcealMode and
		/// writes StealthMode for AppData.SelectedPolicy.Id, not for the policyId argument.
		/// </summary>
		public void SaveSystemToolsItemsState(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				foreach (SwitchItemInfo itm in root.Kids)
				{
					if (itm.SwitchChanged == true)
					{
						switch (itm.Id)
						{
							case AppData.SYSTEM_CONSTRAINTS_TASKMNG_ID://диспетчер задач
								{
									BlockTaskManager(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_REGEDIT_ID:
								{
									BlockRegistryEditor(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_RUNPROGRAMM_ID:
								{
									BlockRunProgram(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_SEARCH_ID:
								{
									BlockStartSearch(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_NETWORK_ID:
								{
									BlockNetwork(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_CONTROLPANEL_ID:
								{
									BlockControlPanel(policyId, itm.State == SwitchState.On);
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_CONCEAL_ID:
								{
									if (itm.SwitchChanged)
									{
										AppData.ConcealMode = itm.State == SwitchState.On;
										SetConcealMode(AppData.SelectedPolicy.Id, itm.State == SwitchState.On);
									}
									break;
								}
						}
						// The node is marked saved only after its call returns; an exception from
						// that call leaves it marked changed.
						itm.SaveInitialState();
					}
				}
			});
		}

		/// <summary>
		/// Lists every manager category except ID 0 and the 24 standard ones gathered below. That
		/// skip list includes every category shown by FillIllegalCategories and
		/// FillNonEducationalCategories, so those never appear here as well. Checked means absent
		/// from the policy's list, as elsewhere, and the result is sorted by Title.
		/// </summary>
		public void FillOtherCategories(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				List<CategoryInfo> ciList = GetCategories();
				List<CategoryInfo> allowCats = GetAllowedCategories(policyId);
				List<int> skipCategories = new List<int>();

				//Добавляем идентификаторы категорий которые не нужно отображать 
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.malware).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Mat).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.parkedDomains).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.IllegalOld).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Casino).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.supernegative).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Illegal).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Chat).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.socialnetworking).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Forum).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Dating).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.mailSites).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.unEducation).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.selfharm).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.MatFon).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Swearing).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Abstract).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Swear).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Messaging).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Albanian).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.Advert).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.foederal).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.RKN).ID);
				skipCategories.Add(_mng.GetStandartCategories(StandartCategories.suicide).ID);

				foreach (CategoryInfo cat in ciList)
				{
					if (cat.Id != 0 && //Виртуальная категория
						!skipCategories.Contains(cat.Id))
					{
						// Linear search of the policy's list by ID: the same test the other Fill
						// methods make with List.Exists.
						bool isAllowed = false;
						foreach (CategoryInfo fCat in allowCats)
						{
							if (fCat.Id == cat.Id)
							{
								isAllowed = true;
								break;
							}
						}
						SwitchItemInfo node = new SwitchItemInfo(cat.Id, cat.Name, root);
						node.Check(!isAllowed);
						node.SaveInitialState();
						root.Kids.Add(node);
					}
				}
			});

			//Sorting
			root.Kids.Sort((SwitchItemInfo cat1, SwitchItemInfo cat2) =>
			{
				return string.Compare(cat1.Title, cat2.Title);
			});
		}

		/// <summary>
		/// Flat counterpart of the category Fill methods. Only root's direct kids are visited, and
		/// only changed ones are written: unchecked adds the ID to the policy's list and checked
		/// removes it.
		/// </summary>
		public void SaveCategoryItemsState(Guid policyId, SwitchItemInfo root)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				for (int i = 0; i < root.Kids.Count; ++i)
				{
					if (root.Kids[i].SwitchChanged == true)
					{
						if (!root.Kids[i].IsChecked)
							policy.AddCategory(root.Kids[i].Id);
						else
							policy.RemoveCategory(root.Kids[i].Id);
						root.Kids[i].SaveInitialState();
					}
				}
			});
		}

		/// <summary>
		/// Two-step read: ask the system property object for the count, allocate that many entries,
		/// and let GetProcesses fill them. The array comes back boxed through the invoker and is
		/// copied element by element into the returned list; a count of 0 gives an empty list.
		/// </summary>
		public List<LIST_PROCESSES> GetProcesses(Guid policyId)
		{
			Array arObj = SafeManagerInvoker(() =>
			{
				int Count = _systemProperty.GetCountProcesses(policyId);
				LIST_PROCESSES[] processes = new LIST_PROCESSES[Count];
				if (_systemProperty != null && Count != 0)
					_systemProperty.GetProcesses(policyId, ref Count, processes);
				return processes;
			});

			List<LIST_PROCESSES> list = new List<LIST_PROCESSES>();
			if (arObj != null)
			{
				int len = arObj.GetLength(0);
				for (int i = 0; i < len; ++i)
				{
					list.Add((LIST_PROCESSES)arObj.GetValue(i));
				}
			}
			return list;
		}

		/// <summary>
		/// Copies the caller's entries into a runtime-created Array of the same length and hands
		/// the count, the array and the policy id to the system property object. An empty input
		/// sends a count of 0 and an empty array.
		/// </summary>
		public void PutProcesses(Guid policyId, LIST_PROCESSES[] listProcesses)
		{
			SafeManagerInvoker(() =>
			{
				int count = listProcesses.Length;
				Array arr = Array.CreateInstance(typeof(LIST_PROCESSES), count);
				arr.Initialize();

				for (int i = 0; i < count; ++i)
				{
					arr.SetValue(listProcesses[i], i);
				}
				_systemProperty.PutProcesses(count, arr, policyId);
			});
		}

		/// <summary>
		/// Same count-then-fill pattern as GetProcesses; the typed array is appended to the list in
		/// one AddRange.
		/// </summary>
		public List<LIST_DEVICES> GetDevices(Guid policyId)
		{
			LIST_DEVICES[] listDevices = SafeManagerInvoker(() =>
			{
				int Count = _systemProperty.GetCountDevices(policyId);
				LIST_DEVICES[] devices = new LIST_DEVICES[Count];
				if (_systemProperty != null && Count != 0)
					_systemProperty.GetDevices(policyId, ref Count, devices);
				return devices;
			});

			List<LIST_DEVICES> list = new List<LIST_DEVICES>();
			if (listDevices != null)
				list.AddRange(listDevices);

			return list;
		}

		/// <summary>
		/// Changes nothing itself. It serialises the given devices and the changed system-tool
		/// nodes to XML and hands the document to a separate helper program started with elevation.
		/// The helper is started only when something was written, and its exit and result are not
		/// awaited.
		/// </summary>
		public void PutSystemTools(Guid policyId, LIST_DEVICES[] devices, SwitchItemInfo root)
		{
			StringBuilder xml = new StringBuilder();
			// When writing to a StringBuilder, XmlWriter declares the document as UTF-16. The root
			// element is Parameters, with a PolicyId child that carries AppData.SelectedPolicy.Id
			// rather than the policyId argument.
			XmlWriter writer = XmlWriter.Create(xml);
			writer.WriteStartDocument();
			writer.WriteStartElement("Parameters");
			writer.WriteStartElement("PolicyId");
			writer.WriteValue(AppData.SelectedPolicy.Id.ToString());
			writer.WriteEndElement();
			bool changed = false;

			//Устройства
			if (devices != null)
			{
				// Any non-null devices array marks the call as changed, even an empty one, which
				// yields an empty Devices element. Each Device element holds the device name as
				// text and the numeric access value as its access attribute.
				writer.WriteStartElement("Devices");

				foreach (LIST_DEVICES device in devices)
				{
					writer.WriteStartElement("Device");
					writer.WriteAttributeString("access", ((int)device.m_access).ToString());
					writer.WriteValue(device.m_name);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
				changed = true;
			}

			//Системные средства
			if (root != null)
			{
				foreach (SwitchItemInfo i in root.Kids)
				{
					// Only changed nodes are written, as one element per tool with a disable
					// attribute of True or False from bool.ToString. For example, a task manager
					// node switched On yields a TaskMng element with disable set to True.
					if (i.SwitchChanged == true)
					{
						switch (i.Id)
						{
							case AppData.SYSTEM_CONSTRAINTS_TASKMNG_ID://диспетчер задач
								{
									writer.WriteStartElement("TaskMng");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_REGEDIT_ID:
								{
									writer.WriteStartElement("Regedit");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_RUNPROGRAMM_ID:
								{
									writer.WriteStartElement("RunProgram");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_SEARCH_ID:
								{
									writer.WriteStartElement("Search");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_NETWORK_ID:
								{
									writer.WriteStartElement("Network");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							case AppData.SYSTEM_CONSTRAINTS_CONTROLPANEL_ID:
								{
									writer.WriteStartElement("ControlPanel");
									writer.WriteAttributeString("disable", (i.State == SwitchState.On).ToString());
									writer.WriteEndElement();
									break;
								}
							// The conceal flag is not put in the XML. It is applied at once
							// through SetConcealMode, in this process, before the helper is
							// started.
							case AppData.SYSTEM_CONSTRAINTS_CONCEAL_ID:
								{
									if (i.SwitchChanged)
									{
										AppData.ConcealMode = i.State == SwitchState.On;
										SetConcealMode(AppData.SelectedPolicy.Id, i.State == SwitchState.On);
									}
									break;
								}
						}
						// Nodes are marked saved as they are serialised, before the helper runs,
						// so a helper failure does not turn them back to changed.
						i.SaveInitialState();
						changed = true;
					}
				}
			}

			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();

			if (changed)
			{
				ProcessStartInfo startInfo = new ProcessStartInfo();
				// The runas verb only takes effect with UseShellExecute set to true, which happens
				// below.
				startInfo.Verb = "runas";
				// The system's own separator: under Mono a backslash stays in the path, and the helper
				// then looks for its assemblies in the folder above its own.
				startInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "drarovia_s.exe");
				startInfo.UseShellExecute = true;
				// The whole XML is URL-encoded and wrapped in quotes so that it arrives as a
				// single argument. HttpUtility.UrlEncode turns spaces into plus signs and escapes
				// quotes, angle brackets and other reserved characters as percent codes.
				startInfo.Arguments = string.Format("\"{0}\"", HttpUtility.UrlEncode(xml.ToString()));

				Process process = new Process();
				process.StartInfo = startInfo;
				process.Start();
			}
		}

		/// <summary>
		/// Removes the group from the manager first and only then from the tree, so a failure from
		/// the manager leaves the tree as it was.
		/// </summary>
		internal void DeleteFileGroup(SwitchItemInfo group)
		{
			SafeManagerInvoker(() =>
			{
				_mng.RemoveFileTypes(group.Id);
				group.Parent.Kids.Remove(group);
			});
		}

		/// <summary>
		/// Finds the parent group by ID among the manager's file types, removes the extension from
		/// it, then removes the node from the tree. A missing group raises
		/// InvalidOperationException inside the lambda, and it reaches the caller wrapped in
		/// FilterException.
		/// </summary>
		internal void DeleteFileExtension(SwitchItemInfo extension)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumFileTypes enumFileTypes = _mng.EnumerateFileTypes();
				FilteringCLI.IFileTypes fileType = enumFileTypes.Next();

				bool found = false;
				while (fileType != null)
				{
					if (fileType.ID == extension.Parent.Id)
					{
						found = true;
						break;
					}
					fileType = enumFileTypes.Next();
				}
				if (!found) throw new InvalidOperationException(string.Format("Cannot find specified file group with ID" +
					"{0}.", extension.Parent.Id));

				fileType.RemoveExtensionFromFileTypes(extension.Id);
				extension.Parent.Kids.Remove(extension);
			});
		}

		/// <summary>
		/// Creates the group in the manager, names it, and adds a DownloadFiles node using the ID
		/// the manager assigned. The node inherits IsEditable from root, and the node set inside
		/// the lambda is returned.
		/// </summary>
		internal SwitchItemInfo CreateFileGroup(SwitchItemInfo root, string fileGroupName)
		{
			SwitchItemInfo item = null;
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IFileTypes fileType = _mng.CreateFileTypes();
				fileType.Name = fileGroupName;
				item = new SwitchItemInfo(SwitchItemType.DownloadFiles, fileType.ID, fileType.Name,
					string.Empty, root);
				item.IsEditable = root.IsEditable;
				root.Kids.Add(item);
			});
			return item;
		}

		/// <summary>
		/// Looks up the group by the node's ID, adds the extension with its description, and
		/// mirrors it as a child node carrying the manager's ID, name and description. A missing
		/// group throws as in DeleteFileExtension, and then no node is added.
		/// </summary>
		internal SwitchItemInfo CreateFileExtension(SwitchItemInfo fileGroup, string extension, string description)
		{
			SwitchItemInfo item = null;
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumFileTypes enumFileTypes = _mng.EnumerateFileTypes();
				FilteringCLI.IFileTypes fileType = enumFileTypes.Next();

				bool found = false;
				while (fileType != null)
				{
					if (fileType.ID == fileGroup.Id)
					{
						found = true;
						break;
					}
					fileType = enumFileTypes.Next();
				}
				if (!found) throw new InvalidOperationException(string.Format("Cannot find specified file group with ID" +
					"{0}.", fileGroup.Id));

				FilteringCLI.IExtension ext = fileType.AddExtension(extension, description);
				item = new SwitchItemInfo(SwitchItemType.DownloadFiles, ext.ID, ext.Name,
					ext.Description, fileGroup);
				item.IsEditable = fileGroup.IsEditable;
				fileGroup.Kids.Add(item);
			});
			return item;
		}

		/// <summary>
		/// Renames the manager's group to the node's Title; the group lookup and its failure work
		/// as in DeleteFileExtension.
		/// </summary>
		internal void UpdateFileGroup(SwitchItemInfo item)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumFileTypes enumFileTypes = _mng.EnumerateFileTypes();
				FilteringCLI.IFileTypes fileType = enumFileTypes.Next();

				bool found = false;
				while (fileType != null)
				{
					if (fileType.ID == item.Id)
					{
						found = true;
						break;
					}
					fileType = enumFileTypes.Next();
				}
				if (!found) throw new InvalidOperationException(string.Format("Cannot find specified file group with ID" +
					"{0}.", item.Id));

				fileType.Name = item.Title;
			});
		}

		/// <summary>
		/// Two linear lookups: the group by the parent node's ID, then the extension by the node's
		/// ID, each failing with InvalidOperationException. The extension then takes the node's
		/// Title and Description.
		/// </summary>
		internal void UpdateFileExtension(SwitchItemInfo item)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumFileTypes enumFileTypes = _mng.EnumerateFileTypes();
				FilteringCLI.IFileTypes fileType = enumFileTypes.Next();

				bool found = false;
				while (fileType != null)
				{
					if (fileType.ID == item.Parent.Id)
					{
						found = true;
						break;
					}
					fileType = enumFileTypes.Next();
				}
				if (!found) throw new InvalidOperationException(string.Format("Cannot find specified file group with ID" +
					"{0}.", item.Id));

				FilteringCLI.IEnumExtension enumExts = fileType.EnumerateExtension();
				FilteringCLI.IExtension ext = enumExts.Next();

				found = false;
				while (ext != null)
				{
					if (ext.ID == item.Id)
					{
						found = true;
						break;
					}
					ext = enumExts.Next();
				}
				if (!found) throw new InvalidOperationException(string.Format("Cannot find specified file extension with" +
					" ID{0}.", item.Id));

				ext.Name = item.Title;
				ext.Description = item.Description;
			});
		}

		/// <summary>
		/// This and the following policy accessors pass single properties through GetPolicy, so
		/// each reads or writes the cached policy object for policyId.
		/// </summary>
		public void SetVotingPanelVisibility(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).ViewHtmlInfo = value;
			});
		}
		public bool GetVotingPanelVisibility(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).ViewHtmlInfo;
			});
		}

		public void SetProcessingURL(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).ProcessingURL = value;
			});
		}

		public bool GetProcessingURL(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).ProcessingURL;
			});
		}

		/// <summary>
		/// Writes the policy's StealthMode. SaveSystemToolsItemsState and PutSystemTools call it
		/// with AppData.SelectedPolicy.Id.
		/// </summary>
		public void SetConcealMode(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).StealthMode = value;
			});
		}

		public bool GetConcealMode(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).StealthMode;
			});
		}

		public void SetSafeSearchRedirect(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).SafeSearchRedirect = value;
			});
		}

		public bool GetSafeSearchRedirect(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).SafeSearchRedirect;
			});
		}

		/// <summary>
		/// The integer is passed on unchanged; no range is checked here.
		/// </summary>
		public void SetDynamicFiltration(Guid policyId, int value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).DynamicFiltration = value;
			});
		}

		public int GetDynamicFiltration(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).DynamicFiltration;
			});
		}

		public void SetPostQuery(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).PostQuery = value;
			});
		}

		public bool GetPostQuery(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).PostQuery;
			});
		}

		/// <summary>
		/// Read-modify-write of the whole Params value: one field is changed and the others go back
		/// as read. The flag is stored as 1 or 0 in an sbyte, and GetDenyBanner treats any non-zero
		/// value as true.
		/// </summary>
		public void SetDenyBanner(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				_POLICY_INFO pi = policy.Params;
				pi.m_bDenyBanner = (sbyte)(value ? 1 : 0);
				policy.Params = pi;
			});
		}

		public bool GetDenyBanner(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).Params.m_bDenyBanner != 0;
			});
		}

		public void SetContentFiltering(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).ContentFiltering = value;
			});
		}

		public bool GetContentFiltering(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).ContentFiltering;
			});
		}

		public string GetBlockPageText(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).TextOnBlockPage;
			});
		}

		public void SetBlockPageText(Guid policyId, string text)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).TextOnBlockPage = text;
			});
		}

		public string GetBlockPageUrl(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).UrlRedirect;
			});
		}

		public void SetBlockPageUrl(Guid policyId, string value)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).UrlRedirect = value;
			});
		}

		/// <summary>
		/// True only when the unknown-resource action is exactly 2; any other stored value, such as
		/// 4, reads as false.
		/// </summary>
		public bool GetBlockUncategorizedResources(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				return GetPolicy(policyId).Params.m_idActionUnknown == 2; //2 = denied
			});
		}

		/// <summary>
		/// Sets the unknown and indefinite actions together, to 2 for true and 4 for false. The
		/// getter checks only the first, and both are kept in step here.
		/// </summary>
		public void SetBlockUncategorizedResources(Guid policyId, bool value)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				_POLICY_INFO pi = policy.Params;
				pi.m_idActionUnknown = value ? 2 : 4; //2 - deny, 4 - allow
				pi.m_idActionIndefinite = value ? 2 : 4; //2 - deny, 4 - allow
				policy.Params = pi;
			});
		}

		/// <summary>
		/// Reads the count, then fills an array of that size; count is passed by ref, and the loop
		/// uses the value written back. Dates in the year 1899, the year of the OLE Automation zero
		/// date, become DateTime.MinValue. The list's Status is reset and Backup is called, so the
		/// loaded state becomes its baseline.
		/// </summary>
		public WhiteHostList GetWhiteList(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				WhiteHostList whiteList = new WhiteHostList();
				IPolicy policy = GetPolicy(policyId);

				int count = policy.ListUrls.GetCountWhiteURLs();
				LIST_URL[] lu = new LIST_URL[count];
				if (count > 0)
					policy.ListUrls.GetWhiteURLs(ref count, lu);

				for (int i = 0; i < count; ++i)
				{
					LIST_URL l = lu[i];
					HostListItem whItem = new HostListItem(l.m_url);
					whItem.FromDate = (l.m_startTime.Year == 1899 ? DateTime.MinValue : l.m_startTime);
					whItem.ToDate = (l.m_stopTime.Year == 1899 ? DateTime.MinValue : l.m_stopTime);
					whiteList.AllHosts.Add(whItem);
				}

				whiteList.Status = DbObjectEditStatus.None;
				whiteList.Backup();

				return whiteList;
			});
		}

		/// <summary>
		/// Same as GetWhiteList, except that the array is allocated and filled only when the count
		/// is positive.
		/// </summary>
		public BlackHostList GetBlackList(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				BlackHostList blackList = new BlackHostList();
				IPolicy policy = GetPolicy(policyId);
				int count = policy.ListUrls.GetCountBlackURLs();
				if (count > 0)
				{
					LIST_URL[] lu = new LIST_URL[count];
					policy.ListUrls.GetBlackURLs(ref count, lu);

					for (int i = 0; i < count; ++i)
					{
						LIST_URL l = lu[i];
						HostListItem lhItem = new HostListItem(l.m_url);
						lhItem.FromDate = (l.m_startTime.Year == 1899 ? DateTime.MinValue : l.m_startTime);
						lhItem.ToDate = (l.m_stopTime.Year == 1899 ? DateTime.MinValue : l.m_stopTime);
						blackList.AllHosts.Add(lhItem);
					}
				}

				blackList.Status = DbObjectEditStatus.None;
				blackList.Backup();

				return blackList;
			});
		}

		/// <summary>
		/// Sends the whole list to the policy in one PutWhiteURLs call, and only when Status is
		/// Changed; any other status writes nothing. Status is reset to None afterwards, but not
		/// when the write throws, because the exception leaves the method first.
		/// </summary>
		public void CommitWhiteList(Guid policyId, HostList WhiteList)
		{
			if (WhiteList.Status == DbObjectEditStatus.Changed)
			{
				int count = WhiteList.AllHosts.Count;
				LIST_URL[] lu = new LIST_URL[count];
				for (int i = 0; i < count; ++i)
				{
					// LIST_URL is a struct, so each field is assigned on a fresh local and the
					// value is copied into the array slot. The array is built outside the manager
					// lock, and only the write goes through the invoker.
					LIST_URL l;
					l.m_url = WhiteList.AllHosts[i].Host;
					l.m_startTime = WhiteList.AllHosts[i].FromDate;
					l.m_stopTime = WhiteList.AllHosts[i].ToDate;
					lu.SetValue(l, i);
				}

				SafeManagerInvoker(() =>
				{
					GetPolicy(policyId).ListUrls.PutWhiteURLs(count, lu);
				});
			}

			WhiteList.Status = DbObjectEditStatus.None;
		}

		/// <summary>
		/// Mirror of CommitWhiteList for the black list.
		/// </summary>
		public void CommitBlackList(Guid policyId, HostList BlackList)
		{
			if (BlackList.Status == DbObjectEditStatus.Changed)
			{
				int count = BlackList.AllHosts.Count;
				LIST_URL[] lu = new LIST_URL[count];
				for (int i = 0; i < count; ++i)
				{
					LIST_URL l;
					l.m_url = BlackList.AllHosts[i].Host;
					l.m_startTime = BlackList.AllHosts[i].FromDate;
					l.m_stopTime = BlackList.AllHosts[i].ToDate;
					lu.SetValue(l, i);
				}
				SafeManagerInvoker(() =>
				{
					GetPolicy(policyId).ListUrls.PutBlackURLs(count, lu);
				});
			}

			BlackList.Status = DbObjectEditStatus.None;
		}

		/// <summary>
		/// Maps the period to a white-list entry. Forever adds a plain URL, the timed variants add
		/// a window starting now, and OneTime adds a window whose start and end are the same
		/// moment. A period value not listed in the switch adds nothing.
		/// </summary>
		public void AddWhiteHost(Guid policyId, string host, UnblockUrlPeriod period)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				switch (period)
				{
					case UnblockUrlPeriod.OneTime:
						{
							DateTime now = DateTime.Now;
							policy.ListUrls.AddWhiteTimeURL(host, now, now);
							break;
						}
					case UnblockUrlPeriod.Forever:
						{
							policy.ListUrls.AddWhiteURL(host);
							break;
						}
					case UnblockUrlPeriod.M30:
						{
							// Example: called at 10:00, M30 stores a window from 10:00 to 10:30.
							// DateTime.Now is read separately for the start and the end.
							policy.ListUrls.AddWhiteTimeURL(host, DateTime.Now, DateTime.Now.AddMinutes(30));
							break;
						}
					case UnblockUrlPeriod.H1:
						{
							policy.ListUrls.AddWhiteTimeURL(host, DateTime.Now, DateTime.Now.AddHours(1));
							break;
						}
					case UnblockUrlPeriod.M1:
						{
							policy.ListUrls.AddWhiteTimeURL(host, DateTime.Now, DateTime.Now.AddMinutes(1));
							break;
						}
				}
			});
		}

		public void RemoveWhiteHost(Guid policyId, string host)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				policy.ListUrls.RemoveWhiteURL(host);
			});
		}

		public void AddBlackHost(Guid policyId, string host)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				policy.ListUrls.AddBlackURL(host);
			});
		}

		public void RemoveBlackHost(Guid policyId, string host)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);
				policy.ListUrls.RemoveBlackURL(host);
			});
		}

		public Guid GetDefaultPolicyId()
		{
			return SafeManagerInvoker(() =>
			{
				return _mng.PolicyDefault;
			});
		}

		public void SetDefaultPolicyId(Guid policyId)
		{
			SafeManagerInvoker(() =>
			{
				_mng.PolicyDefault = policyId;
			});
		}

		/// <summary>
		/// Walks every group and its users, comparing each user's SID with the SID string of
		/// UserIdentity.User. The first group found wins, and its policy's id is returned. With no
		/// match, the default policy id is returned through a nested invoker call.
		/// </summary>
		public Guid GetCurrentPolicyId()
		{
			return SafeManagerInvoker(() =>
			{
				FilteringCLI.IEnumGroups enumGroups = _mng.EnumerateGroups();
				FilteringCLI.IGroup group = enumGroups.Next();
				while (group != null)
				{
					FilteringCLI.IEnumUsers enumUsers = group.EnumerateUsers();
					FilteringCLI.IUser user = enumUsers.Next();
					while (user != null)
					{
						if (UserIdentity.User.Value == user.SID)
						{
							return group.Policy.Params.m_idPolicy;
						}
						user = enumUsers.Next();
					}
					group = enumGroups.Next();
				}
				return GetDefaultPolicyId();
			});
		}

		/// <summary>
		/// Builds one Policy per manager policy, fetching its processes and devices through
		/// GetProcesses and GetDevices, which nest their own invoker calls under the same lock.
		/// ReadOnly comes from the standard flag being non-zero.
		/// </summary>
		public List<Policy> GetPolicies()
		{
			return SafeManagerInvoker(() =>
			{
				List<Policy> list = new List<Policy>();
				FilteringCLI.IEnumPolicy enumPolicy = _mng.EnumeratePolicy();
				FilteringCLI.IPolicy pol = enumPolicy.Next();
				while (pol != null)
				{
					_POLICY_INFO pi = pol.Params;
					System.Collections.Generic.List<LIST_PROCESSES> procList = GetProcesses(pi.m_idPolicy);
					System.Collections.Generic.List<LIST_DEVICES> devList = GetDevices(pi.m_idPolicy);
					list.Add(new Policy(pi.m_idPolicy, pi.m_name, pi.m_bStandard != 0, procList.ToArray(), devList.ToArray()));
					pol = enumPolicy.Next();
				}
				return list;
			});
		}

		/// <summary>
		/// Creates the new policy from basePolicyId under the id already held by p, then writes its
		/// name and standard flag through a read-modify-write of Params.
		/// </summary>
		public void CreatePolicy(Policy p, Guid basePolicyId)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy pol = _mng.CreatePolicyOnBase(p.Id, basePolicyId);
				_POLICY_INFO pi = pol.Params;
				pi.m_bStandard = (sbyte)(p.ReadOnly ? 1 : 0);
				pi.m_name = p.OriginalName;
				pol.Params = pi;
			});
		}

		public void DeletePolicy(Guid policyId)
		{
			SafeManagerInvoker(() =>
			{
				_mng.RemovePolicy(policyId);
			});
		}

		/// <summary>
		/// Same Params update as CreatePolicy, applied to the existing policy that GetPolicy
		/// returns and caches.
		/// </summary>
		public void UpdatePolicy(Policy p)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy pol = GetPolicy(p.Id);
				_POLICY_INFO pi = pol.Params;
				pi.m_bStandard = (sbyte)(p.ReadOnly ? 1 : 0);
				pi.m_name = p.OriginalName;
				pol.Params = pi;
			});
		}

		/// <summary>
		/// Like GetCurrentPolicyId, but for a given SID and returning a full Policy. The inner
		/// break ends the user loop and the pol check ends the group loop, so the first group
		/// holding the SID wins. Without a match the default policy is used, and it also becomes
		/// the cached policy.
		/// </summary>
		public Policy GetPolicyByUserSid(string usid)
		{
			return SafeManagerInvoker(() =>
			{
				IPolicy pol = null;
				IEnumGroups enumGroups = _mng.EnumerateGroups();
				IGroup group = enumGroups.Next();
				while (group != null)
				{
					IEnumUsers enumUsers = group.EnumerateUsers();
					IUser user = enumUsers.Next();
					while (user != null)
					{
						if (user.SID == usid)
						{
							pol = group.Policy;
							break;
						}
						user = enumUsers.Next();
					}
					if (pol != null)
						break;
					group = enumGroups.Next();
				}
				if (pol == null)
					pol = GetPolicy(GetDefaultPolicyId());
				_POLICY_INFO pi = pol.Params;
				List<LIST_PROCESSES> procList = GetProcesses(pi.m_idPolicy);
				List<LIST_DEVICES> devList = GetDevices(pi.m_idPolicy);
				return new Policy(pi.m_idPolicy, pi.m_name, pi.m_bStandard != 0, procList.ToArray(), devList.ToArray());
			});
		}

		/// <summary>
		/// Passes true as the second argument to the manager's policy import.
		/// </summary>
		public void ImportPolicySettings(string s)
		{
			SafeManagerInvoker(() =>
			{
				_mng.ImportPolicyFromString(s, true);
			});
		}

		public string ExportPolicySettings(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				string s;
				_mng.ExportPolicyToString(policyId, out s);
				return s;
			});
		}

		/// <summary>
		/// A group lists only the users that match a known provider account by SID. The account
		/// objects are shared, and their Id is set from the service's user id, so an account in
		/// several groups keeps the last group's id; removals look the id up by SID instead.
		/// </summary>
		public List<GroupInfo> GetGroups()
		{
			return SafeManagerInvoker(() =>
			{
				List<GroupInfo> list = new List<GroupInfo>();

				ReadOnlyProviderCollection readOnlyProviderCollection = AppData.Providers;
				AccountCollection tmpAccount = new AccountCollection();
				// Each provider is cast to UsersProvider, so a provider of another type throws
				// InvalidCastException. BaseSafeManagerInvoker handles that by reconnecting and
				// running this whole lambda once more.
				foreach (ProviderBase prvd in readOnlyProviderCollection)
					foreach (PrincipalBase p in ((UsersProvider)prvd).GetAccounts())
						tmpAccount.Add(p);

				FilteringCLI.IEnumGroups ieg = _mng.EnumerateGroups();
				FilteringCLI.IGroup group = ieg.Next();
				while (group != null)
				{
					GroupInfo gInfo = new GroupInfo(group.Name);
					gInfo.Id = group.ID;
					Guid polId = group.Policy.Params.m_idPolicy;
					// CurrentPolicy is taken from AppData.Policies by id, so that list must
					// already hold the policy; with no match, the group keeps whatever
					// CurrentPolicy it was built with.
					foreach (Policy p in AppData.Policies)
					{
						if (p.Id == polId)
						{
							gInfo.CurrentPolicy = p;
							break;
						}
					}
					FilteringCLI.IEnumUsers ieu = group.EnumerateUsers();
					FilteringCLI.IUser user = ieu.Next();
					while (user != null)
					{
						// A service user with no matching provider account is left out of the
						// group's list.
						foreach (UserInfo ui in tmpAccount)
						{
							if (ui.SID == user.SID)
							{
								ui.Id = user.ID;
								gInfo.Users.Add(ui);
							}
						}
						user = ieu.Next();
					}
					// The group is marked unchanged and backed up, so later edits are measured
					// against this state.
					gInfo.Status = DbObjectEditStatus.None;
					gInfo.Backup();
					list.Add(gInfo);
					group = ieg.Next();
				}
				return list;
			});
		}

		/// <summary>
		/// Applies a group according to its Status. New creates the group and adds all users;
		/// Changed renames it, adds UsersToAdd and sets its policy again; Deleted removes every
		/// listed user and then the group. Removals for a Changed group are made by
		/// RemoveUsersFromGroup, not here. Status becomes None only when the chosen branch finishes
		/// without throwing.
		/// </summary>
		public void CommitGroup(GroupInfo groupInfo)
		{
			SafeManagerInvoker(() =>
			{
				switch (groupInfo.Status)
				{
					case DbObjectEditStatus.New:
						{
							FilteringCLI.IGroup newGroup = _mng.CreateGroup();
							newGroup.Name = groupInfo.Name;
							for (int j = 0; j < groupInfo.Users.Count; ++j)
								groupInfo.Users[j].Id = newGroup.AddUser(groupInfo.Users[j].SID, groupInfo.Users[j].AccountName);

							object tmpObj = newGroup.WorkTimes;

							newGroup.SetPolicy(groupInfo.CurrentPolicy.Id);
							// The new group's id is copied back so that later Changed or Deleted
							// commits can fetch the group with GetGroup.
							groupInfo.Id = newGroup.ID;
							break;
						}
					case DbObjectEditStatus.Changed:
						{
							FilteringCLI.IGroup group = _mng.GetGroup(groupInfo.Id);
							group.Name = groupInfo.Name;
							for (int j = 0; j < groupInfo.UsersToAdd.Count; ++j)
								groupInfo.UsersToAdd[j].Id = group.AddUser(groupInfo.UsersToAdd[j].SID, groupInfo.UsersToAdd[j].AccountName);

							group.SetPolicy(groupInfo.CurrentPolicy.Id);
							break;
						}
					case DbObjectEditStatus.Deleted:
						{
							FilteringCLI.IGroup group = _mng.GetGroup(groupInfo.Id);
							foreach (UserInfo ui in groupInfo.Users)
							{
								// The id is looked up in this group by SID, since shared account
								// objects can hold another group's id.
								group.RemoveUser(GetGroupUserId(group, ui));
							}
							_mng.RemoveGroup(groupInfo.Id);
							break;
						}
				}
				groupInfo.Status = DbObjectEditStatus.None;
			});
		}

		/// <summary>
		/// Removes UsersToRemove from the group by their per-group ids. It does not touch Status or
		/// the group's other lists.
		/// </summary>
		public void RemoveUsersFromGroup(GroupInfo groupInfo)
		{
			SafeManagerInvoker(() =>
			{
				FilteringCLI.IGroup group = _mng.GetGroup(groupInfo.Id);
				foreach (UserInfo user in groupInfo.UsersToRemove)
				{
					group.RemoveUser(GetGroupUserId(group, user));
				}
			});
		}

		/// <summary>
		/// The service's id of the account in this group: each group gives an account its own id.
		/// </summary>
		private static int GetGroupUserId(FilteringCLI.IGroup group, UserInfo ui)
		{
			FilteringCLI.IEnumUsers ieu = group.EnumerateUsers();
			for (FilteringCLI.IUser user = ieu.Next(); user != null; user = ieu.Next())
			{
				if (user.SID == ui.SID)
					return user.ID;
			}
			// Falls back to the id stored on the account when the group holds no user with that
			// SID.
			return ui.Id;
		}

		/// <summary>
		/// Converts each stored work-time entry to a period with a start, a duration and a
		/// DayOfWeek. The stored day index is shifted up by one, with 7 wrapping to 0, so stored 0
		/// becomes Monday and stored 6 becomes Sunday. A stored span from 3600 to 7200 gives a
		/// start of 3600 and a duration of 3600.
		/// </summary>
		public List<TimeTablePeriodInfo> GetFilterWorkTime(Guid policyId)
		{
			return SafeManagerInvoker(() =>
			{
				List<TimeTablePeriodInfo> periods = new List<TimeTablePeriodInfo>();
				IPolicy policy = GetPolicy(policyId);
				int count = policy.WorkTimes.CountTimeParts;
				if (count > 0)
				{
					WORKTIME[] workTimes = new WORKTIME[count];
					policy.WorkTimes.GetWorkTimes(ref count, workTimes);
					foreach (WORKTIME workTime in workTimes)
					{
						int day = workTime.m_dayOfWeek + 1;
						if (day == 7)
							day = 0;
						int start = workTime.m_timeFrom;
						int duration = workTime.m_timeTo - start;
						periods.Add(new TimeTablePeriodInfo(start, duration, (DayOfWeek)day));
					}
				}
				return periods;
			});
		}

		/// <summary>
		/// Inverse of GetFilterWorkTime: DayOfWeek minus one, with Sunday's -1 wrapped to 6, so
		/// Monday is stored as 0. Each period's StartSecond and EndSecond become the stored from
		/// and to values. The whole table is written in one SetWorkTimes call with the number of
		/// entries filled.
		/// </summary>
		public void SaveTimeTable(Guid policyId, List<TimeTablePeriodInfo> TimeTable)
		{
			SafeManagerInvoker(() =>
			{
				WORKTIME[] tmpTimes = new WORKTIME[TimeTable.Count];
				int i = 0;
				foreach (TimeTablePeriodInfo d in TimeTable)
				{
					int day = (int)d.Day - 1;
					if (day < 0)
						day = 6;
					WORKTIME t = new WORKTIME();
					t.m_dayOfWeek = day;
					t.m_timeFrom = d.StartSecond;
					t.m_timeTo = d.EndSecond;
					tmpTimes.SetValue(t, i++);
				}

				GetPolicy(policyId).WorkTimes.SetWorkTimes(i, tmpTimes);
			});
		}

		/// <summary>
		/// The stored integer is cast straight to AppData.OffModeType, with no check that it names
		/// a defined value.
		/// </summary>
		public AppData.OffModeType GetStandbyMode(Guid policyId)
		{
			return SafeManagerInvoker(() => (AppData.OffModeType)GetPolicy(policyId).StandbyMode);
		}

		public void SetStandbyMode(Guid policyId, AppData.OffModeType offMode)
		{
			SafeManagerInvoker(() =>
			{
				GetPolicy(policyId).StandbyMode = (int)offMode;
			});
		}

		public System.DateTime GetStandbyTime(Guid policyId)
		{
			return SafeManagerInvoker(() => GetPolicy(policyId).StandbyTime);
		}


		/// <summary>
		/// The value goes through an OLE Automation date round trip, which keeps millisecond
		/// precision. A date that cannot be represented that way throws OverflowException and is
		/// stored as the OLE Automation zero date instead. DateTime.MinValue converts to 0, so it
		/// also ends up as that zero date.
		/// </summary>
		public void SetStandbyTime(Guid policyId , System.DateTime offTime)
		{
			SafeManagerInvoker(() =>
			{
				IPolicy policy = GetPolicy(policyId);

				try
				{
					policy.StandbyTime = DateTime.FromOADate(offTime.ToOADate());
				}
				catch (OverflowException)
				{
					policy.StandbyTime = DateTime.FromOADate(0);
				}
			});
		}

		#endregion

		#region Manager

		/// <summary>
		/// Read through the invoker, so a lost connection is retried like any other manager call.
		/// </summary>
		public string GuidLCF
		{
			get { return SafeManagerInvoker(() => _mng.GuidCF); }
		}

		/// <summary>
		/// True once Init or a reconnect has set the manager, and false after Disconnect. It does
		/// not check that the connection still works.
		/// </summary>
		public bool Initialized
		{
			get { return _mng != null; }
		}

		/// <summary>
		/// Connects the manager, then the logs, then the system property object. If a later step
		/// throws, the earlier fields stay set, so Initialized can be true while there is no log
		/// object.
		/// </summary>
		public void Init()
		{
			_mng = ConnectToManager();
			_logs = ConnectToLogs();
			_systemProperty = InitSystemPropertyModule();
		}

		/// <summary>
		/// Drops every connection and the cached policy, then forces a garbage collection.
		/// </summary>
		public void Disconnect()
		{
			_mng = null;
			_logs = null;
			_systemProperty = null;
			_policy = null;
			GC.Collect();
		}

		/// <summary>
		/// Replaces only the manager and clears the cached policy; the log and system property
		/// objects are kept.
		/// </summary>
		public void ReconnectToManager()
		{
			_mng = null;
			_policy = null;
			GC.Collect();
			_mng = ConnectToManager();
		}

		#endregion

		#region Other

		/// <summary>
		/// Creates a new manager and authorizes it with the current user's SID and APP_GUID. A
		/// refused authorization throws FilterException, which the catch below turns, like any
		/// other failure, into a plain Exception. Its message is built from the resource format and
		/// the inner message, and the original exception object is not kept.
		/// </summary>
		public FilteringCLI.ManagerClass ConnectToManager()
		{
			try
			{
				var filteringCliMng = new ManagerClass();
				if (!filteringCliMng.Authorize(UserIdentity.User.Value, APP_GUID))
					throw new FilterException(Resources.S200408);
				return filteringCliMng;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.S200402, ex.Message));
			}
		}

		/// <summary>
		/// Failures are rewrapped the same way as in ConnectToManager, with a resource message
		/// specific to the logs.
		/// </summary>
		private LogsClass ConnectToLogs()
		{
			try
			{
				return new LogsClass();
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.S200405, ex.Message));
			}
		}

		/// <summary>
		/// Uses the same resource message as ConnectToManager when it fails.
		/// </summary>
		private SystemPropertyClass InitSystemPropertyModule()
		{
			try
			{
				return new SystemPropertyClass();
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.S200402, ex.Message));
			}
		}

		/// <summary>
		/// Runs a call against the manager under this object's manager lock, so calls from
		/// different threads never reach it at the same time, even across a reconnect. Results come back boxed and are
		/// cast by the typed SafeManagerInvoker overloads.
		/// </summary>
		private object BaseSafeManagerInvoker(Delegate method, params object[] args)
		{
			lock (_mngLock)
			{
				try
				{
					try
					{
						// DynamicInvoke wraps anything the delegate throws in
						// TargetInvocationException, so the code below reads the real error from
						// InnerException.
						return method.DynamicInvoke(args);
					}
					catch (TargetInvocationException ex)
					{
						Exception innerEx = ex.InnerException;
						var cex = innerEx as COMException;
						//Критичные ошибки музла
						//Если CustomFilter отвалился
						if (cex != null && (cex.ErrorCode == E_ACCESSDENIED ||
							cex.ErrorCode == E_SERVICEDISABLED ||
							cex.ErrorCode == E_INVALIDARG))
						{
							// A COM error with one of the three critical codes is raised as
							// CriticalFilterException, which the outer catch passes on untouched.
							// The exception receives an empty argument array instead of the call's
							// arguments.
							if (args != null)
								args = new object[0];
							throw new CriticalFilterException(innerEx, args);
						}

						//Если COM-сервер Custom Filter отвалился 
						//Попытка переподключится к Custom Filter
						if (innerEx is COMException || innerEx is InvalidCastException)
						{
							// Any other COM error, or an InvalidCastException, is taken as a lost
							// connection: the cached policy is dropped, a new manager is
							// connected, and the delegate runs once more with the same arguments.
							// A second failure is not retried; whatever its error code, it becomes
							// a FilterException wrapping the TargetInvocationException.
							_policy = null;
							_mng = ConnectToManager();
							return method.DynamicInvoke(args);
						}
						// Other exceptions are rethrown as themselves and wrapped in
						// FilterException by the general catch below. With no inner exception, the
						// TargetInvocationException itself is wrapped.
						throw (innerEx == null ? ex : innerEx);
					}
				}
				catch (COMException ex)
				{
					if (args != null)
						args = new object[0];
					//Критичные ошибки музла
					//Если CustomFilter отвалился
					if (ex.ErrorCode == E_ACCESSDENIED ||
							ex.ErrorCode == E_SERVICEDISABLED ||
							ex.ErrorCode == E_INVALIDARG)
					{
						throw new CriticalFilterException(ex, args);
					}
					else
						throw new FilterException(ex, args);
				}
				catch (CriticalFilterException)
				{
					// Lets a critical error, including one thrown by a nested invoker call, reach
					// the caller unwrapped. Every other exception is wrapped in FilterException,
					// so a FilterException from a nested call arrives wrapped a second time.
					throw;
				}
				catch (TargetInvocationException ex)
				{
					if (args != null)
						args = new object[0];
					throw new FilterException(ex, args);
				}
				catch (Exception ex)
				{
					if (args != null)
						args = new object[0];
					throw new FilterException(ex, args);
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Typed front ends to BaseSafeManagerInvoker pass the delegate and its arguments on. The
		/// Func overloads cast the boxed result back to TResult.
		/// </summary>
		private void SafeManagerInvoker(Action method)
		{
			BaseSafeManagerInvoker(method);
		}

		private void SafeManagerInvoker<T>(Action<T> method, T arg)
		{
			BaseSafeManagerInvoker(method, arg);
		}

		private void SafeManagerInvoker<T1, T2>(Action<T1, T2> method, T1 arg1, T2 arg2)
		{
			BaseSafeManagerInvoker(method, arg1, arg2);
		}

		private void SafeManagerInvoker<T1, T2, T3>(Action<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3)
		{
			BaseSafeManagerInvoker(method, arg1, arg2, arg3);
		}

		private TResult SafeManagerInvoker<TResult>(Func<TResult> method)
		{
			return (TResult)BaseSafeManagerInvoker(method);
		}

		private TResult SafeManagerInvoker<TResult, T>(Func<T, TResult> method, T arg)
		{
			return (TResult)BaseSafeManagerInvoker(method, arg);
		}

		private TResult SafeManagerInvoker<TResult, T1, T2>(Func<T1, T2, TResult> method, T1 arg1, T2 arg2)
		{
			return (TResult)BaseSafeManagerInvoker(method, arg1, arg2);
		}
		private TResult SafeManagerInvoker<TResult, T1, T2, T3>(Func<T1, T2, T3, TResult> method, T1 arg1, T2 arg2, T3 arg3)
		{
			return (TResult)BaseSafeManagerInvoker(method, arg1, arg2, arg3);
		}

		/// <summary>
		/// Same shape as BaseSafeManagerInvoker, under its own lock, so log calls do not wait on
		/// manager calls. The differences: only access denied and service disabled count as
		/// critical, a retry reconnects only the log object, and the arguments are passed to
		/// exceptions as given. A TargetInvocationException is wrapped by its inner exception.
		/// </summary>
		private object BaseSafeLogsInvoker(Delegate method, params object[] args)
		{
			lock (_logsLock)
			{
				try
				{
					try
					{
						return method.DynamicInvoke(args);
					}
					catch (TargetInvocationException ex)
					{
						Exception innerEx = ex.InnerException;
						var cex = innerEx as COMException;
						//Критичные ошибки музла
						//Если CustomFilter отвалился
						if (cex != null && (cex.ErrorCode == E_ACCESSDENIED ||
							cex.ErrorCode == E_SERVICEDISABLED))
						{
							throw new CriticalFilterException(innerEx, args);
						}

						//Если COM-сервер Custom Filter отвалился 
						//Попытка переподключится к Custom Filter
						if (innerEx is COMException || innerEx is InvalidCastException)
						{
							// The retry runs once. If it fails again, the
							// TargetInvocationException is caught below and its inner exception is
							// wrapped in FilterException.
							_logs = ConnectToLogs();
							return method.DynamicInvoke(args);
						}
						throw innerEx;
					}
				}
				catch (CriticalFilterException)
				{
					throw;
				}
				catch (TargetInvocationException ex)
				{
					throw new FilterException(ex.InnerException, args);
				}
				catch (Exception ex)
				{
					throw new FilterException(ex, args);
				}
			}
		}

		/// <summary>
		/// Typed front ends to BaseSafeLogsInvoker; the Func overload unboxes the result to
		/// TResult.
		/// </summary>
		private void SafeLogsInvoker(Action method)
		{
			BaseSafeLogsInvoker(method);
		}

		private TResult SafeLogsInvoker<TResult>(Func<TResult> method)
		{
			return (TResult)this.BaseSafeLogsInvoker(method);
		}

		#endregion

		#endregion

		#region External functions

		#region Categories

		/// <summary>
		/// Manager categories followed by the fixed CategoryInfo.SpecialCategories. The journal and
		/// blocked-URL lookups search this combined list.
		/// </summary>
		private List<CategoryInfo> GetAllCategories()
		{
			List<CategoryInfo> list = GetCategories();
			list.AddRange(CategoryInfo.SpecialCategories);
			return list;
		}

		/// <summary>
		/// The manager's full category list, not a policy's. Each entry is read into CategoryInfo
		/// with the same conversion as in GetAllowedCategories.
		/// </summary>
		private List<CategoryInfo> GetCategories()
		{
			return SafeManagerInvoker(() =>
			{
				List<CategoryInfo> list = new List<CategoryInfo>();

				FilteringCLI.IEnumCategories enumCats = _mng.EnumerateCategories();
				FilteringCLI.ICategory cat = enumCats.Next();

				while (cat != null)
				{
					CategoryInfo serviceCatInfo = new CategoryInfo(cat.ID, Convert.ToInt32(cat.GUID), cat.Name);
					list.Add(serviceCatInfo);
					cat = enumCats.Next();
				}
				return list;
			});
		}

		/// <summary>
		/// Asks a newly created manager connection for the last blocked URL, the user SID and up to
		/// 10 category IDs; it does not use _mng and runs outside the manager lock. Any failure
		/// returns null, with usid null and an empty category list. Each returned ID is matched by
		/// Id against the combined category list, which is rebuilt for every ID, and IDs with no
		/// match are skipped.
		/// </summary>
		public string GetResourceToAllow(out List<CategoryInfo> categories, out string usid)
		{
			usid = null;
			categories = new List<CategoryInfo>();
			string url = null;
			// Going in, this is the capacity of catIds; coming back, it is how many IDs were
			// written, which bounds the loop below.
			int count = 10;
			int[] catIds = new int[count];
			try
			{
				ConnectToManager().GetLastBlockedURL(out url, out usid, ref count, catIds);
			}
			catch
			{
				return null;
			}
			for (int i = 0; i < count; ++i)
			{
				foreach (CategoryInfo cat in GetAllCategories())
				{
					if (cat.Id == catIds[i])
					{
						categories.Add(cat);
						break;
					}
				}
			}
			return url;
		}

		#endregion

		#region Filter state

		public string GetEmail()
		{
			return SafeManagerInvoker(() =>
			{
				return _mng.login;
			});
		}

		/// <summary>
		/// Reports registered unless the primary registration date falls in 1899, the year of the
		/// OLE Automation zero date.
		/// </summary>
		public bool IsAppRegistered()
		{
			DateTime dtReg = DateTime.MinValue;
			DateTime dtExpire = DateTime.MinValue;
			SafeManagerInvoker(() =>
			{
				_mng.DatePrimaryReg(out dtReg, out dtExpire);
			});
			if (dtReg.Year == 1899)
				return false;
			return true;
		}

		/// <summary>
		/// Only Running counts as active; Paused, Stopped and Disabled all return false.
		/// </summary>
		public bool IsFilterActive()
		{
			StatusFilter status = StatusFilter.Stopped;
			double period = 0;
			SafeManagerInvoker(() =>
			{
				_mng.GetStatusFilter(out status, out period);
			});
			return status == StatusFilter.Running;
		}

		/// <summary>
		/// Returns 0 and -1 as they are and rounds any other remaining period up: for example, 29.2
		/// gives 30 and 0.5 gives 1.
		/// </summary>
		public int GetStopFilterMinutes()
		{
			StatusFilter status;
			double period = 0;
			SafeManagerInvoker(() =>
			{
				_mng.GetStatusFilter(out status, out period);
			});
			if (period == 0 || period == STOP_UNTIL_RESET_OPTION)
				return (int)period;
			return (int)Math.Ceiling(period);
		}

		/// <summary>
		/// The license and email travel as invoker arguments, so a reconnect retry passes the same
		/// values.
		/// </summary>
		public void SetLicense(string license, string email)
		{
			SafeManagerInvoker<string, string>((string aLicense, string aEmail) =>
			{
				_mng.LicenceLCF(aLicense, aEmail);
			}, license, email);
		}

		public void RunFilter()
		{
			SafeManagerInvoker<StatusFilter, double>((StatusFilter aStatus, double aPeriod) =>
			{
				_mng.ChangeStatusFilter(aStatus, aPeriod);
			}, StatusFilter.Running, 0);
		}

		/// <summary>
		/// Stop sets the Stopped status with a period of 0 and returns. Every other variant pauses:
		/// H1 for 60, M30 for 30 and Shutdown for STOP_UNTIL_RESET_OPTION, which is -1. A variant
		/// outside these cases pauses with 0.
		/// </summary>
		public void StopFilter(StopFilterVariant variant)
		{
			int minutes = 0;
			if (variant == StopFilterVariant.Stop)
			{
				SafeManagerInvoker<StatusFilter, double>((StatusFilter aStatus, double aPeriod) =>
				{
					_mng.ChangeStatusFilter(aStatus, aPeriod);
				}, StatusFilter.Stopped, 0);
				return;
			}
			switch (variant)
			{
				case StopFilterVariant.H1:
					minutes = 60;
					break;
				case StopFilterVariant.M30:
					minutes = 30;
					break;
				case StopFilterVariant.Shutdown:
					minutes = STOP_UNTIL_RESET_OPTION;
					break;
			}
			SafeManagerInvoker<StatusFilter, double>((StatusFilter aStatus, double aPeriod) =>
			{
				_mng.ChangeStatusFilter(aStatus, aPeriod);
			}, StatusFilter.Paused, minutes);
		}

		public void DisableFilter()
		{
			SafeManagerInvoker<StatusFilter, double>((StatusFilter aStatus, double aPeriod) =>
			{
				_mng.ChangeStatusFilter(aStatus, aPeriod);
			}, StatusFilter.Disabled, 0);
		}

		/// <summary>
		/// Sets Running with a period of -7, where RunFilter passes 0.
		/// </summary>
		public void ResetFilter()
		{
			SafeManagerInvoker<StatusFilter, double>((StatusFilter aStatus, double aPeriod) =>
			{
				_mng.ChangeStatusFilter(aStatus, aPeriod);
			}, StatusFilter.Running, -7);
		}

		/// <summary>
		/// The manager writes the version, then the type; the version is wrapped in ClientVersion.
		/// </summary>
		public void FillTypeAndVersion(out int type, out ClientVersion version)
		{
			int v = -1;
			int t = -1;
			SafeManagerInvoker(() =>
			{
				_mng.GetVersionCF(out v, out t);
			});
			type = t;
			version = new ClientVersion(v);
		}

		/// <summary>
		/// The update version arrives as an int and is converted with the ClientVersion cast.
		/// </summary>
		public UpdateInfo GetLastUpdate()
		{
			int version = 0;
			bool isCritical = false;
			string url = null;
			SafeManagerInvoker(() =>
			{
				_mng.GetUpdateLCF(out version, out isCritical, out url);
			});
			return new UpdateInfo((ClientVersion)version, isCritical, url);
		}

		#endregion

		#region Logs

		/// <summary>
		/// Returns at most 1000 log entries between from and to as a table. The range is converted
		/// to UTC for the log query, and each entry's time back to local time. The count is read
		/// first, capped and used to size the array, then passed by ref to the fill call. Because
		/// the lambda captures count, the loop uses the value written back.
		/// </summary>
		public DataTable GetJournal(DateTime from, DateTime to)
		{
			from = from.ToUniversalTime();
			to = to.ToUniversalTime();
			DataTable table = new DataTable();
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Host", typeof(string));
			table.Columns.Add("RequestTime", typeof(DateTime));
			table.Columns.Add("Accessed", typeof(bool));
			table.Columns.Add("Categorized", typeof(bool));
			table.Columns.Add("CategoryNames", typeof(string));
			table.Columns.Add("User", typeof(string));

			int count = SafeLogsInvoker(() => _logs.get_SizeLogUrlsByDate(from, to));
			if (count > MAX_JOURNAL_URLS_COUNT)
				count = MAX_JOURNAL_URLS_COUNT;
			LOG_URL[] list = new LOG_URL[count];
			SafeLogsInvoker(() =>
			{
				_logs.GetLogUrlsByDate(from, to, ref count, list);
			});

			List<CategoryInfo> allCats = GetAllCategories();
			for (int i = 0; i < count; ++i)
			{
				DataRow row = table.NewRow();
				LOG_URL lu = list[i];
				// Id is the row's position in this result, not an id from the log.
				row["Id"] = i;
				// Convert.ToBoolean gives true for any non-zero allow value.
				row["Accessed"] = Convert.ToBoolean(lu.m_allowAct);
				row["Categorized"] = lu.m_nCategories > 0;
				row["RequestTime"] = lu.m_datetime.ToLocalTime();
				row["Host"] = lu.m_domain;
				row["User"] = lu.m_username;
				string catNames = string.Empty;
				// Parameters beginning with # carry their own text. The part after # is appended
				// to a fixed resource prefix, and the category IDs are not looked at.
				if (lu.m_params.StartsWith("#"))
				{
					catNames = Resources.S904102 + lu.m_params.Substring(1);
				}
				else
				{
					for (int j = 0; j < lu.m_nCategories; ++j)
					{
						// Log IDs are matched against PublicId, not Id. Names are joined with a
						// comma and a space, the first kept as it is and later ones lowercased;
						// IDs with no match add nothing. For example, matches named Games and Chat
						// give "Games, chat", and with no match at all the resource fallback text
						// is used.
						CategoryInfo cat = allCats.Find((CategoryInfo c) =>
						{
							return c.PublicId == lu.m_categories[j];
						});
						if (!string.IsNullOrEmpty(catNames) && cat != null)
							catNames += ", ";
						if (cat != null)
							catNames += string.IsNullOrEmpty(catNames) ? cat.Name : cat.Name.ToLower();
					}
					if (string.IsNullOrEmpty(catNames))
						catNames = Resources.S900607;
				}
				row["CategoryNames"] = catNames;
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Clears the whole URL log; no date range is applied.
		/// </summary>
		public void ClearJournal()
		{
			SafeLogsInvoker(() =>
			{
				_logs.ClearLogUrls();
			});
		}

		/// <summary>
		/// Same count-then-fill pattern as GetJournal, but with no cap and without converting from
		/// and to to UTC. It gives one row per entry with the incoming and outgoing volumes.
		/// </summary>
		public DataTable GetTrafficByDate(DateTime from, DateTime to)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("In", typeof(uint));
			table.Columns.Add("Out", typeof(uint));

			int count = SafeLogsInvoker(() => _logs.get_SizeTrafficByDate(from, to));
			LOG_TRAFFIC[] traffic = new LOG_TRAFFIC[count];
			SafeLogsInvoker(() =>
			{
				_logs.GetTrafficByDate(from, to, ref count, traffic);
			});

			for (int i = 0; i < count; ++i)
			{
				LOG_TRAFFIC t = traffic[i];
				DataRow row = table.NewRow();
				row["Date"] = t.m_datetime;
				row["In"] = t.m_volumeIN;
				row["Out"] = t.m_volumeOUT;
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Per-user version of GetTrafficByDate; the user string is passed to the log object
		/// unchanged.
		/// </summary>
		public DataTable GetTrafficByUserAndDate(string user, DateTime from, DateTime to)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("In", typeof(uint));
			table.Columns.Add("Out", typeof(uint));

			int count = SafeLogsInvoker(() => _logs.get_SizeTrafficUserByDate(user, from, to));
			LOG_TRAFFIC[] traffic = new LOG_TRAFFIC[count];
			SafeLogsInvoker(() =>
			{
				_logs.GetTrafficUserByDate(user, from, to, ref count, traffic);
			});

			for (int i = 0; i < count; ++i)
			{
				LOG_TRAFFIC t = traffic[i];
				DataRow row = table.NewRow();
				row["Date"] = t.m_datetime;
				row["In"] = t.m_volumeIN;
				row["Out"] = t.m_volumeOUT;
				table.Rows.Add(row);
			}
			return table;
		}

		#endregion

		#region Settings

		public void ImportSettings(string s)
		{
			SafeManagerInvoker(() =>
			{
				_mng.ImportFromString(s, true, false);
			});
		}

		public string ExportSettings()
		{
			return SafeManagerInvoker(() =>
			{
				string s;
				_mng.ExportToString(out s, false);
				return s;
			});
		}

		/// <summary>
		/// The values from the manager's out parameters are copied to this method's out parameters
		/// after the invoker returns, because a lambda cannot use out parameters of its enclosing
		/// method.
		/// </summary>
		public void FillHttpProxy(out string host, out int port)
		{
			int p = 0;
			string h = null;
			SafeManagerInvoker(() =>
			{
				_mng.GetHttpProxy(out h, out p);
			});
			port = p;
			host = h;
		}

		public void FillHttpsProxy(out string host, out int port)
		{
			int p = 0;
			string h = null;
			SafeManagerInvoker(() =>
			{
				_mng.GetHttpsProxy(out h, out p);
			});
			port = p;
			host = h;
		}

		/// <summary>
		/// The port is a ushort, so only values from 0 to 65535 can be passed.
		/// </summary>
		public void SetHttpProxy(string host, ushort port)
		{
			SafeManagerInvoker(() =>
			{
				_mng.PutHttpProxy(host, port);
			});
		}

		public void SetHttpsProxy(string host, ushort port)
		{
			SafeManagerInvoker(() =>
			{
				_mng.PutHttpsProxy(host, port);
			});
		}

		#endregion

		#region System tools

		/// <summary>
		/// The system-tool setters and getters below run under the manager lock through
		/// SafeManagerInvoker, even though they call the system property object. A reconnect
		/// triggered by a COM error there replaces the manager, not this object.
		/// </summary>
		public void BlockControlPanel(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockControlPanel(aPolicyId, aDisable);
			}, policyId, disable);
		}

		public void BlockRunProgram(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockRunProgram(aPolicyId, aDisable);
			}, policyId, disable);
		}

		public void BlockStartSearch(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockStartSearch(aPolicyId, aDisable);
			}, policyId, disable);
		}

		public void BlockTaskManager(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockTaskManager(aPolicyId, aDisable);
			}, policyId, disable);
		}

		public void BlockNetwork(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockNetwork(aPolicyId, aDisable);
			}, policyId, disable);
		}

		public void BlockRegistryEditor(Guid policyId, bool disable)
		{
			SafeManagerInvoker<Guid, bool>((Guid aPolicyId, bool aDisable) =>
			{
				_systemProperty.BlockRegistryEditor(aPolicyId, aDisable);
			}, policyId, disable);
		}

		/// <summary>
		/// The getters pass policyId as an invoker argument and return the unboxed flag.
		/// </summary>
		public bool GetBlockControlPanel(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockControlPanel(aPolicyId);
			}, policyId);
		}

		public bool GetBlockRunProgram(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockRunProgram(aPolicyId);
			}, policyId);
		}

		public bool GetBlockStartSearch(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockStartSearch(aPolicyId);
			}, policyId);
		}

		public bool GetBlockTaskManager(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockTaskManager(aPolicyId);
			}, policyId);
		}

		public bool GetBlockNetwork(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockNetwork(aPolicyId);
			}, policyId);
		}

		public bool GetBlockRegistryEditor(Guid policyId)
		{
			return SafeManagerInvoker<bool, Guid>((Guid aPolicyId) =>
			{
				return _systemProperty.GetBlockRegistryEditor(aPolicyId);
			}, policyId);
		}

		#endregion

		#region Lists

		/// <summary>
		/// Reads and writes the manager's Locality directly, without the manager lock or the error
		/// mapping of SafeManagerInvoker.
		/// </summary>
		public int Language
		{
			get { return _mng.Locality; }
			set { _mng.Locality = value; }
		}

		/// <summary>
		/// Any failure, including a FilterException from the invoker, is shown to the user in an
		/// error message box and not rethrown, so callers cannot tell whether the export ran.
		/// </summary>
		public void ExportListsToFile(Guid policyID, string filename)
		{
			try
			{
				SafeManagerInvoker(() =>
				{
					_mng.ExportListsToFile(policyID, filename);
				});
			}
			catch (Exception)
			{
				MessageForm.Show(string.Format(Resources.S7002011), Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
			}
		}

		/// <summary>
		/// Same error handling as ExportListsToFile, with the import error message.
		/// </summary>
		public void ImportListsFromFile(Guid policyID, string filename)
		{
			try
			{
				SafeManagerInvoker(() =>
				{
					_mng.ImportListsFromFile(policyID, filename);
				});
			}
			catch (Exception)
			{
				MessageForm.Show(string.Format(Resources.S7002010), Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
			}
		}

		#endregion

		#endregion
	}
}
