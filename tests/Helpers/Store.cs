using System;
using System.IO;

namespace Tests.Helpers
{
	/// <summary>
	/// Gives each test class its own state of the filtering service's stand-in (FILTERINGCLI_STORE), which the
	/// programs started by the tests inherit.
	/// </summary>
	public class Store : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "fence-tests-" + Guid.NewGuid().ToString("N"));

		public Store()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("FILTERINGCLI_STORE", Folder);
		}

		/// <summary>A connection to the service as Fence's FilterClass makes it.</summary>
		public static FilteringCLI.ManagerClass Manager()
		{
			var manager = new FilteringCLI.ManagerClass();
			manager.Authorize("S-1-5-21-1-2-3-1000", "00000000-0000-0000-0000-000000000000");
			return manager;
		}

		public void Dispose()
		{
			try { Directory.Delete(Folder, true); } catch (IOException) { }
		}
	}
}
