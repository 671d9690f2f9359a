using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Pages;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The building blocks the screens rest on: the two-button switch, the pager, the day's time table,
	/// and the tab bar of the main window.
	/// </summary>
	[Collection("Fence")]
	public class ControlsTests
	{
		/// <summary>A form that shows the control, so its buttons can be clicked.</summary>
		static Form Host(Control control)
		{
			var form = new Form();
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		[Fact]
		public void SwitchStateRaisesCheckedChangedWhenItChangesAndSetStateNever()
		{
			var sw = new FenceSwitch();
			int raised = 0;
			sw.CheckedChanged += (s, e) => raised++;
			var on = Ui.Get<KryptonCheckButton>(sw, "bOn");
			var off = Ui.Get<KryptonCheckButton>(sw, "bOff");

			sw.State = SwitchState.On;
			Assert.Equal(1, raised);
			Assert.True(on.Checked && !off.Checked);

			sw.State = SwitchState.On;
			Assert.Equal(1, raised);

			sw.SetState(SwitchState.Off);
			Assert.Equal(1, raised);
			Assert.Equal(SwitchState.Off, sw.State);
			Assert.True(off.Checked && !on.Checked);
		}

		[Fact]
		public void SwitchClickRaisesCheckedChangedAndAPressedButtonStaysPressed()
		{
			var sw = new FenceSwitch();
			var states = new List<SwitchState>();
			sw.CheckedChanged += (s, e) => states.Add(sw.State);
			using (Host(sw))
			{
				Ui.Press(sw, "bOn");
				Ui.Press(sw, "bOn");

				Assert.Equal(SwitchState.On, Assert.Single(states));
				Assert.True(Ui.Get<KryptonCheckButton>(sw, "bOn").Checked);
				Assert.False(Ui.Get<KryptonCheckButton>(sw, "bOff").Checked);
			}
		}

		[Fact]
		public void PagerCountsPagesFromOneAndRaisesPageChangedOnlyForTheUsersPick()
		{
			var pager = new Pager { PageItems = 5, ItemsCount = 12 };
			var picked = new List<int>();
			pager.PageChanged += (s, e) => picked.Add(e.PageNumber);
			using (Host(pager))
			{
				// 12 items by 5: pages 1 to 3, the current one as plain text, the others as links.
				Assert.Equal(new[] { "2", "3" }, pager.Controls.OfType<LinkLabel>().Select(l => l.Text));

				pager.PageNumber = 2;
				Assert.Equal(new[] { "1", "3" }, pager.Controls.OfType<LinkLabel>().Select(l => l.Text));
				Assert.Empty(picked);

				Ui.Click(pager.Controls.OfType<LinkLabel>().Single(l => l.Text == "3"));
				FenceFixture.DoEvents();
				Assert.Equal(new[] { 3 }, picked);
				Assert.Equal(3, pager.PageNumber);
				Assert.Equal(new[] { "1", "2" }, pager.Controls.OfType<LinkLabel>().Select(l => l.Text));

				// A single page shows no links at all.
				pager.ItemsCount = 5;
				Assert.Empty(pager.Controls);
			}
		}

		[Fact]
		public void SimpleTimeTableClickTogglesTheHourUnderThePointer()
		{
			var table = new SimpleTimeTable();
			var changed = new List<int>();
			table.TimeTableChanged += (s, e) => changed.AddRange(e.Cells.Select(c => c.Number));
			using (Host(table))
			{
				// The lower part of hour 6, on the left of the track just above hour 5.
				TabsTests.ClickAt(Ui.Get<Control>(table, "pContent"), 30, 70);
				Assert.Equal(new[] { 6 }, changed);
			}
		}

		[Fact]
		public void MainTabBarChecksTheTabsButtonAndShowsThatTab()
		{
			using (var main = new MainWindow())
			{
				Main form = main.Form;
				Assert.Equal(Main.Tabs.Filter, form.SelectedTab);
				Assert.Single(Ui.All<FilterTab>(form));

				form.SelectedTab = Main.Tabs.Hosts;
				Assert.Equal(new[] { "cbHosts" }, Ui.All<KryptonCheckButton>(form).Where(b => b.Checked && b.Name.StartsWith("cb")).Select(b => b.Name));
				Assert.Single(Ui.All<HostsTab>(form));
				Assert.Empty(Ui.All<FilterTab>(form));

				// The user's click on a tab button; a click on the pressed one keeps it.
				form.Show();
				Ui.Press(form, "cbJournal");
				Ui.Press(form, "cbJournal");
				Assert.Equal(Main.Tabs.Journal, form.SelectedTab);
				Assert.Single(Ui.All<JournalTab>(form));
				Assert.Empty(Ui.All<HostsTab>(form));
			}
		}
	}
}
