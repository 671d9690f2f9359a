using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Fence.Controls;
using FilteringCLI;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The journal tab shows what the filtering service logged in the chosen period, and for the chosen
	/// user of a domain, with the user's traffic on its chart.
	/// </summary>
	[Collection("Fence")]
	public class JournalTests
	{
		public JournalTests(FenceFixture fence)
		{
		}

		[Fact]
		public void TodayShowsOnlyTodaysVisitsAndTheUserChoiceSelectsByUser()
		{
			string domain = "JT" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
			Log(DateTime.UtcNow.AddSeconds(-1), domain + @"\alice", "alice-today.test");
			Log(DateTime.UtcNow.AddSeconds(-1), domain + @"\bob", "bob-today.test");
			Log(DateTime.UtcNow.AddDays(-40), domain + @"\alice", "alice-old.test");
			// Two traffic rows of one moment make one point of their sum.
			DateTime moment = DateTime.Now.AddSeconds(-1);
			StandInControl.AddTraffic(new LOG_TRAFFIC { m_datetime = moment, m_volumeIN = 300 }, domain + @"\bob");
			StandInControl.AddTraffic(new LOG_TRAFFIC { m_datetime = moment, m_volumeIN = 300 }, domain + @"\bob");

			// Main's journal button, as the user opens the tab; the window's going unhooks the tab's AppData handlers.
			using (var main = new MainWindow())
			{
				main.Form.Show();
				Ui.Press(main.Form, "cbJournal");
				JournalTab tab = Ui.All<JournalTab>(main.Form).Single();
				// The tab opens on Today.
				Assert.Equal(0, Ui.Get<ComboBox>(tab, "cbPeriods").SelectedIndex);
				Loaded(tab);
				var hosts = Hosts(tab);
				Assert.Contains("alice-today.test", hosts);
				Assert.Contains("bob-today.test", hosts);
				Assert.DoesNotContain("alice-old.test", hosts);

				Ui.Get<ComboBox>(tab, "cbSources").SelectedItem = domain;
				Assert.Equal(new[] { "alice-today.test", "bob-today.test" }, Hosts(tab).OrderBy(h => h));
				Ui.Get<ComboBox>(tab, "cbUsers").SelectedItem = "bob";
				Loaded(tab);
				Assert.Equal(new[] { "bob-today.test" }, Hosts(tab));
				// The chart's frame reaches up to the summed point.
				Assert.Equal(600, Ui.Get<GraphIt.Plots.ExplicitFunctionPlotControl>(tab, "trafficPlot").LogicalFrameYMax);
			}
		}

		static void Log(DateTime utc, string user, string host)
		{
			StandInControl.AddLogUrl(new LOG_URL { m_allowAct = 1, m_categories = new int[0], m_datetime = utc, m_domain = host, m_username = user, m_params = "" });
		}

		/// <summary>Lets the tab's load run to its end (at most 30 s).</summary>
		static void Loaded(JournalTab tab)
		{
			var watch = Stopwatch.StartNew();
			do
			{
				FenceFixture.DoEvents(100);
			}
			while (!Ui.Get<Control>(tab, "bShow").Enabled && watch.ElapsedMilliseconds < 30000);
			Assert.True(Ui.Get<Control>(tab, "bShow").Enabled, "the journal did not load");
		}

		static string[] Hosts(JournalTab tab)
		{
			return Ui.Get<DataGridView>(tab, "gv").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
		}
	}
}
