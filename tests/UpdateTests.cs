using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Fence;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using FilteringCLI;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The update the filtering service reports is offered, and once confirmed it is downloaded from the
	/// gate server into the updater's folder, as Main drives Updater.
	/// </summary>
	[Collection("Fence")]
	public class UpdateTests
	{
		readonly FenceFixture _fence;

		public UpdateTests(FenceFixture fence)
		{
			_fence = fence;
		}

		[Fact]
		public void AConfirmedUpdateIsDownloadedWithItsExtension()
		{
			int version = AppData.FilterVersion.RawValue + 1;
			string name = "fence-" + version + ".msi";
			byte[] content = Encoding.ASCII.GetBytes("update package " + version);
			File.WriteAllBytes(Path.Combine(_fence.UpdatesFolder, name), content);
			string downloaded = App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\upd_" + version + ".msi";

			var states = new List<UpdateStateEventArgs>();
			EventHandler<UpdateStateEventArgs> record = (s, e) => { lock (states) states.Add(e); };
			Updater.StateChanged += record;
			LocalDB.SetUpdateInfo(UpdateInfo.Empty, UpdateState.None);
			StandInControl.SetUpdate(version, false, _fence.GateAddress + "updates/" + name);
			try
			{
				// As Main does when first shown; a download error would open a MessageForm, which fails the run.
				Ui.Run(() =>
				{
					if (!Updater.Initialized)
					{
						Updater.Init();
					}
					Updater.CheckForUpdates(false);
					UpdateStateEventArgs offer = Await(states, 1);
					Assert.Equal(UpdateState.Confirmation, offer.State);
					Assert.Equal(version, offer.Update.Version.RawValue);

					// The user's Yes to MessageForm.ShowUpdate.
					Updater.DownloadUpdate(offer.Update);
					Await(states, 3);
				});
				Assert.Equal(new[] { UpdateState.Confirmation, UpdateState.Downloading, UpdateState.Downloaded }, states.Select(e => e.State).ToArray());
				Assert.Equal(UpdateState.Downloaded, LocalDB.UpdateState);
				Assert.Equal(content, File.ReadAllBytes(downloaded));
			}
			finally
			{
				Updater.StateChanged -= record;
				StandInControl.SetUpdate(0, false, null);
				LocalDB.SetUpdateInfo(UpdateInfo.Empty, UpdateState.None);
				File.Delete(downloaded);
			}
		}

		/// <summary>
		/// A download server that sends no Content-disposition: the update is saved with the default
		/// extension.
		/// </summary>
		[Fact]
		public void AnUpdateServedWithoutAFileNameIsSavedAsExe()
		{
			int version = AppData.FilterVersion.RawValue + 2;
			byte[] content = Encoding.ASCII.GetBytes("update package " + version);
			string downloaded = App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\upd_" + version + ".exe";
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();

			var states = new List<UpdateStateEventArgs>();
			EventHandler<UpdateStateEventArgs> record = (s, e) => { lock (states) states.Add(e); };
			Updater.StateChanged += record;
			using (var server = new HttpListener())
			{
				server.Prefixes.Add(address);
				server.Start();
				server.BeginGetContext(r =>
				{
					HttpListenerResponse response = server.EndGetContext(r).Response;
					response.OutputStream.Write(content, 0, content.Length);
					response.Close();
				}, null);
				try
				{
					// A download error would open a MessageForm, which fails the run.
					Ui.Run(() =>
					{
						if (!Updater.Initialized)
						{
							Updater.Init();
						}
						Updater.DownloadUpdate(new UpdateInfo((ClientVersion)version, false, address + "update"));
						Await(states, 2);
					});
					Assert.Equal(UpdateState.Downloaded, states[1].State);
					Assert.Equal(content, File.ReadAllBytes(downloaded));
				}
				finally
				{
					Updater.StateChanged -= record;
					LocalDB.SetUpdateInfo(UpdateInfo.Empty, UpdateState.None);
					File.Delete(downloaded);
				}
			}
		}

		/// <summary>Lets the UI thread run until count states have come (at most 30 s); the last one.</summary>
		static UpdateStateEventArgs Await(List<UpdateStateEventArgs> states, int count)
		{
			var watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < 30000)
			{
				lock (states)
				{
					if (states.Count >= count)
					{
						return states[count - 1];
					}
				}
				FenceFixture.DoEvents(50);
			}
			throw new TimeoutException(count + " update states expected, " + states.Count + " came");
		}
	}
}
