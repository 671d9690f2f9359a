using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Fence.Engine.Modules;
using Xunit;

namespace Tests.Helpers
{
	[CollectionDefinition("Fence")]
	public class FenceCollection : ICollectionFixture<FenceFixture>
	{
	}

	/// <summary>
	/// Fence as installed and started, in this process: the gate server's stand-in on a free port of 127.0.0.1,
	/// the installer's part (install.sh: LocalDB's data file pointing ServerHost at that server, and the registry
	/// value), then Program.Main's steps LocalDB.Init, AppData.Init and AppData.FillFilterTypeAndVersion.
	/// </summary>
	public sealed class FenceFixture : IDisposable
	{
		public readonly int GatePort;
		public readonly string GateLog = Path.Combine(TestEnvironment.Folder, "gate.log");
		public readonly string UpdatesFolder = Path.Combine(TestEnvironment.Folder, "updates");
		readonly Process _gate;

		public string GateAddress
		{
			get { return "http://127.0.0.1:" + GatePort + "/"; }
		}

		public FenceFixture()
		{
			TestEnvironment.Init();
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			GatePort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			Directory.CreateDirectory(UpdatesFolder);
			_gate = Process.Start(new ProcessStartInfo("mono", String.Format("\"{0}\" {1} --updates \"{2}\" --log \"{3}\"",
				Path.Combine(Run.BinDir, "GateServer.exe"), GatePort, UpdatesFolder, GateLog))
			{ UseShellExecute = false, RedirectStandardOutput = true });
			_gate.StandardOutput.ReadLine();

			Assert.Equal(0, Run.Process("bash", String.Format("\"{0}\" \"{1}\" {2}",
				Path.Combine(TestEnvironment.Root, "install.sh"), TestEnvironment.Folder, GateAddress)));

			LocalDB.Init();
			AppData.Init();
			AppData.FillFilterTypeAndVersion();
		}

		/// <summary>Lets the UI thread's queued work (Invoke, timers) run.</summary>
		public static void DoEvents(int milliseconds = 200)
		{
			var watch = Stopwatch.StartNew();
			do
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			while (watch.ElapsedMilliseconds < milliseconds);
		}

		public void Dispose()
		{
			// Main's tray icon is taken down while the display is still there, not by a finalizer at unload.
			if (Fence.App.MainForm != null)
			{
				Fence.App.MainForm.Dispose();
			}
			try { _gate.Kill(); } catch (InvalidOperationException) { }
		}
	}
}
