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

		public TabsTests()
		{
			TestEnvironment.Manager().ExportPolicyToString(_policy, out _saved);
			// As after the window was last closed: the tabs show what the filter has now.
			AppData.ClearPolicyCache();
		}

		public void Dispose()
		{
			TestEnvironment.Manager().ImportPolicyFromString(_saved, true);
			AppData.ClearPolicyCache();
		}

		/// <summary>
		/// Shows Main (one for the process, as the program has) and clicks a button of its tab bar.
		/// </summary>
		static Control Open(string button, string tab)
		{
			if (App.MainForm == null || App.MainForm.IsDisposed)
			{
				App.MainForm = new Main();
			}
			App.MainForm.Show();
			Click(App.MainForm, button);
			FenceFixture.DoEvents();
			return Find(App.MainForm, tab);
		}

		static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true)[0];
		}

		static void Click(Control parent, string name)
		{
			((Button)Find(parent, name)).PerformClick();
		}

		/// <summary>
		/// A left click at a point of the control, as the window system delivers it.
		/// </summary>
		static void ClickAt(Control control, int x, int y)
		{
			IntPtr point = (IntPtr)((y << 16) | x);
			Message down = Message.Create(control.Handle, 0x0201, (IntPtr)1, point);
			Message up = Message.Create(control.Handle, 0x0202, IntPtr.Zero, point);
			control.WindowTarget.OnMessage(ref down);
			control.WindowTarget.OnMessage(ref up);
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				yield return control;
				foreach (Control kid in All(control))
				{
					yield return kid;
				}
			}
		}

		/// <summary>
		/// Runs act; the first modal window shown meanwhile gets the answer. A window the answer fails on
		/// is closed, and the test fails.
		/// </summary>
		static void Answering(Action<Form> answer, Action act)
		{
			Exception fault = null;
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
					if (form != null)
					{
						timer.Stop();
						try
						{
							answer(form);
						}
						catch (Exception ex)
						{
							fault = ex;
							form.Close();
						}
					}
				};
				timer.Start();
				act();
			}
			Assert.Null(fault);
		}

		/// <summary>
		/// Types the path into Mono's file dialog and accepts it.
		/// </summary>
		static Action<Form> FileName(string path)
		{
			return form =>
			{
				All(form).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				((IButtonControl)form.AcceptButton).PerformClick();
			};
		}

		/// <summary>
		/// Closes Main as a user does and answers Yes when asked to save the changes (App.Block(true)).
		/// </summary>
		static void Save()
		{
			Answering(form => Click(form, "bYes"), () => App.MainForm.Close());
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
			Click(Find(tab, "pCategories").Controls[4], casino ? "bOff" : "bOn");
			Click(tab, "cbSchedule");
			ClickAt(Find(Find(tab, "sttSimple"), "pContent"), 137, 109);
			((ComboBox)Find(tab, "cbDynamicLevel")).SelectedIndex = (level + 1) % 4;
			Click(Find(tab, "fsBlockUncategorized"), uncategorized ? "bOff" : "bOn");
			Click(Find(tab, "fsAllowPostQuery"), post ? "bOff" : "bOn");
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
			Find(tab, "tbHost").Text = "http://Black.Example/page";
			Click(tab, "bAddBlack");
			Find(tab, "tbHost").Text = "gone.example";
			Click(tab, "bAddBlack");
			((CheckBox)Find(tab, "cbLimited")).Checked = true;
			((DateTimePicker)Find(tab, "dtpToDate")).Value = until;
			Find(tab, "tbHost").Text = "white.example";
			Click(tab, "bAddWhite");
			Select(Find(tab, "gvBlack"), "gone.example");
			Click(tab, "bRemoveBlack");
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
			Find(tab, "tbHost").Text = "kept.example";
			Click(tab, "bAddBlack");
			Answering(FileName(file), () => Click(tab, "bExport"));
			Assert.True(File.Exists(file));
			Select(Find(tab, "gvBlack"), "kept.example");
			Click(tab, "bRemoveBlack");
			Save();
			Assert.DoesNotContain(Fresh().GetBlackList(_policy).AllHosts, item => item.Host == "kept.example");

			tab = Open("cbHosts", "HostsTab");
			Answering(FileName(file), () => Click(tab, "bImport"));

			Assert.Contains(Fresh().GetBlackList(_policy).AllHosts, item => item.Host == "kept.example");
			Assert.Contains(((DataGridView)Find(tab, "gvBlack")).Rows.Cast<DataGridViewRow>(), row => (string)row.Cells[0].Value == "kept.example");
		}

		[Fact]
		public void UsersTabCreatesAGroupWithTheSelectedPolicyRenamesAndDeletesIt()
		{
			Control tab = Open("cbUsers", "UsersTab");
			Find(tab, "tbGroup").Text = "Класс 5А";
			Click(tab, "bCreate");
			Click(tab, "bSetPolicy");
			Save();
			GroupInfo group = Fresh().GetGroups().Single(g => g.Name == "Класс 5А");
			Assert.Equal(_policy, group.CurrentPolicy.Id);

			tab = Open("cbUsers", "UsersTab");
			Select(Find(tab, "gvGroups"), "Класс 5А");
			Find(tab, "tbGroup").Text = "Класс 6А";
			Click(tab, "bRename");
			Save();
			Assert.Equal("Класс 6А", Fresh().GetGroups().Single(g => g.Id == group.Id).Name);

			tab = Open("cbUsers", "UsersTab");
			Select(Find(tab, "gvGroups"), "Класс 6А");
			Answering(form => Click(form, "bYes"), () => Click(tab, "bDelete"));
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
			Click(Find(tab, "pTools").Controls[0], taskManager ? "bOff" : "bOn");
			Find(tab, "tbDevice").Text = "Сканер";
			((ComboBox)Find(tab, "cbAccess")).SelectedIndex = (int)FilteringCLI.DevicesAccess.ReadOnly;
			Click(tab, "bAddDevice");
			Find(tab, "tbProcess").Text = "game.exe";
			Click(tab, "bAddProcess");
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
	}
}
