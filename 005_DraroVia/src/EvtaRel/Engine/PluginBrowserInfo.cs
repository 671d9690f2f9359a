/*
 * Publishes a shared integer to other local processes over a named pipe. Any thread can set
 * PluginStart, while Start runs a background loop that waits for one client at a time, writes the
 * current value as a text line, logs it and then rebuilds the pipe for the next client. Failures
 * are logged and the loop carries on.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;

namespace EvtaRel.Engine
{
    class PluginBrowserInfo
    {
        /// <summary>
        /// Guards m_pluginStart so the pipe task and setters on other threads read and write it
        /// atomically.
        /// </summary>
        private static object m_objLock = new object();
        private static int m_pluginStart = 0;

        public static int PluginStart
        {
            get
            {
                lock (m_objLock) { return m_pluginStart; }
            }

            set
            {
                lock (m_objLock) { m_pluginStart = value; }
            }
        }

        /// <summary>
        /// Returns at once; the loop runs on a thread-pool task for the life of the process.
        /// </summary>
        public static void Start()
        {
            Task.Run(() =>
            {
                PipeSecurity pSecurity = new PipeSecurity();
                // Clients only read and write; full control, needed to recreate the pipe, stays with
                // the server's own account.
                pSecurity.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), PipeAccessRights.ReadWrite, AccessControlType.Allow));
                pSecurity.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
                while (true)
                {
                    try
                    {
                        // Allows one instance with 1-byte buffers; it is disposed after each
                        // client, so clients are served one after another.
                        using (NamedPipeServerStream pipeServer = new NamedPipeServerStream("DRAROVIA_PLUGIN_INFO", PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous, 1, 1, pSecurity))
                        {
                            // Blocks this pool thread until a client connects.
                            pipeServer.WaitForConnection();
                            using (var writer = new StreamWriter(pipeServer))
                            {
                                writer.WriteLine(string.Format("{0}", PluginStart));
                                writer.Flush();
                            }
                        }
                        // PluginStart is read again here, so the logged value can differ from the
                        // sent one if a setter ran in between.
                        PeltaNor.PeltaNor.EventLogCYTEREL.WriteEntry(string.Format("[PluginBrowserInfo] Result: {0}",
                            PluginStart));
                    }
                    catch(Exception ex)
                    {
                        // Any failure is logged and the loop immediately tries again.
                        PeltaNor.PeltaNor.EventLogCYTEREL.WriteEntry(string.Format("[PluginBrowserInfo] ERROR: {0}",ex.ToString()),System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            });
        }

    }
}
