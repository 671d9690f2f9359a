using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Fence.Engine.Modules;

namespace Fence
{
	static class Program
	{
		/// <summary>
		/// The entry point: the UI language stored in Settings, LocalDB, then AppData (its watchers and timers), then
		/// the start context, which shows the registration window or, when registered, keeps Main hidden behind the
		/// tray icon.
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

			// The language chosen in Settings (filter language 2 is English, any other Russian) applies to every
			// window and every thread from the start.
			FilterClass filter = new FilterClass();
			filter.Init();
			CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(filter.Language == 2 ? "en" : "ru");
			filter.Disconnect();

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
