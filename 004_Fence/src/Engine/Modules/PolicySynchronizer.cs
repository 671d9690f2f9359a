/*
 * Synchronizes filter policies with the gate server. Synchronize reconnects the shared static
 * Filter and builds a change list by comparing each local policy's hash with the hashes LocalDB
 * stored at the last sync. It sends that list with the password cache and hands the server's list
 * to SetSynchPolicies. That method imports new and changed policies, sets the default, deletes
 * removed ones, reloads the filter and then records fresh hashes. The next run therefore reports
 * only changes made after this one.
 */
using Fence.Engine.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Fence.Engine.Modules
{
	public static class PolicySynchronizer
	{
		/// <summary>
		/// Shared by all calls: each step initializes it if needed, and Synchronize disconnects it
		/// when done.
		/// </summary>
		private static FilterClass Filter = new FilterClass();


		private static IEnumerable<SynchPolicy> GetSynchPolicies()
		{
			//get current policies
			if (!Filter.Initialized) Filter.Init();

			//get local synchronized policies
			IDictionary<Guid, byte[]> synchronizedPolicies = LocalDB.GetSynchronizedPolicies();
			List<SynchPolicy> result = new List<SynchPolicy>();

			foreach (Policy p in AppData.Policies)
			{                
                SynchPolicy sp = new SynchPolicy(p);

				// Matched ids are removed, so whatever remains after the loop exists only in the
				// stored hashes and is reported as deleted. A match with an equal hash keeps the
				// state SynchPolicy was constructed with.
				if (synchronizedPolicies.ContainsKey(sp.Id))
				{
					string hash = Convert.ToBase64String(synchronizedPolicies[sp.Id]);
					string currentHash = Convert.ToBase64String(sp.GetHash());
					if (!hash.Equals(currentHash, StringComparison.InvariantCulture)) sp.State = SynchPolicyState.Changed;

					synchronizedPolicies.Remove(sp.Id);
				}
				else
				{
					sp.State = SynchPolicyState.New;
				}

				result.Add(sp);
			}

			//mark policies deleted
			foreach (KeyValuePair<Guid, byte[]> kvp in synchronizedPolicies)
			{
				result.Add(SynchPolicy.CreateDeletedPolicy(kvp.Key));
			}

			return result;
		}

		private static void SetSynchPolicies(IEnumerable<SynchPolicy> policies, Guid? currentPolicyId)
		{
			//заблокируем объекты, через которые регулируется доступ к настройкам политик
			System.Threading.Monitor.Enter(AppData.PoliciesSynchRoot);
			// The three locks are taken in this order and released in reverse order in the finally
			// block below.
			System.Threading.Monitor.Enter(AppData.DefaultPolicy);
			System.Threading.Monitor.Enter(AppData.CurrentPolicy);

			//get current policies
			if (!Filter.Initialized) Filter.Init();

			try
			{
				//update or create new policies
				foreach (SynchPolicy sp in policies)
				{
					if (sp.State == SynchPolicyState.New || sp.State == SynchPolicyState.Changed)
					{
						//import policy settings from XMLDocument
						string strSettings = sp.GetSettingsAsString();
						if (strSettings != null) Filter.ImportPolicySettings(strSettings);
					}
				}

				//set default policy
				if (currentPolicyId.HasValue) Filter.SetDefaultPolicyId(currentPolicyId.Value);

				//delete removed policies
				foreach (SynchPolicy sp in policies)
				{
					if (sp.State == SynchPolicyState.Deleted)
					{
						// A failed delete is ignored so the remaining deletions still run.
						try { Filter.DeletePolicy(sp.Id); }
						catch { }
					}
				}
			}
			finally
			{
				//удалим блокировку
				System.Threading.Monitor.Exit(AppData.CurrentPolicy);
				System.Threading.Monitor.Exit(AppData.DefaultPolicy);
				System.Threading.Monitor.Exit(AppData.PoliciesSynchRoot);
			}

			//reload policies
			Filter.Disconnect();
			// Reconnecting and clearing the caches makes AppData.Policies reflect the imported
			// settings before their hashes are stored.
			Filter.Init();
			AppData.ClearUserPoliciesCache();
			AppData.ClearPolicyCache();

			//store synchronization data
			Dictionary<Guid, byte[]> synchronizedPolicies = new Dictionary<Guid, byte[]>();
			foreach (Policy p in AppData.Policies)
			{
				SynchPolicy sp = new SynchPolicy(p);
				synchronizedPolicies.Add(sp.Id, sp.GetHash());
			}
			LocalDB.SetSynchronizedPolicies(synchronizedPolicies);
			LocalDB.SynchronizedDefaultPolicy = AppData.DefaultPolicy.Id;
			// This stamp uses the current culture, so its date and time separators may differ from
			// the invariant-culture stamps used elsewhere.
			LocalDB.TimeLastSync = DateTime.Now.ToString("H:mm dd/MM/yyyy");

			//save synchronized policies to terminal DB
			LocalDB.Save();
		}

		public static void Synchronize()
		{
			try
			{
				Filter.Disconnect();
				Filter.Init();
				Guid? currentPolicyId;
				bool passwordCachePurged;

				List<SynchPolicy> serverPolicies;
				IEnumerable<SynchPolicy> localPolicies = GetSynchPolicies();
				RequestResult gateResult = GateClient.SynchronizePolicies(
								Filter.GuidLCF,
								LocalDB.PasswordCache,
								localPolicies,
								out serverPolicies,
								out passwordCachePurged,
								out currentPolicyId);
				// Any result other than Done aborts before local policies are touched.
				if (gateResult != RequestResult.Done)
				{
					Filter.Disconnect();
					throw new PolicySynchronizerWebRequestException();
				}

				if (passwordCachePurged) LocalDB.PasswordCache = null;

				SetSynchPolicies(serverPolicies, currentPolicyId);

				Filter.Disconnect();
			}
			catch (PolicySynchronizerWebRequestException)
			{
				// Web and local-DB access errors pass through unchanged; every other exception is
				// wrapped in PolicySynchronizerException, with the original kept as the inner
				// exception.
				throw;
			}
			catch (LocalDBUnauthorizedAccessException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PolicySynchronizerException("Произошла внутренняя ошибка в модуле синхронизации политик.", ex);
			}
			finally
			{
				Filter.Disconnect();
			}
		}
	}
}
