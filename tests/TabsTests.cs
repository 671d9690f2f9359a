using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fence;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Pages;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The tabs of the main window, each chosen on Main's tab bar and used as a user uses it; the changes
	/// are saved as the main window saves them (App.Block) and read back through a fresh FilterClass.
	/// Each test puts the selected policy back as it found it.
	/// </summary>
	[Collection("Fence")]
	public class TabsTests : IDisposable
	{
		readonly Guid _policy = AppData.SelectedPolicy.Id;
		readonly string _saved;
		readonly MainWindow _window = new MainWindow();

		public TabsTests()
		{
			TestEnvironment.Manager().ExportPolicyToString(_policy, out _saved);
			// As after the window was last closed: the tabs show what the filter has now.
			AppData.ClearPolicyCache();
		}

		public void Dispose()
		{
			_window.Dispose();
			TestEnvironment.Manager().ImportPolicyFromString(_saved, true);
			AppData.ClearPolicyCache();
		}

		/// <summary>
		/// Shows the test's Main and clicks a button of its tab bar.
		/// </summary>
		static Control Open(string button, string tab)
		{
			App.MainForm.Show();
			Ui.Press(App.MainForm, button);
			FenceFixture.DoEvents();
			return Ui.Get<Control>(App.MainForm, tab);
		}

		/// <summary>
		/// A left click at a point of the control, as the window system delivers it.
		/// </summary>
		internal static void ClickAt(Control control, int x, int y)
		{
			IntPtr point = (IntPtr)((y << 16) | x);
			Message down = Message.Create(control.Handle, 0x0201, (IntPtr)1, point);
			Message up = Message.Create(control.Handle, 0x0202, IntPtr.Zero, point);
			control.WindowTarget.OnMessage(ref down);
			control.WindowTarget.OnMessage(ref up);
		}

		/// <summary>
		/// Types the path into Mono's file dialog and accepts it.
		/// </summary>
		static Action<Form> FileName(string path)
		{
			return form =>
			{
				Ui.All<ComboBox>(form).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				((IButtonControl)form.AcceptButton).PerformClick();
			};
		}

		/// <summary>
		/// Closes Main as a user does and answers Yes when asked to save the changes (App.Block(true)).
		/// </summary>
		static void Save()
		{
			Ui.Run(() => App.MainForm.Close(), Ui.Press("bYes"));
		}

		static void Select(Control grid, string text)
		{
			var view = (DataGridView)grid;
			view.ClearSelection();
			view.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[0].Value == text).Selected = true;
		}

		static FilterClass Fresh()
		{
			var filter = new FilterClass();
			filter.Init();
			return filter;
		}

		static bool? FirstHour(FilterClass filter, Guid policy)
		{
			return new TimeTableInfo(filter.GetFilterWorkTime(policy)).GetSimpleTimeTable()[0].Selected;
		}

		[Fact]
		public void FilterTabSavesACategoryTheTimeTableAndTheOptions()
		{
			FilterClass before = Fresh();
			bool casino = before.IsCasinoChecked(_policy);
			bool? hour = FirstHour(before, _policy);
			int level = before.GetDynamicFiltration(_policy);
			bool uncategorized = before.GetBlockUncategorizedResources(_policy);
			bool post = before.GetPostQuery(_policy);

			Control tab = Open("cbFilter", "FilterTab");
			// The rows stand in the order of the roots: the fifth is the casinos.
			Ui.Press(Ui.Get<Control>(tab, "pCategories").Controls[4], casino ? "bOff" : "bOn");
			Ui.Press(tab, "cbSchedule");
			ClickAt(Ui.Get<Control>(Ui.Get<Control>(tab, "sttSimple"), "pContent"), 137, 109);
			((ComboBox)Ui.Get<Control>(tab, "cbDynamicLevel")).SelectedIndex = (level + 1) % 4;
			Ui.Press(Ui.Get<Control>(tab, "fsBlockUncategorized"), uncategorized ? "bOff" : "bOn");
			Ui.Press(Ui.Get<Control>(tab, "fsAllowPostQuery"), post ? "bOff" : "bOn");
			Save();

			FilterClass after = Fresh();
			Assert.Equal(!casino, after.IsCasinoChecked(_policy));
			Assert.Equal(hour == false, FirstHour(after, _policy));
			Assert.Equal((level + 1) % 4, after.GetDynamicFiltration(_policy));
			Assert.Equal(!uncategorized, after.GetBlockUncategorizedResources(_policy));
			Assert.Equal(!post, after.GetPostQuery(_policy));
		}

		[Fact]
		public void HostsTabAddsAndRemovesSitesOnBothListsForGoodOrUntilATime()
		{
			DateTime until = DateTime.Now.AddDays(2);
			Control tab = Open("cbHosts", "HostsTab");
			Ui.Get<Control>(tab, "tbHost").Text = "http://Black.Example/page";
			Ui.Press(tab, "bAddBlack");
			Ui.Get<Control>(tab, "tbHost").Text = "gone.example";
			Ui.Press(tab, "bAddBlack");
			((CheckBox)Ui.Get<Control>(tab, "cbLimited")).Checked = true;
			((DateTimePicker)Ui.Get<Control>(tab, "dtpToDate")).Value = until;
			Ui.Get<Control>(tab, "tbHost").Text = "white.example";
			Ui.Press(tab, "bAddWhite");
			Select(Ui.Get<Control>(tab, "gvBlack"), "gone.example");
			Ui.Press(tab, "bRemoveBlack");
			Save();

			FilterClass after = Fresh();
			List<HostListItem> black = after.GetBlackList(_policy).AllHosts;
			Assert.Contains(black, item => item.Host == "black.example" && item.ToDate == DateTime.MinValue);
			Assert.DoesNotContain(black, item => item.Host == "gone.example");
			HostListItem white = after.GetWhiteList(_policy).AllHosts.Single(item => item.Host == "white.example");
			Assert.Equal(until, white.ToDate, TimeSpan.FromMinutes(1));
			Assert.True(white.FromDate <= DateTime.Now && white.FromDate > DateTime.Now.AddMinutes(-5));
		}

		[Fact]
		public void HostsTabExportsTheListsToAFileAndImportsThemBack()
		{
			string file = Path.Combine(TestEnvironment.Folder, "lists-" + Guid.NewGuid().ToString("N"));
			Control tab = Open("cbHosts", "HostsTab");
			Ui.Get<Control>(tab, "tbHost").Text = "kept.example";
			Ui.Press(tab, "bAddBlack");
			Ui.Run(() => Ui.Press(tab, "bExport"), FileName(file));
			Assert.True(File.Exists(file));
			Select(Ui.Get<Control>(tab, "gvBlack"), "kept.example");
			Ui.Press(tab, "bRemoveBlack");
			Save();
			Assert.DoesNotContain(Fresh().GetBlackList(_policy).AllHosts, item => item.Host == "kept.example");

			tab = Open("cbHosts", "HostsTab");
			Ui.Run(() => Ui.Press(tab, "bImport"), FileName(file));

			Assert.Contains(Fresh().GetBlackList(_policy).AllHosts, item => item.Host == "kept.example");
			Assert.Contains(((DataGridView)Ui.Get<Control>(tab, "gvBlack")).Rows.Cast<DataGridViewRow>(), row => (string)row.Cells[0].Value == "kept.example");
		}

		[Fact]
		public void UsersTabCreatesAGroupWithTheSelectedPolicyRenamesAndDeletesIt()
		{
			Control tab = Open("cbUsers", "UsersTab");
			Ui.Get<Control>(tab, "tbGroup").Text = "Класс 5А";
			Ui.Press(tab, "bCreate");
			Ui.Press(tab, "bSetPolicy");
			Save();
			GroupInfo group = Fresh().GetGroups().Single(g => g.Name == "Класс 5А");
			Assert.Equal(_policy, group.CurrentPolicy.Id);

			tab = Open("cbUsers", "UsersTab");
			Select(Ui.Get<Control>(tab, "gvGroups"), "Класс 5А");
			Ui.Get<Control>(tab, "tbGroup").Text = "Класс 6А";
			Ui.Press(tab, "bRename");
			Save();
			Assert.Equal("Класс 6А", Fresh().GetGroups().Single(g => g.Id == group.Id).Name);

			tab = Open("cbUsers", "UsersTab");
			Select(Ui.Get<Control>(tab, "gvGroups"), "Класс 6А");
			Ui.Run(() => Ui.Press(tab, "bDelete"), Ui.Press("bYes"));
			Save();
			Assert.DoesNotContain(Fresh().GetGroups(), g => g.Id == group.Id);
		}

		/// <summary>
		/// The tool switches and the devices are written by drarovia_s.exe, which PutSystemTools starts
		/// without waiting for it; the applications go through PutProcesses.
		/// </summary>
		[Fact]
		public void SystemTabSavesToolSwitchesAndDevicesThroughDraroviaAndTheApplications()
		{
			bool taskManager = Fresh().GetBlockTaskManager(_policy);
			Control tab = Open("cbSystem", "SystemConstraintsTab");
			Ui.Press(Ui.Get<Control>(tab, "pTools").Controls[0], taskManager ? "bOff" : "bOn");
			Ui.Get<Control>(tab, "tbDevice").Text = "Сканер";
			((ComboBox)Ui.Get<Control>(tab, "cbAccess")).SelectedIndex = (int)FilteringCLI.DevicesAccess.ReadOnly;
			Ui.Press(tab, "bAddDevice");
			Ui.Get<Control>(tab, "tbProcess").Text = "game.exe";
			Ui.Press(tab, "bAddProcess");
			Save();

			// It writes the devices after the switches.
			FilterClass after = Fresh();
			for (int i = 0; i < 100 && !after.GetDevices(_policy).Exists(d => d.m_name == "Сканер"); i++)
			{
				System.Threading.Thread.Sleep(100);
			}
			Assert.NotEqual(taskManager, after.GetBlockTaskManager(_policy));
			Assert.Contains(after.GetDevices(_policy), d => d.m_name == "Сканер" && d.m_access == FilteringCLI.DevicesAccess.ReadOnly);
			Assert.Contains(after.GetProcesses(_policy), p => p.m_name == "game.exe");
		}

		/// <summary>
		/// The box shows the selected profile after each rebinding, and «Не сохранять» brings the acting
		/// profile back without the rebinding switching to the other one again.
		/// </summary>
		[Fact]
		public void SettingsTabShowsTheSelectedProfileAndDontSaveBringsTheActingOneBack()
		{
			Policy acting = AppData.CurrentPolicy;
			var other = new Policy(Guid.NewGuid(), "Профиль " + Guid.NewGuid().ToString("N"), false);
			AppData.AddPolicy(other);
			try
			{
				var box = Ui.Get<ComboBox>(Open("cbSettings", "SettingsTab"), "cbPolicies");
				box.SelectedItem = AppData.Policies.Single(p => p.Id == other.Id);
				AppData.ClearPolicyCache();
				Assert.Equal(other.Name, box.Text);

				Ui.Run(() => App.Block(true), Ui.Press("bNo"));
				Assert.Equal(acting.Id, AppData.SelectedPolicy.Id);
				Assert.Equal(acting.Name, box.Text);
			}
			finally
			{
				AppData.SelectedPolicy = AppData.CurrentPolicy;
				AppData.RemovePolicy(AppData.Policies.Single(p => p.Id == other.Id));
				AppData.ClearPolicyCache();
			}
		}

		/// <summary>
		/// Choosing the stealth hotkey alone is a change that closing Main asks to save.
		/// </summary>
		[Fact]
		public void SettingsTabSavesTheChosenHotkeyWhenMainCloses()
		{
			int stored = LocalDB.KeyboardHookMode, chosen = (stored + 2) % 4;
			try
			{
				Control tab = Open("cbSettings", "SettingsTab");
				((RadioButton)Ui.Get<Control>(tab, "rbStelsMode" + (chosen + 1))).PerformClick();
				Save();
				Assert.Equal(chosen, LocalDB.KeyboardHookMode);
			}
			finally
			{
				AppData.KeySetStealthMode = (Fence.Engine.KeyboardHook.KeySetStealthMode)stored;
				AppData.SaveSelectedPolicyChanges();
			}
		}
	}
}
