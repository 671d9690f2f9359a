// Stands in for the filtering service's API (FilteringCLI): the system constraints of each policy
// (the Block* toggles, controlled devices and processes).
using System;
using System.Collections.Generic;

namespace FilteringCLI
{
	/// <summary>
	/// The constraints are kept with the policy in the shared store, so a value one process writes
	/// is what every other process reads. An unknown policy id is refused.
	/// </summary>
	public class SystemPropertyClass
	{
		private static T Read<T>(Guid policyId, Func<PolicyData, T> read)
		{
			return Store.Read((StoreData d) => read(Store.FindPolicy(d, policyId)));
		}

		private static void Change(Guid policyId, Action<PolicyData> change)
		{
			Store.Change((StoreData d) => change(Store.FindPolicy(d, policyId)));
		}

		#region Toggles

		public bool GetBlockTaskManager(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockTaskManager); }
		public bool GetBlockRegistryEditor(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockRegistryEditor); }
		public bool GetBlockRunProgram(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockRunProgram); }
		public bool GetBlockStartSearch(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockStartSearch); }
		public bool GetBlockNetwork(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockNetwork); }
		public bool GetBlockControlPanel(Guid policyId) { return Read(policyId, (PolicyData p) => p.BlockControlPanel); }

		public void BlockTaskManager(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockTaskManager = block; }); }
		public void BlockRegistryEditor(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockRegistryEditor = block; }); }
		public void BlockRunProgram(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockRunProgram = block; }); }
		public void BlockStartSearch(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockStartSearch = block; }); }
		public void BlockNetwork(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockNetwork = block; }); }
		public void BlockControlPanel(Guid policyId, bool block) { Change(policyId, (PolicyData p) => { p.BlockControlPanel = block; }); }

		#endregion

		#region Processes and devices

		public int GetCountProcesses(Guid policyId)
		{
			return Read(policyId, (PolicyData p) => p.Processes.Count);
		}

		/// <summary>
		/// Fills at most count entries; count comes back as the number filled in.
		/// </summary>
		public void GetProcesses(Guid policyId, ref int count, LIST_PROCESSES[] processes)
		{
			int n = count;
			count = Read(policyId, (PolicyData p) => Store.CopyOut(p.Processes, n, processes));
		}

		/// <summary>
		/// The first count entries of the array replace the policy's processes.
		/// </summary>
		public void PutProcesses(int count, Array processes, Guid policyId)
		{
			List<LIST_PROCESSES> list = new List<LIST_PROCESSES>();
			for (int i = 0; i < count; ++i)
				list.Add((LIST_PROCESSES)processes.GetValue(i));
			Change(policyId, (PolicyData p) => { p.Processes = list; });
		}

		public int GetCountDevices(Guid policyId)
		{
			return Read(policyId, (PolicyData p) => p.Devices.Count);
		}

		public void GetDevices(Guid policyId, ref int count, LIST_DEVICES[] devices)
		{
			int n = count;
			count = Read(policyId, (PolicyData p) => Store.CopyOut(p.Devices, n, devices));
		}

		public void PutDevices(int count, Array devices, Guid policyId)
		{
			List<LIST_DEVICES> list = new List<LIST_DEVICES>();
			for (int i = 0; i < count; ++i)
				list.Add((LIST_DEVICES)devices.GetValue(i));
			Change(policyId, (PolicyData p) => { p.Devices = list; });
		}

		#endregion
	}
}
