using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Fence.Engine.Modules;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Fence started as the README says (start.sh), each start in its own process group with its own data
	/// folder (the stand-in's store, Mono's registry), gate server and port, on the test run's display; its
	/// windows are read through X (xwininfo, xprop: x11-utils).
	/// </summary>
	[Collection("Fence")]
	public class StartTests
	{
		const string RegisterTitle = "Регистрация";
		const string EnglishRegisterTitle = "Registration";
		const string MainTitle = "Интернет-фильтр";
		const string WelcomeTitle = "Открытие программы";

		[Fact]
		public void OnAFreshInstallItShowsTheRegisterWindow()
		{
			using (var fence = new Started(Folder(), ""))
			{
				List<XWindow> windows = fence.WaitFor(w => w.Any(x => x.Name == RegisterTitle && x.Mapped));
				Assert.DoesNotContain(windows, x => x.Name == MainTitle || x.TrayIcon);
			}
		}

		/// <summary>
		/// The language Settings stores (FilterClass.Language 2) applies from the start: the Register window
		/// comes up with the English resources. The seed's language 1 gives the Russian ones (the test above).
		/// </summary>
		[Fact]
		public void WithEnglishStoredItStartsInEnglish()
		{
			string folder = Folder();
			InStore(folder, () =>
			{
				var filter = new FilterClass();
				filter.Init();
				filter.Language = 2;
				filter.Disconnect();
			});

			using (var fence = new Started(folder, ""))
			{
				fence.WaitFor(w => w.Any(x => x.Name == EnglishRegisterTitle && x.Mapped));
			}
		}

		/// <summary>
		/// The system proxy list holds an entry without '=' and one whose colon has no port: both are passed
		/// over, the whole one is stored, and the Register window comes up.
		/// </summary>
		[Fact]
		public void ABrokenSystemProxyEntryIsPassedOverOnAFreshInstall()
		{
			string folder = Folder();
			string home = Environment.GetEnvironmentVariable("HOME");
			// Mono keeps HKEY_CURRENT_USER under $HOME/.mono: this start has a home of its own.
			Environment.SetEnvironmentVariable("HOME", folder);
			try
			{
				Assert.Equal(0, Run.Process("csharp", "-e 'var k = @\"HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\";"
					+ " Microsoft.Win32.Registry.SetValue(k, \"ProxyEnable\", 1);"
					+ " Microsoft.Win32.Registry.SetValue(k, \"ProxyServer\", \"socks;http=proxy.test:;https=proxy.test:3128\");'"));
				using (var fence = new Started(folder, ""))
				{
					fence.WaitFor(w => w.Any(x => x.Name == RegisterTitle && x.Mapped));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", home);
			}
			string host = null;
			int port = 0;
			InStore(folder, () =>
			{
				var filter = new FilterClass();
				filter.Init();
				filter.FillHttpsProxy(out host, out port);
				filter.Disconnect();
			});
			Assert.Equal("proxy.test:3128", host + ":" + port);
		}

		[Fact]
		public void RegisteredItKeepsMainHiddenBehindTheTrayIconAndOpenShowsTheWelcomePopup()
		{
			string folder = Folder();
			// The test's own call registers that install's stand-in, and only it.
			InStore(folder, () => FilteringCLI.StandInControl.SetRegistered(DateTime.Now.AddDays(30)));

			using (var fence = new Started(folder, "-open"))
			{
				fence.WaitFor(w => w.Any(x => x.Name == WelcomeTitle && x.Mapped) && w.Any(x => x.TrayIcon));
				Thread.Sleep(1000);
				List<XWindow> windows = fence.Windows();
				Assert.False(windows.Single(x => x.Name == MainTitle).Mapped);
				Assert.Single(windows, x => x.TrayIcon);
				Assert.Single(windows, x => x.Name == WelcomeTitle && x.Mapped);
				Assert.DoesNotContain(windows, x => x.Name == RegisterTitle);
			}
		}

		/// <summary>Runs a call against the stand-in's store of that install.</summary>
		static void InStore(string folder, Action call)
		{
			string store = Environment.GetEnvironmentVariable("FILTERINGCLI_STORE");
			Environment.SetEnvironmentVariable("FILTERINGCLI_STORE", folder);
			try
			{
				call();
			}
			finally
			{
				Environment.SetEnvironmentVariable("FILTERINGCLI_STORE", store);
			}
		}

		static string Folder()
		{
			return Path.Combine(TestEnvironment.Folder, "start-" + Guid.NewGuid().ToString("N").Substring(0, 8));
		}

		/// <summary>A top-level X window.</summary>
		sealed class XWindow
		{
			public string Id;
			public string Name;
			public bool Mapped;
			/// <summary>
			/// With no tray manager to dock in, Mono's NotifyIcon keeps its own window: an unmapped tool
			/// window that carries the icon.
			/// </summary>
			public bool TrayIcon;
		}

		/// <summary>
		/// bash start.sh ARGS in a process group of its own; the windows it makes are those that were not
		/// there before. Dispose ends the group.
		/// </summary>
		sealed class Started : IDisposable
		{
			readonly HashSet<string> _before;
			readonly Process _process;
			readonly string _log;

			public Started(string folder, string args)
			{
				Directory.CreateDirectory(folder);
				_log = Path.Combine(folder, "start.log");
				_before = new HashSet<string>(TopLevel().Select(w => w.Id));

				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();

				var psi = new ProcessStartInfo("setsid", "bash -c 'exec bash start.sh \"$@\" >\"$FENCE_DATA/start.log\" 2>&1' start " + args)
				{ UseShellExecute = false, WorkingDirectory = TestEnvironment.Root };
				psi.EnvironmentVariables["FENCE_DATA"] = folder;
				psi.EnvironmentVariables["GATE_PORT"] = port.ToString();
				psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(folder, "registry");
				_process = Process.Start(psi);
			}

			public List<XWindow> Windows()
			{
				return TopLevel().Where(w => !_before.Contains(w.Id)).ToList();
			}

			/// <summary>The new windows once they are as asked; fails after 90 s.</summary>
			public List<XWindow> WaitFor(Func<List<XWindow>, bool> ready)
			{
				var watch = Stopwatch.StartNew();
				while (watch.ElapsedMilliseconds < 90000)
				{
					List<XWindow> windows = Windows();
					if (ready(windows))
					{
						return windows;
					}
					Assert.False(_process.HasExited, File.Exists(_log) ? File.ReadAllText(_log) : "start.sh ended");
					Thread.Sleep(500);
				}
				Assert.Fail("not as expected: " + String.Join(", ", Windows().Select(w => w.Id + " " + w.Name)));
				return null;
			}

			public void Dispose()
			{
				List<string> mine = Windows().Select(w => w.Id).ToList();
				// setsid made the started shell the leader of a new process group.
				Run.Process("kill", "-TERM -- -" + _process.Id);
				if (!_process.WaitForExit(10000))
				{
					Run.Process("kill", "-KILL -- -" + _process.Id);
				}
				_process.Dispose();
				// The X server hands a gone client's window ids to the next one: the next start must not
				// find these still there.
				for (int i = 0; i < 100 && TopLevel().Any(w => mine.Contains(w.Id)); i++)
				{
					Thread.Sleep(100);
				}
			}
		}

		static List<XWindow> TopLevel()
		{
			var windows = new List<XWindow>();
			foreach (Match m in Regex.Matches(X("xwininfo", "-root -children"), "^\\s+(0x[0-9a-f]+) (?:\"(.*)\"|\\(has no name\\)):", RegexOptions.Multiline))
			{
				string id = m.Groups[1].Value;
				string props = X("xprop", "-id " + id + " -notype _NET_WM_WINDOW_TYPE _NET_WM_ICON");
				windows.Add(new XWindow
				{
					Id = id,
					Name = m.Groups[2].Value,
					Mapped = X("xwininfo", "-id " + id).Contains("IsViewable"),
					TrayIcon = props.Contains("_NET_WM_WINDOW_TYPE_UTILITY") && props.Contains("_NET_WM_ICON = ")
				});
			}
			return windows;
		}

		/// <summary>Runs an X tool on the test run's display; its output, window names in UTF-8.</summary>
		static string X(string tool, string args)
		{
			var psi = new ProcessStartInfo(tool, args)
			{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
			psi.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
			using (var p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.StandardError.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}
	}
}
