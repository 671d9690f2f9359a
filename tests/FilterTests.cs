using System;
using System.Collections.Generic;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using FilteringCLI;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The filtering service's work as Fence asks for it: through FilterClass and AppData, never the
	/// service's API on its own.
	/// </summary>
	[Collection("Fence")]
	public class FilterTests
	{
		[Fact]
		public void AnExportedPolicyComesBackWithItsSettingsWhenImported()
		{
			FilterClass filter = AppData.GetFilter();
			string current = filter.GetBlockPageText(AppData.SelectedPolicy.Id);
			Policy policy = new Policy(Guid.NewGuid(), "Экспорт", false);
			AppData.AddPolicy(policy);
			try
			{
				filter.SetBlockPageText(policy.Id, "Доступ закрыт");
				string settings = filter.ExportPolicySettings(policy.Id);
				// As the settings tab deletes the selected policy; the filter goes on serving the
				// policy selected then.
				AppData.RemovePolicy(policy);
				Assert.DoesNotContain(filter.GetPolicies(), p => p.Id == policy.Id);
				Assert.Equal(current, filter.GetBlockPageText(AppData.SelectedPolicy.Id));

				// As the synchroniser applies a policy sent by the server.
				filter.ImportPolicySettings(settings);

				Assert.Equal("Экспорт", filter.GetPolicies().Find(p => p.Id == policy.Id).OriginalName);
				Assert.Equal("Доступ закрыт", filter.GetBlockPageText(policy.Id));
			}
			finally
			{
				if (filter.GetPolicies().Exists(p => p.Id == policy.Id))
					filter.DeletePolicy(policy.Id);
				AppData.ClearUserPoliciesCache();
			}
		}

		[Fact]
		public void AWhiteSiteKeepsItsTimeLimitAndAPermanentOneHasNone()
		{
			FilterClass filter = AppData.GetFilter();
			Guid policy = AppData.SelectedPolicy.Id;
			DateTime from = DateTime.Now;
			DateTime to = from.AddHours(2);
			try
			{
				// As the lists tab adds a limited site and App.Block commits the list.
				AppData.ClearBlackAndWhiteLists();
				WhiteHostList list = AppData.WhiteList;
				list.AddHost("limited.example");
				list.AllHosts[list.AllHosts.Count - 1].FromDate = from;
				list.AllHosts[list.AllHosts.Count - 1].ToDate = to;
				list.Status = DbObjectEditStatus.Changed;
				list.Commit();
				// As the page that allows a blocked site adds it for good.
				filter.AddWhiteHost(policy, "forever.example", UnblockUrlPeriod.Forever);

				AppData.ClearBlackAndWhiteLists();
				List<HostListItem> hosts = AppData.WhiteList.AllHosts;
				HostListItem limited = hosts.Find(h => h.Host == "limited.example");
				Assert.Equal(from, limited.FromDate);
				Assert.Equal(to, limited.ToDate);
				HostListItem forever = hosts.Find(h => h.Host == "forever.example");
				Assert.Equal(DateTime.MinValue, forever.FromDate);
				Assert.Equal(DateTime.MinValue, forever.ToDate);
			}
			finally
			{
				filter.RemoveWhiteHost(policy, "limited.example");
				filter.RemoveWhiteHost(policy, "forever.example");
				AppData.ClearBlackAndWhiteLists();
			}
		}

		[Fact]
		public void AHalfHourPauseRunsOutUntilTheFilterIsRunAgain()
		{
			FilterClass filter = AppData.GetFilter();
			filter.RunFilter();
			try
			{
				// AppData.StopFilter and RunFilter act only on a valid licence, which comes from the
				// licence pipe that does not exist here: the filter keeps running.
				AppData.StopFilter(StopFilterVariant.M30);
				Assert.True(filter.IsFilterActive());

				// What AppData.StopFilter does with a valid licence.
				filter.StopFilter(StopFilterVariant.M30);
				Assert.False(filter.IsFilterActive());
				Assert.Equal(30, AppData.FilterStopMinutes);
			}
			finally
			{
				filter.RunFilter();
			}
			Assert.True(filter.IsFilterActive());
			Assert.Equal(0, AppData.FilterStopMinutes);
		}

		[Fact]
		public void AStatusChangeThroughTheServiceRaisesFilterStatusChanged()
		{
			FilterClass filter = AppData.GetFilter();
			bool changed = false;
			EventHandler handler = (sender, e) => changed = true;
			AppData.FilterStatusChanged += handler;
			try
			{
				// As Main does when the licence service says no days are left; Main and the tray redraw on the event.
				filter.DisableFilter();
				FenceFixture.DoEvents(1000);
				Assert.True(changed);
				Assert.False(AppData.IsFilterActive);
			}
			finally
			{
				changed = false;
				filter.RunFilter();
				FenceFixture.DoEvents(1000);
				Assert.True(changed);
				AppData.FilterStatusChanged -= handler;
			}
			Assert.True(AppData.IsFilterActive);
		}

		[Fact]
		public void BlockedHoursOfTheTimeTableAreSavedAndReadBack()
		{
			FilterClass filter = AppData.GetFilter();
			Guid policy = AppData.SelectedPolicy.Id;
			List<TimeTablePeriodInfo> before = filter.GetFilterWorkTime(policy);
			AppData.ClearPolicyCache();
			try
			{
				// As the detailed time table control passes its cells.
				AppData.FilterTimeTable.SetDetailedCell(new TimeTableCellInfo(9, false, 3600, DayOfWeek.Sunday));
				AppData.FilterTimeTable.SetDetailedCell(new TimeTableCellInfo(23, false, 3600, DayOfWeek.Monday));
				// The time table's part of AppData.SaveSelectedPolicyChanges.
				Assert.True(AppData.FilterTimeTable.Changed);
				filter.SaveTimeTable(policy, AppData.FilterTimeTable.GetPeriods());
				AppData.FilterTimeTable.Commit();

				// The service counts days from Monday as 0.
				WORKTIME[] stored = new WORKTIME[200];
				int count = stored.Length;
				TestEnvironment.Manager().GetPolicy(policy).WorkTimes.GetWorkTimes(ref count, stored);
				Assert.Contains(stored, t => t.m_dayOfWeek == 6 && t.m_timeFrom == 9 * 3600 && t.m_timeTo == 10 * 3600);
				Assert.Contains(stored, t => t.m_dayOfWeek == 0 && t.m_timeFrom == 23 * 3600 && t.m_timeTo == 24 * 3600);

				AppData.ClearPolicyCache();
				List<TimeTableCellInfo> cells = AppData.FilterTimeTable.GetDetailTimeTable();
				Assert.False(cells.Find(c => c.Day == DayOfWeek.Sunday && c.Number == 9).Selected);
				Assert.False(cells.Find(c => c.Day == DayOfWeek.Monday && c.Number == 23).Selected);
			}
			finally
			{
				filter.SaveTimeTable(policy, before);
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void AnotherProfilesSettingsShowAfterThePolicyCacheIsCleared()
		{
			FilterClass filter = AppData.GetFilter();
			Policy first = AppData.SelectedPolicy;
			Policy other = new Policy(Guid.NewGuid(), "Игры", false);
			AppData.AddPolicy(other);
			try
			{
				filter.SetGamesStatus(other.Id, !filter.IsGamesChecked(first.Id));
				// AddPolicy selected the new profile.
				AppData.SelectedPolicy = first;
				AppData.ClearPolicyCache();
				Assert.Equal(filter.IsGamesChecked(first.Id), AppData.GamesRoot.IsChecked);

				// As the profile box of the settings tab switches to another profile.
				AppData.SelectedPolicy = other;
				AppData.ClearPolicyCache();

				Assert.Equal(filter.IsGamesChecked(other.Id), AppData.GamesRoot.IsChecked);
			}
			finally
			{
				AppData.SelectedPolicy = first;
				AppData.RemovePolicy(AppData.Policies[AppData.Policies.IndexOf(other)]);
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void ACallTheServiceRefusesStaysACriticalFilterException()
		{
			// A policy that is no longer there: the service answers E_INVALIDARG, which FilterClass counts
			// as critical.
			FilterClass filter = new FilterClass();
			filter.Init();
			Assert.Throws<CriticalFilterException>(() => filter.GetBlockPageText(Guid.NewGuid()));
		}

		[Fact]
		public void AGroupKeepsThePolicyGivenToIt()
		{
			Policy first = AppData.SelectedPolicy;
			Policy other = new Policy(Guid.NewGuid(), "Группа", false);
			AppData.AddPolicy(other);
			string name = "Группа " + other.Id;
			try
			{
				// As the users tab creates a group with the selected policy, then gives it another.
				AppData.SelectedPolicy = first;
				GroupInfo group = new GroupInfo(name);
				group.CurrentPolicy = AppData.SelectedPolicy;
				AppData.Groups.Add(group);
				AppData.UserPoliciesChanged = true;
				AppData.SaveUserPolicies();

				AppData.SelectedPolicy = other;
				AppData.SetSelectedPolicyForGroup(group);
				AppData.SaveUserPolicies();

				AppData.ClearUserPoliciesCache();
				Assert.Equal(other.Id, AppData.Groups.Find(g => g.Name == name).CurrentPolicy.Id);
			}
			finally
			{
				AppData.ClearUserPoliciesCache();
				GroupInfo group = AppData.Groups.Find(g => g.Name == name);
				if (group != null)
				{
					group.Status = DbObjectEditStatus.Deleted;
					AppData.UserPoliciesChanged = true;
					AppData.SaveUserPolicies();
				}
				AppData.RemovePolicy(AppData.Policies[AppData.Policies.IndexOf(other)]);
			}
		}
	}
}
