// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack): the restart and recovery
// members that App.cs calls. App.cs itself declares RecoveryData, RecoverySettings and RestartSettings.
// Written from App.cs; the restart calls go to kernel32 (Windows Vista and later only).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    /// <summary>
    /// Saves what the application needs after a crash.
    /// </summary>
    public delegate int RecoveryCallback(object state);

    /// <summary>
    /// The cases in which Windows should not restart the application (flags of RegisterApplicationRestart).
    /// </summary>
    [Flags]
    public enum RestartRestrictions
    {
        None = 0,
        NoCrash = 1,
        NoHang = 2,
        NoPatch = 4,
        NoReboot = 8
    }

    public class RestartAndRecoveryException : Exception
    {
        public RestartAndRecoveryException(Exception innerException)
            : base("Application restart and recovery failed.", innerException)
        {
        }
    }

    public static class ApplicationRestartRecoveryManager
    {
        [DllImport("kernel32.dll", EntryPoint = "RegisterApplicationRestart", CharSet = CharSet.Unicode)]
        private static extern int NativeRegisterApplicationRestart(string commandLine, int flags);

        [DllImport("kernel32.dll", EntryPoint = "UnregisterApplicationRestart")]
        private static extern int NativeUnregisterApplicationRestart();

        /// <summary>
        /// Asks Windows to restart the application with the given command line after a crash,
        /// hang or update, except in the cases the restrictions name.
        /// </summary>
        public static void RegisterForApplicationRestart(RestartSettings settings)
        {
            ThrowOnFailure(NativeRegisterApplicationRestart(settings.Command, (int)settings.Restrictions));
        }

        public static void UnregisterApplicationRestart()
        {
            ThrowOnFailure(NativeUnregisterApplicationRestart());
        }

        private static void ThrowOnFailure(int hresult)
        {
            if (hresult < 0)
            {
                throw new RestartAndRecoveryException(Marshal.GetExceptionForHR(hresult));
            }
        }
    }
}

namespace MS.WindowsAPICodePack.Internal
{
    public static class CoreHelpers
    {
        /// <summary>
        /// True on Windows NT 6.0 (Vista) or later, false on older Windows and on other systems.
        /// </summary>
        public static bool RunningOnVista
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
            }
        }
    }
}
