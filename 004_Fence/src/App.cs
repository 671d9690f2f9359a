/*
 * Holds the application's process-wide state and its shutdown, restart and error paths, plus plain
 * settings classes for the restart and recovery API. The static constructor captures the command
 * line once and routes AppData's Exit event into Exit, so shutdown can be triggered from the
 * engine side. Exit, ErrorReport and Restart all set _allowExit, close MainForm on its own thread
 * and then end the process outright. Block saves or discards pending policy edits, then hides
 * every open form and returns the main window to its Filter tab.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

using Fence.Engine;
using Fence.Engine.Modules;

using Microsoft.WindowsAPICodePack.ApplicationServices;

namespace Fence
{
	public static class App
	{
		#region fields & consts

		private const string DEFAULT_WEB_SERVER_ADDRESS = "http://gatekeeper.example/";

		public const string HELP_FILENAME = "help.chm";

		public const string HELP_HTMLLINK = "http://update.example/help/pro/help.htm";

		public const string CMD_ARG_REGISTER = "-register";
		public const string CMD_ARG_OPEN_UI = "-open";
		public const string CMD_ARG_CLOSE_UI = "-quit";
		public const string CMD_ARG_REMOVE = "-remove";
		public const string CMD_ARG_RESTART = "-restart";

		/// <summary>
		/// Filled once in the static constructor. Element 0 is the executable path, which Restart
		/// skips when it rebuilds the arguments.
		/// </summary>
		private static string[] _cmdArgs;
		/// <summary>
		/// Only ever set to true, just before a close or exit sequence. It is never reset within
		/// the process.
		/// </summary>
		private static bool _allowExit;

		public static Fence.Pages.Main MainForm;
		public static Fence.Pages.Register RegisterForm;

		#endregion

		static App()
		{
			_cmdArgs = Environment.GetCommandLineArgs();

			// Lets AppData request a full shutdown without referencing App directly.
			AppData.Exit += delegate
			{
				Exit();
			};
		}

		#region properties

		public static string[] CommandLineArguments
		{
			get
			{
				return _cmdArgs;
			}
		}

		public static string WebServerAddress
		{
			get
			{
				// Uses the host stored in LocalDB unless it is null or empty, in which case the
				// built-in default address is used.
				return (!String.IsNullOrEmpty(LocalDB.ServerHost)) ? LocalDB.ServerHost : DEFAULT_WEB_SERVER_ADDRESS;
			}
		}

		public static string ProgramPath
		{
			get
			{
				// The trailing backslash lets callers append a file name directly. The same
				// applies to the two data-path properties below.
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
			}
		}

		public static string CommonApplicationDataPath
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\";
			}
		}

		public static string ApplicationDataPath
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\";
			}
		}

		public static bool AllowExit
		{
			get { return _allowExit; }
		}

		#endregion

		#region methods

		public static void Exit()
		{
			try
			{
				_allowExit = true;

				// IsHandleCreated guards Invoke, which needs a window handle. Invoke runs Close on
				// the form's UI thread, so this works when Exit is raised from another thread.
				if (MainForm != null && MainForm.IsHandleCreated)
				{
					MainForm.Invoke(new Action(() => MainForm.Close()));
				}
			}
			finally
			{
				// Runs even if closing the form throws. Kill then ends the process whatever
				// Application.Exit leaves running.
				Application.Exit();

				Process.GetCurrentProcess().Kill();
			}
		}

		public static void Block(bool save)
		{
			try
			{
				if (save)
				{
					MainForm.Cursor = Cursors.WaitCursor;

					// Reloads state before saving, so the saves below work from fresh data.
					AppData.ReInit();

					try
					{
						AppData.SaveSelectedPolicyChanges();
						AppData.SaveUserPolicies();
					}
					catch (LocalDBUnauthorizedAccessException)
					{
						MainForm.Cursor = Cursors.Default;

						Hide();

						AppData.ReInit();

						return;
					}

					MainForm.Cursor = Cursors.Default;

					// A policy that is selected but not yet current needs explicit confirmation.
					// Answering No reverts the selection and returns without hiding the forms or
					// switching the tab.
					if (AppData.SelectedPolicy != AppData.CurrentPolicy)
					{
						using (var page = new Fence.Pages.SaveSelectedPolicy())
						{
							if (page.ShowDialog() == DialogResult.No)
							{
								AppData.SelectedPolicy = AppData.CurrentPolicy;
								AppData.ClearPolicyCache();

								AppData.ReInit();

								return;
							}
							else
							{
								try
								{
									// Saves the user policies again after confirmation. An access
									// failure here reverts the selection, as the No answer does.
									AppData.SaveUserPolicies();
								}
								catch (LocalDBUnauthorizedAccessException)
								{
									AppData.SelectedPolicy = AppData.CurrentPolicy;
									AppData.ClearPolicyCache();

									Hide();

									AppData.ReInit();

									return;
								}
							}
						}
					}
				}
				else
				{
					Hide();

					// The discard path drops both caches, so unsaved edits are reloaded from
					// storage on the next use.
					AppData.ClearUserPoliciesCache();
					AppData.ClearPolicyCache();
				}

				// Hides the forms again for the save path; this is harmless on the discard path.
				Hide();

				MainForm.SelectedTab = Fence.Pages.Main.Tabs.Filter;

				GC.Collect();
			}
			catch (Exception ex)
			{
				// Errors in Block are reported to the server without telling the user. Any failure
				// while reporting is swallowed, so Block itself never throws.
				try
				{
					AppData.ReInit();

					GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, GetErrorReportMessage(ex), "[Block] Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
				}
				catch { }
			}
		}

		public static bool IsCommandLineArgumentExists(string argument)
		{
			foreach (var arg in _cmdArgs)
			{
				// Ordinal, case-insensitive match against every argument, including the executable
				// path at index 0.
				if (arg.Equals(argument, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		public static void Hide()
		{
			// Hiding a form does not remove it from OpenForms, so indexing through the collection
			// stays valid.
			for (int i = 0; i < Application.OpenForms.Count; ++i)
			{
				Application.OpenForms[i].Hide();
			}
		}

		public static void ErrorReport(Exception e)
		{
			try
			{
				_allowExit = true;

				if (MainForm != null && MainForm.IsHandleCreated)
				{
					MainForm.Invoke(new Action(() => MainForm.Close()));
				}

				Hide();

				// Shows the report to the user before any restart handling.
				Pages.ErrorReport.Show(e);

				if (MS.WindowsAPICodePack.Internal.CoreHelpers.RunningOnVista)
				{
					// Only raised on Vista or later. The finally block still calls Exit, so the
					// process ends either way.
					throw new RestartAndRecoveryException(e);
				}
			}
			finally
			{
				Exit();
			}
		}

		public static string GetErrorReportMessage(Exception e)
		{
			string groups = string.Empty;

			// Joins the group values with ", ". For groups A and B the result is "A, B", and it
			// stays empty when there are none.
			foreach (IdentityReference group in UserIdentity.Groups)
			{
				if (!String.IsNullOrEmpty(groups))
				{
					groups += ", ";
				}

				groups += group.Value;
			}

			string str = String.Format("Client Version: {0} : {1}\n", "PRO", typeof(App).Assembly.GetName().Version);
			str += String.Format("Platform: {0}\n", Environment.Is64BitOperatingSystem ? "x64" : "x86");
			str += String.Format("Current proccess type: {0}\n", Environment.Is64BitProcess ? "x64" : "x86");
			str += String.Format("OS Version: {0}\n", Environment.OSVersion.VersionString);
			str += String.Format("Windows User Groups: {0}\n", groups);
			str += String.Format(".NET Framework Version: {0}\n\n", Environment.Version.ToString());

			str += e.ToString();

			// Appends each key/value pair attached to the exception, one per line.
			if (e.Data.Count > 0)
			{
				str += "\n\nData:\n";

				foreach (DictionaryEntry pair in e.Data)
				{
					str += String.Format("{0}: {1}\n", pair.Key, pair.Value);
				}
			}

			return str;
		}

		public static void RegisterApplicationRestart()
		{
			if (!MS.WindowsAPICodePack.Internal.CoreHelpers.RunningOnVista)
			{
				return;
			}

			// Registers with an empty command line and no restrictions.
			ApplicationRestartRecoveryManager.RegisterForApplicationRestart(new RestartSettings(String.Empty, RestartRestrictions.None));
		}

		public static void Restart()
		{
			try
			{
				_allowExit = true;

				if (MainForm != null && MainForm.IsHandleCreated)
				{
					MainForm.Invoke(new Action(() => MainForm.Close()));
				}
			}
			finally
			{
				// Skips element 0, the executable path. For the arguments "app.exe -open" this
				// gives "-open", which becomes "-open -restart" below. With no extra arguments,
				// Length - 1 is 0, so args is empty and becomes just "-restart".
				string args = String.Join(" ", CommandLineArguments, 1, CommandLineArguments.Length - 1);

				// Appends the restart flag only once, so repeated restarts do not stack it.
				if (!IsCommandLineArgumentExists(CMD_ARG_RESTART))
				{
					if (String.IsNullOrEmpty(args))
					{
						args = CMD_ARG_RESTART;
					}
					else
					{
						args += " " + CMD_ARG_RESTART;
					}
				}

				Application.Exit();

				try
				{
					// A failed launch is ignored, and the current process is killed regardless.
					Process.Start(Application.ExecutablePath, args);
				}
				catch { }

				Process.GetCurrentProcess().Kill();
			}
		}

		public static void UnregisterApplicationRestart()
		{
			if (!MS.WindowsAPICodePack.Internal.CoreHelpers.RunningOnVista)
			{
				return;
			}

			ApplicationRestartRecoveryManager.UnregisterApplicationRestart();

		}

        /// <summary>
        /// Runs the helper executable from the startup folder in a hidden window and blocks until
        /// it finishes. The result is true only when its exit code is 0. An exception from Start is
        /// not caught here.
        /// </summary>
        public static bool CheckFilterProxyServerCorrectly()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.FileName = Application.StartupPath + "\\npptest.exe";
            startInfo.UseShellExecute = true;

            using (Process process = new Process())
            {
                process.StartInfo = startInfo;
                process.Start();
                process.WaitForExit();

                return process.ExitCode == 0;
            }
        }

		#endregion
	}
}

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    /// <summary>
    /// Contains informatin on a single recovery delegate.
    /// </summary>
    public class RecoveryData
    {
        /// <summary>
        /// Delegate to call to perform any custom data persistence actions.
        /// </summary>
        public RecoveryCallback Callback;

        /// <summary>
        /// State to be passed in when the delegate is called.
        /// </summary>
        public object State;

        /// <summary>
        /// Stores the details of a single recovery delegate.
        /// </summary>
        /// <param name="callback">
        /// Delegate to be called as part of the application's recovery.
        /// </param>
        /// <param name="state">
        /// State object passed to the delegate during recovery operations.
        /// </param>
        public RecoveryData(RecoveryCallback callback, object state)
        {
            Callback = callback;
            State = state;
        }

        /// <summary>
        /// Invokes the recovery delegate, passing the chosen state.
        /// </summary>
        public void Invoke()
        {
            if (Callback != null)
            {
                Callback(State);
            }
        }
    }

    /// <summary>
    /// Pairs a recovery delegate with the ping interval reported to the recovery API.
    /// </summary>
    public class RecoverySettings
    {
        private RecoveryData recoveryData;
        private uint pingInterval;

        public RecoverySettings(RecoveryData data, uint interval)
        {
            recoveryData = data;
            pingInterval = interval;
        }

        public RecoveryData RecoveryData
        {
            get { return recoveryData; }
        }

        public uint PingInterval
        {
            get { return pingInterval; }
        }

        public override string ToString()
        {
            return string.Format("delegate: {0}, state: {1}, ping: {2}",
                recoveryData.Callback.Method.ToString(),
                recoveryData.State.ToString(), PingInterval);
        }
    }

    /// <summary>
    /// Holds the command line and restrictions used when the application is restarted.
    /// </summary>
    public class RestartSettings
    {
        private string command;
        private RestartRestrictions restrictions;

        public RestartSettings(string commandLine, RestartRestrictions restrict)
        {
            command = commandLine;
            restrictions = restrict;
        }

        public string Command
        {
            get { return command; }
        }

        public RestartRestrictions Restrictions
        {
            get { return restrictions; }
        }

        public override string ToString()
        {
            return string.Format("command: {0} restrictions: {1}",
                command, restrictions.ToString());
        }
    }
}
