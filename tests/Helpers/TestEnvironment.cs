using System;
using System.IO;

namespace Tests.Helpers
{
	/// <summary>
	/// One folder for the whole test run: the filtering service's stand-in keeps its state there
	/// (FILTERINGCLI_STORE) and Mono its registry (MONO_REGISTRY_PATH), so the run touches nothing of the
	/// machine's. Programs started by the tests inherit both.
	/// </summary>
	public static class TestEnvironment
	{
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "fence-tests-" + Guid.NewGuid().ToString("N"));

		/// <summary>The repository's root: the output folder bin/ lies in it.</summary>
		public static readonly string Root = Path.GetDirectoryName(Run.BinDir);

		static TestEnvironment()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("FILTERINGCLI_STORE", Folder);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
		}

		public static void Init()
		{
		}

		/// <summary>A connection to the service as Fence's FilterClass makes it.</summary>
		public static FilteringCLI.ManagerClass Manager()
		{
			Init();
			var manager = new FilteringCLI.ManagerClass();
			manager.Authorize(Fence.Engine.UserIdentity.User.Value, "00000000-0000-0000-0000-000000000000");
			return manager;
		}
	}
}
