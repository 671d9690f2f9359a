/*
 * Finds, downloads and launches application updates in the background, keeping the update state in
 * LocalDB and announcing changes through static events. Init starts an hourly timer; its checks
 * and manual ones run on the thread pool and either download a critical update at once or store a
 * Confirmation state. The download saves the installer into the updates folder and records its
 * extension in a shared static field that RunUpdate reads to choose how to launch it.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Timers;

using Fence.Engine.Entities;
using Fence.Pages;
using Fence.Properties;

namespace Fence.Engine.Modules
{
	public static class Updater
	{
		private const Int32 CHECK_UPDATE_INTERVAL_MIN = 60;
		private const String UPDATE_FILENAME_PREFIX = "upd";
		private const String UPDATE_FILENAME_SEPARATOR = "_";

		private static String _extension;

		private static Boolean _isInitialized = false;
		private static System.Timers.Timer _updateTimer;

		public static event EventHandler<UpdateStateEventArgs> StateChanged;
		public static event EventHandler<UpdateStateEventArgs> ProgressChanged;
		public static event EventHandler UpdatesNotFound;

		public static Boolean Initialized
		{
			get { return _isInitialized; }
		}

		public static void Init()
		{
			// The interval is 60 * 60000 = 3600000 ms, one hour, and the timer repeats.
			_updateTimer = new System.Timers.Timer((Double)(CHECK_UPDATE_INTERVAL_MIN) * 60000);
			_updateTimer.Elapsed += new ElapsedEventHandler(m_UpdateTimer_Elapsed);
			_updateTimer.Start();

			if (!Directory.Exists(App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\"))
			{
				Directory.CreateDirectory(App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\");
			}

			_isInitialized = true;
		}

		#region Update Discovery

		public static void CheckForUpdates(Boolean checkForCancelledUpdate)
		{
			ThreadPool.QueueUserWorkItem(new WaitCallback(CheckForUpdates), checkForCancelledUpdate);
		}

		private static void CheckForUpdates(Object state)
		{
			FilterClass filter = null;
			try
			{
				filter = new FilterClass();
				filter.Init();

				Boolean isCheckForCancelledUpdate = (Boolean)state;
				// Only a state of None, Error or DownloadError allows a check; while an update
				// awaits confirmation, is downloading, downloaded or cancelled, nothing is looked
				// up.
				if (LocalDB.UpdateState == UpdateState.None || LocalDB.UpdateState == UpdateState.Error || LocalDB.UpdateState == UpdateState.DownloadError)
				{
					UpdateInfo lastUpdate = null;
					try
					{
						lastUpdate = filter.GetLastUpdate();
					}
					catch (FilterException)
					{
						// An unreachable filter ends the check silently; the finally block still
						// disconnects.
						return;
					}

					if (!isCheckForCancelledUpdate)
					{
						// Timer checks pass false, so with state None they stop when the newest
						// update is not newer than the one LocalDB recorded; a check with true
						// skips this and compares only against the running filter version.
						if (LocalDB.UpdateState == UpdateState.None && lastUpdate.Version <= LocalDB.CurrentUpdate.Version)
						{
							return;
						}
					}

					ClientVersion filterVersion = AppData.FilterVersion;
					if (lastUpdate.Version > filterVersion)
					{
						if (lastUpdate.IsCritical)
						{
							DownloadUpdate(lastUpdate);
						}
						else
						{
							SetUpdateInfo(lastUpdate, UpdateState.Confirmation);
						}
					}
					else
					{
						// UpdatesNotFound is raised only for checks started with true, so the
						// hourly timer never reports an absence of updates.
						if (isCheckForCancelledUpdate && UpdatesNotFound != null)
						{
							UpdatesNotFound(null, EventArgs.Empty);
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				AppData.EventLogNPP.WriteEntry(string.Format("[CheckForUpdates] Error: {0}", App.GetErrorReportMessage(exc)), EventLogEntryType.Error);
				Fence.Engine.Modules.GateClient.SendErrorReport(AppData.FilterGuid, exc.Message, App.GetErrorReportMessage(exc), "[CheckForUpdates] Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
			}
			finally
			{
				// The early returns and errors above release the connection as well.
				if (filter != null)
				{
					filter.Disconnect();
				}
			}
		}

		public static void CancelCurrentUpdate()
		{
			SetUpdateInfo(LocalDB.CurrentUpdate, UpdateState.Cancelled);
		}

		#endregion

		#region Update Download

		public static void DownloadUpdate(UpdateInfo Update)
		{
			ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadUpdate), Update);
		}

		private static void DownloadUpdate(Object state)
		{
			UpdateInfo update = (UpdateInfo)state;
			try
			{
				SetUpdateInfo(update, UpdateState.Downloading);
				using (WebClient webClient = new WebClient())
				using (Stream webStream = webClient.OpenRead(update.DownloadLink))
				{
					// With a header such as attachment;filename=setup.msi the text from the last
					// dot gives .msi; RunUpdate later reads this static value.
					_extension = ".exe";
					String contentDispositionHeaderValue = webClient.ResponseHeaders["Content-disposition"];
					// Without the header the default extension stays.
					if (contentDispositionHeaderValue != null && contentDispositionHeaderValue.Contains("attachment;filename="))
					{
						int extensionIndex = contentDispositionHeaderValue.LastIndexOf(".");
						_extension = contentDispositionHeaderValue.Substring(extensionIndex);

					}

					Stream localFileStream =
						new FileStream(App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\" + UPDATE_FILENAME_PREFIX + UPDATE_FILENAME_SEPARATOR + update.Version.RawValue + _extension, FileMode.Create);

					try
					{
						Int32 totalBytesRead = 0;
						Int32 fileSize = 0;
						// A missing or unparsable Content-Length leaves fileSize at 0, which
						// listeners receive as the total size.
						Int32.TryParse(webClient.ResponseHeaders["Content-Length"], out fileSize);

						foreach (String headerName in webClient.ResponseHeaders.AllKeys)
						{
							// A Content-disposition header without an attachment filename is
							// treated as a failure: the body is read as text and thrown as the
							// exception message, which the catch below shows before storing
							// DownloadError.
							if (headerName.Equals("Content-disposition") && !webClient.ResponseHeaders["Content-disposition"].Contains("attachment;filename="))
							{
								using (StreamReader responseReader = new StreamReader(webStream))
								{
									String responseString = responseReader.ReadToEnd();
									StringBuilder sb = new StringBuilder();
									sb.Append(responseString);
									String exception = sb.ToString().Trim();
									throw new System.Exception(exception);
								}
							}
						}

						while (true)
						{
							Byte[] readBuffer = new Byte[10000];
							// Reads chunks of up to 10000 bytes until Read returns 0; progress is
							// announced with the running total before each chunk is written.
							Int32 bytesRead = webStream.Read(readBuffer, 0, 10000);
							if (bytesRead == 0)
							{
								break;
							}
							totalBytesRead += bytesRead;
							SetUpdateProgress(update, totalBytesRead, fileSize);
							localFileStream.Write(readBuffer, 0, bytesRead);
						}
					}
					finally
					{
						if (localFileStream != null)
						{
							localFileStream.Dispose();
						}
					}
				}

				SetUpdateInfo(update, UpdateState.Downloaded);
			}
			catch(LocalDBUnauthorizedAccessException)
			{
			}
			catch (System.Exception exc)
			{
				// The message box is shown from this worker thread, then DownloadError is stored,
				// which lets a later check run again.
				MessageForm.Show(string.Format(Resources.S200516, exc.Message), Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
				try
				{
					SetUpdateInfo(update, UpdateState.DownloadError);
				}
				catch (LocalDBUnauthorizedAccessException)
				{
					return;
				}
			}
		}

		#endregion

		#region Update Installation

		public static void RunUpdate(UpdateInfo Update)
		{
			try
			{
				// A download from before a restart left no extension in memory; the downloaded
				// file carries it.
				if (_extension == null)
					_extension = Path.GetExtension(Directory.GetFiles(App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\", UPDATE_FILENAME_PREFIX + UPDATE_FILENAME_SEPARATOR + Update.Version.RawValue + ".*")[0]);
				String path = App.ApplicationDataPath + @"BelviFen\DraroVia\Updates\" + UPDATE_FILENAME_PREFIX + UPDATE_FILENAME_SEPARATOR + Update.Version.RawValue + _extension;
				ProcessStartInfo pInfo = new ProcessStartInfo();
                // An .msi is installed through msiexec /i with the path quoted, adding /quiet for
                // critical updates; any other file is run directly with the /s argument.
                if (_extension == ".msi")
                {
                    pInfo.FileName = "msiexec.exe";
                    pInfo.Arguments = string.Format("/i \"{0}\"", path);
                    if (Update.IsCritical)
                    {
                        pInfo.Arguments += " /quiet";
                    }
                }
                else
                {
					pInfo.FileName = path;
					pInfo.Arguments = "/s";
                }
				pInfo.UseShellExecute = true;
				// On Windows Vista and later (major version 6 and up) the runas verb asks for
				// elevation, which needs UseShellExecute set to true.
				if (Environment.OSVersion.Version.Major >= 6)
				{
					pInfo.Verb = "runas";
				}
				Process.Start(pInfo);

				// After a successful launch the state is stored as Cancelled directly through
				// LocalDB, so no StateChanged event is raised here.
				LocalDB.SetUpdateInfo(Update, UpdateState.Cancelled);
			}
			catch (Win32Exception)
			{
				// A Win32Exception, which Process.Start throws for instance when the elevation
				// prompt is declined, stores Cancelled; any other error, including no matching
				// update file when the extension is looked up, stores Error.
				SetUpdateInfo(Update, UpdateState.Cancelled);
			}
			catch (LocalDBUnauthorizedAccessException)
			{
			}
			catch (System.Exception)
			{
				SetUpdateInfo(Update, UpdateState.Error);
			}
		}

		#endregion

		#region DataBase Helpers

		/// <summary>
		/// Stores the state first and raises StateChanged only if storing succeeded; an
		/// unauthorized-access failure drops the change silently. The sender is null because the
		/// class is static.
		/// </summary>
		private static void SetUpdateInfo(UpdateInfo Update, UpdateState State)
		{
			try
			{
				LocalDB.SetUpdateInfo(Update, State);
			}
			catch(LocalDBUnauthorizedAccessException)
			{ 
				return; 
			}
			if (StateChanged != null)
			{
				StateChanged(null, new UpdateStateEventArgs(Update, State));
			}
		}

		private static void SetUpdateProgress(UpdateInfo Update, Int32 DownloadedBytes, Int32 FileSize)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(null, new UpdateStateEventArgs(Update, DownloadedBytes, FileSize));
			}
		}

		#endregion

		#region Events' Handlers

		private static void m_UpdateTimer_Elapsed(Object sender, ElapsedEventArgs e)
		{
			CheckForUpdates(false);
		}

		#endregion
	}
}
