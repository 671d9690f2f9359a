using System;
using System.Windows.Forms;

using Fence.Engine.Modules;

namespace Fence
{
	static class Program
	{
		/// <summary>
		/// The entry point: LocalDB, then AppData (its watchers and timers), then the start context, which shows
		/// the registration window or, when registered, keeps Main hidden behind the tray icon.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// "-quit" asks the running UI to exit through AppData's quit event.
			if (App.IsCommandLineArgumentExists(App.CMD_ARG_CLOSE_UI))
			{
				AppData.CreateAndSetEvent(AppData.EVENT_QUIT);
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += (s, e) => App.ErrorReport(e.Exception);
			AppDomain.CurrentDomain.UnhandledException += (s, e) => App.ErrorReport(e.ExceptionObject as Exception);

			LocalDB.Init();
			AppData.Init();
			AppData.FillFilterTypeAndVersion();

			var context = new Engine.AppContext();

			// Main subscribes to AppData's events when its handle is created: create it before they arrive.
			if (App.MainForm != null)
			{
				IntPtr handle = App.MainForm.Handle;
			}

			Application.Run(context);
		}
	}
}
