using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Helpers
{
	/// <summary>
	/// Starts the product's programs as a user would: from the build's output folder, under mono.
	/// </summary>
	static class Run
	{
		public static string BinDir
		{
			get { return Path.GetDirectoryName(typeof(Run).Assembly.Location); }
		}

		/// <summary>Runs a command to its end and returns its exit code.</summary>
		public static int Process(string file, string args, int timeoutMs = 60000)
		{
			var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = BinDir };
			using (var p = System.Diagnostics.Process.Start(psi))
			{
				if (!p.WaitForExit(timeoutMs))
				{
					p.Kill();
					throw new TimeoutException(file + " " + args);
				}
				return p.ExitCode;
			}
		}

		/// <summary>Runs one of the built programs under mono.</summary>
		public static int Program(string exe, string args, int timeoutMs = 60000)
		{
			return Process("mono", "\"" + Path.Combine(BinDir, exe) + "\" " + args, timeoutMs);
		}
	}
}
