using System;
using System.Security.AccessControl;
using System.Threading;
using MS.WindowsAPICodePack.Internal;

namespace DraroVia
{
    class MainWatchEvents
    {
        /// <summary>
        /// Arms a one-shot timer that turns filtering back on after it has been switched off for a
        /// limited time. Only one timer is live at a time; each Start or StartSec disposes the
        /// previous one first.
        /// </summary>
        private class TimerStatus
        {
            private Timer m_thTimerStatusFilter;

            public TimerStatus()
            {
                bool bActive;
                double dPeriod;

                // When filtering is already on at startup, no timer is armed. A negative period
                // re-enables filtering after 5 seconds, a positive one after that many minutes,
                // and zero leaves it off with no timer.
                SettingsProxy.GetStatusFilter(out bActive, out dPeriod);
                if (!bActive)
                {
                    if (dPeriod < 0.0)
                    {
                        StartSec(5);
                    }
                    else if (dPeriod > 0.0)
                    {
                        Start(dPeriod);
                    }
                }
            }

            public void Start(double minPeriod)
            {
                Reset();

                if (minPeriod > 0)
                {
                    // The minutes are rounded to the nearest whole minute before being turned into
                    // milliseconds, so 1.4 gives 60000 ms and 1.6 gives 120000 ms. A period under
                    // 0.5 rounds to 0, which makes the callback fire at once.
                    m_thTimerStatusFilter = new Timer(
                                                        new TimerCallback(WatchTimerStartFilter),
                                                        null,
                                                        ((int)(minPeriod + 0.5)) * 60 * 1000,
                                                        Timeout.Infinite
                                                    );
                }
            }

            public void StartSec(int secPeriod)
            {
                Reset();
                if (secPeriod > 0)
                {
                    m_thTimerStatusFilter = new Timer(
                                                        new TimerCallback(WatchTimerStartFilter),
                                                        null,
                                                        secPeriod * 1000,
                                                        Timeout.Infinite
                                                    );
                }
            }

            /// <summary>
            /// Sets the filter status to on with a zero period. Raising the status event then makes
            /// the watch loop start the proxy.
            /// </summary>
            private void WatchTimerStartFilter(object state)
            {
                SettingsProxy.ChangeStatusFilter(true, 0.0);
            }

            public void Reset()
            {
                if (m_thTimerStatusFilter != null)
                {
                    // The timer is stopped before it is disposed so that no further callback can
                    // be queued. Clearing the field lets Reset be called again with no effect.
                    m_thTimerStatusFilter.Change(Timeout.Infinite, Timeout.Infinite);
                    m_thTimerStatusFilter.Dispose();
                    m_thTimerStatusFilter = null;
                }
            }
        }

        static public readonly string EVENT_FILTER_CHANGE_STATUS = @"Global\C1028BEE-5DDA-409c-A8C0-E6E2B97F27E8";
        static public readonly string EVENT_CHANGE_POLITIC       = @"Global\C5212D84-C4EA-41ad-B63F-58485108BFD1";
        static public readonly string EVENT_FILTER_ADD_URL       = @"Global\49262C4B-4AFC-448b-BE69-8F219B5EF527";

        static public readonly string EVENT_STOP_SERVICE            = @"Global\61474077-7277-4CA4-A3C9-5EF799E9D5BB";
        static public readonly string EVENT_STOP_SERVICE_RETURN     = @"Global\03C66D7E-120F-483E-9506-03C2469F53D9";
        static public readonly string EVENT_RELOAD_BLOCK_PROCESSES  = @"Global\011036B8-7A34-4435-AAD9-9D9D02278108";
        static public readonly string EVENT_CONNECTIVITY_DISCONNECTED = @"Global\2A101B3B-EC0A-4827-96E7-5881DD3C7915";

        static public readonly string EVENT_CONNECTIVITY_INTERNET   = @"Global\08B4AB05-289B-4121-87B6-0112319282B0";

        public static bool ExistSendActiveThreadMethod = true;
        public static bool ExistKillProcessThreadMethod = true;
        public static bool ExistRecieveTermsFromOSFMethod = true;
        public static bool ExistSendStatisticsToOSFMethod = true;

        /// <summary>
        /// Runs on a dedicated thread and does not return. Any exception rebuilds the timer and the
        /// event handles and waits again, after a 5 second pause that keeps a persistent fault from
        /// spinning the loop.
        /// </summary>
        public static void WatchEventsService(object data)
        {
            EvtaRel.PeltaNor service = data as EvtaRel.PeltaNor;

            // Terms, extensions and ports are loaded once before waiting, so filtering has lists
            // before the first policy change is signalled.
            JournalProxy.LoadTerms();
            JournalProxy.LoadExtentions();
            JournalProxy.LoadPorts();

            while (true)
            {
                TimerStatus statFilter = null;
                WaitHandle[] events = new WaitHandle[3];
                try
                {
                    // A new TimerStatus is created on each restart of the outer loop; it arms its
                    // timer again from the stored filter status.
                    statFilter = new TimerStatus();
                    bool createdNew;

                    // These are named, manual-reset events in the Global namespace, so other
                    // processes and sessions can open and set them. Each case must reset its own
                    // event, or WaitAny would return it again at once.
                    events[0] = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_FILTER_CHANGE_STATUS, out createdNew, EvtaRel.EventSecurity.Get());
                    events[1] = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_CHANGE_POLITIC, out createdNew, EvtaRel.EventSecurity.Get());
                    events[2] = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_FILTER_ADD_URL, out createdNew, EvtaRel.EventSecurity.Get());

                    while (true)
                    {
                        // WaitAny returns the lowest index when several events are signalled, so a
                        // status change is handled before a policy reload or a URL update.
                        switch (WaitHandle.WaitAny(events))
                        {
                            case 0: // EVENT_FILTER_CHANGE_STATUS
                                ((EventWaitHandle)events[0]).Reset();
                                bool status = false;
                                double minPeriod = 0;
                                SettingsProxy.GetStatusFilter(out status, out minPeriod);
                                if (status)
                                {
                                    statFilter.Reset();
                                    if (!service.ProxyServer.IsRunning)
                                    {
                                        service.ProxyServer.Start();
                                        service.CheckCorrectProxyServer();
                                    }
                                }
                                else
                                {
                                    // Filtering is being turned off. The timer is armed with the
                                    // requested minutes so filtering comes back on by itself; a
                                    // period of zero or less leaves it off.
                                    statFilter.Start(minPeriod);
                                    if (service.ProxyServer.IsRunning)
                                    {
                                        service.ProxyServer.Stop();
                                        service.CheckCorrectProxyServer();
                                    }
                                }
                                break;

                            case 1: // EVENT_CHANGE_POLITIC
                                ((EventWaitHandle)events[1]).Reset();
                                JournalProxy.LoadTerms();
                                JournalProxy.LoadExtentions();
                                JournalProxy.LoadPorts();
                                break;

                            case 2: // EVENT_FILTER_ADD_URL
                                ((EventWaitHandle)events[2]).Reset();
                                // Reset trigger delete url on timer
                                if (m_timerRemoveEarlyTimeUrl!=null)
                                {
                                    // Any pending removal timer is cancelled, so only the latest
                                    // expiry time stored in settings is scheduled.
                                    m_timerRemoveEarlyTimeUrl.Change(Timeout.Infinite, Timeout.Infinite);
                                    m_timerRemoveEarlyTimeUrl.Dispose();
                                    m_timerRemoveEarlyTimeUrl = null;
                                }

                                TimeSpan timeOut = SettingsProxy.GetEarlyTimeUrl() - DateTime.Now;
                                // If the earliest expiry time is already past, no timer is made.
                                if (timeOut.Ticks > 0)
                                {
                                    EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry("[WatchEventsService] Create timer for remove url.", System.Diagnostics.EventLogEntryType.Information);
                                    // The delay is passed as a long in milliseconds. Timer accepts
                                    // at most about 49.7 days (0xFFFFFFFE ms), so a longer span is
                                    // cut to that, and the state marks the timer as cut.
                                    bool cut = timeOut.TotalMilliseconds > 0xFFFFFFFE;
                                    m_timerRemoveEarlyTimeUrl = new Timer(new TimerCallback(RemoveEarlyTimeUrlThreadMethod), cut ? (object)true : null, (long)Math.Min(timeOut.TotalMilliseconds, 0xFFFFFFFE), Timeout.Infinite);
                                }

                                break;

                            default:
                                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[WatchEventsService] unknown event"), System.Diagnostics.EventLogEntryType.Warning);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[WatchEventsService] ERROR processing events: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                    // The failed pass's timer and event handles are released before the next pass
                    // makes new ones.
                    if (statFilter != null)
                        statFilter.Reset();
                    foreach (WaitHandle handle in events)
                        if (handle != null)
                            handle.Close();
                    Thread.Sleep(5000);
                }
            }
        }

        public static void SendActiveThreadMethod(object state)
        {
            try
            {
                // Each periodic job uses a named mutex so that two runs of the same job cannot
                // overlap. WaitOne(0) takes the mutex; if another run holds it, this call returns
                // without doing the work, else the mutex is released once the work is done.
                using (var mutex = new Mutex(false, "SendActiveThreadMethod_Mutex"))
                {
                    // If ThreadPool Work Item will Call SendActiveThreadMethod(Mutex was Stop()) then skip this call.
                    if (!mutex.WaitOne(0)) return;

                    var currentUser = EvtaRel.PeltaNor.CurrentProcessAndUser.User;

                    if (!RalnoVex.LoadDataFromOSF.SendEventClientActived(currentUser.SIDText))
                    {
                        EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[SendActiveThreadMethod] Warring! Activate not send for user: {0}", currentUser.SIDText), System.Diagnostics.EventLogEntryType.Warning);
                    }
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[SendActiveThreadMethod] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void RecieveTermsFromOSF(object state)
        {
            try
            {
                using (var mutex = new Mutex(false, "RecieveTermsFromOSF_Mutex"))
                {
                    // If ThreadPool Work Item will Call RecieveTermsFromOSF(Mutex was Stop()) then skip this call.
                    if (!mutex.WaitOne(0)) return;

                    var currentUser = EvtaRel.PeltaNor.CurrentProcessAndUser.User;

                    if (!RalnoVex.LoadDataFromOSF.GetTermsFromOSF(currentUser.SIDText))
                    {
                        EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[RecieveTermsFromOSF] WARNING Terms not received for the user: {0}", currentUser.SIDText), System.Diagnostics.EventLogEntryType.Warning);
                    }
                    else
                    {
                        // The last successful terms update is stored as a FILETIME QWORD. It is
                        // written only when the server accepts the request.
                        Microsoft.Win32.Registry.SetValue(EvtaRel.PeltaNor.HKeyDraroVia, "Last time update", DateTime.Now.ToFileTime(), Microsoft.Win32.RegistryValueKind.QWord);
                    }
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[RecieveTermsFromOSF] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void SendStatisticsToOSF(object state)
        {
            try
            {
                using (var mutex = new Mutex(false, "SendStatisticsToOSF_Mutex"))
                {
                    // If ThreadPool Work Item will Call SendStatisticsToOSF(Mutex was Stop()) then skip this call.
                    if (!mutex.WaitOne(0)) return;

                    var currentUser = EvtaRel.PeltaNor.CurrentProcessAndUser.User;

                    // Domains with TLS errors are sent only on Windows 7. They are marked as sent
                    // only when the send succeeds.
                    if (CoreHelpers.RunningOnWin7)
                    {
                        // TLS countDomain
                        int countTLSDomain = 0;
                        if (RalnoVex.TLSErrorDomain.SendErrorDomains(currentUser.SIDText, out countTLSDomain))
                        {
                            RalnoVex.TLSErrorDomain.UpdateErrorDomains(currentUser.SIDText, countTLSDomain);
                        }

                        if (countTLSDomain > 0)
                        {
                            EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("Send to server [TLSErrorDomains]"), System.Diagnostics.EventLogEntryType.Information);
                        }
                    }

                    // Statistics countJournal
                    int countJournal = RalnoVex.LoadDataFromOSF.SendStatisticsToOSF(currentUser.SIDText);
                    // A return of -1 means the send failed, so the last-statistics time is left
                    // unchanged. Zero is a success with nothing to send, and the time is still
                    // updated.
                    if (countJournal == -1)
                    {
                        EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[SendStatisticsToOSF] WARNING Statistics not send for the user: {0}", currentUser.SIDText), System.Diagnostics.EventLogEntryType.Warning);
                    }
                    else
                    {
                        if (countJournal > 0)
                        {
                            EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[SendStatisticsToOSF] Statistics count {0} send to server for the user: {1}", countJournal, currentUser.SIDText), System.Diagnostics.EventLogEntryType.Information);
                        }

                        Microsoft.Win32.Registry.SetValue(EvtaRel.PeltaNor.HKeyDraroVia, "LastTimeStat", DateTime.Now.ToFileTime(), Microsoft.Win32.RegistryValueKind.QWord);
                    }
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[SendStatisticsToOSF] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void GetErrorIPFromOSF(object state)
        {
            try
            {
                using (var mutex = new Mutex(false, "GetErrorIPFromOSF_Mutex"))
                {
                    // If ThreadPool Work Item will Call GetErrorIPFromOSF(Mutex was Stop()) then skip this call.
                    if (!mutex.WaitOne(0)) return;

                    var currentUser = EvtaRel.PeltaNor.CurrentProcessAndUser.User;
                    var dataIPs = RalnoVex.TLSErrorDomain.GetErrorIPFromOSF(currentUser.SIDText);
                    if (dataIPs != null)
                    {
                        // The shared list is cleared and rebuilt, keyed by array index, only when
                        // the server returns data. A null result leaves the previous entries in
                        // place.
                        EvtaRel.PeltaNor.ErrorIpAddress.Clear();
                        for (int i = 0; i < dataIPs.Length; ++i)
                        {
                            EvtaRel.PeltaNor.ErrorIpAddress.TryAdd(i, new EvtaRel.PeltaNor.DataErrorIpDomain
                            {
                                ip = new System.Net.IPAddress(dataIPs[i].ipaddress),
                                domain = dataIPs[i].domain
                            });
                        }
                    }

                    EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[GetErrorIPFromOSF] Get IP from server. CountIP: {0}", dataIPs == null ? 0 : dataIPs.Length), System.Diagnostics.EventLogEntryType.Information);
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[GetErrorIPFromOSF] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Same as GetErrorIPFromOSF, but it reads the local copy and takes no mutex.
        /// </summary>
        public static void GetErrorIP()
        {
            try
            {
                var currentUser = EvtaRel.PeltaNor.CurrentProcessAndUser.User;
                var dataIPs = RalnoVex.TLSErrorDomain.GetErrorIP(currentUser.SIDText);
                if (dataIPs != null)
                {
                    EvtaRel.PeltaNor.ErrorIpAddress.Clear();
                    for (int i = 0; i < dataIPs.Length; ++i)
                    {
                        EvtaRel.PeltaNor.ErrorIpAddress.TryAdd(i, new EvtaRel.PeltaNor.DataErrorIpDomain
                        {
                            ip = new System.Net.IPAddress(dataIPs[i].ipaddress),
                            domain = dataIPs[i].domain
                        });
                    }
                }

                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[GetErrorIP] Load local IP. CountIP: {0}", dataIPs == null ? 0 : dataIPs.Length), System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[GetErrorIP] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void KillProcessThread(object state)
        {
            using (var mutex = new Mutex(false, "KillProcessThread_Mutex"))
            {
                if (!mutex.WaitOne(0))
                {
                    return;
                }

                // Tries the mutex before checking state, so the mutex must be released on every
                // path that follows.
                if (state == null)
                {
                    EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[KillProcessThread] ProcessController is null"), System.Diagnostics.EventLogEntryType.Warning);
                    mutex.ReleaseMutex();
                    return;
                }

                try
                {
                    RalnoVex.ProcessControllerSafe pc = state as RalnoVex.ProcessControllerSafe;

                    // The process list is re-read only when KillProcessEvent is set. The event is
                    // cleared before Init, so a signal that arrives during Init stays for the next run.
                    if (EvtaRel.PeltaNor.KillProcessEvent.WaitOne(0))
                    {
                        EvtaRel.PeltaNor.KillProcessEvent.Reset();
                        pc.Init();
                    }

                    pc.KillUnwantable();
                }
                catch (Exception ex)
                {
                    EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[KillProcessThread] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                    // Pauses after an error while still holding the mutex, so overlapping runs
                    // skip during the pause.
                    Thread.Sleep(5000);
                }

                mutex.ReleaseMutex();
            }
        }

        public static void CheckLicense(object state)
        {
            try
            {
                using (var mutex = new Mutex(true, "CheckLicense_Mutex"))
                {
                    // If ThreadPool Work Item will Call CheckLicense(Mutex was Stop()) then skip this call.
                    if (!mutex.WaitOne(0)) return;

                    EvtaRel.Engine.License.UpdateUI();
                }
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[CheckLicense] ERROR: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Shared between the watch loop, which replaces it, and its own callback. Only the watch
        /// thread reassigns it.
        /// </summary>
        static Timer m_timerRemoveEarlyTimeUrl = null;

        public static void RemoveEarlyTimeUrlThreadMethod(object state)
        {
            try
            {
                // A timer cut to the Timer limit fires before the expiry; the watch loop arms a
                // new one for the rest of the span.
                if (state != null)
                {
                    CreateAndSetEvent(EVENT_FILTER_ADD_URL);
                    return;
                }
                SettingsProxy.RemoveEarlyTimeUrl();

                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry("[RemoveEarlyTimeUrl]", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                EvtaRel.PeltaNor.EventLogCYTEREL.WriteEntry(String.Format("[RemoveEarlyTimeUrlThreadMethod] ERROR to write DB: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Sets an event that another process created. If that process has not created it yet, the
        /// open fails and the signal is dropped without any error.
        /// </summary>
        static public void CreateAndSetEvent(string eventName)
        {
            try
            {
                // Only Modify and Synchronize rights are asked for, which is enough to call Set on
                // an event whose ACL is restricted.
                using (var sync = EventWaitHandle.OpenExisting(eventName, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize))
                {
                    sync.Set();
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Can because Owner don't start
            }
        }

    }
}
