/*
 * These tests run drarovia_s.exe as a separate process and check its exit code. The XML argument
 * is URL-encoded and quoted. After a successful save, the toggles and device list are read back
 * through SystemPropertyClass for the same policy. An unknown random policy id must give exit code
 * 1. An empty argument must leave store.xml's text and write time unchanged.
 */
using System;
using System.IO;
using System.Web;
using FilteringCLI;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// drarovia_s.exe applies a policy's system constraints in its own process; they are read back here, in
	/// another process, as Fence reads them.
	/// </summary>
	public class SaveDataTests
	{
		[Fact]
		public void WritesTogglesAndDevicesThatAnotherProcessReadsBack()
		{
			Guid policy = TestEnvironment.Manager().PolicyDefault;
			// Access "2" is expected back as Denied and "1" as ReadOnly. ControlPanel uses
			// lowercase "true" yet must still read as blocked.
			string xml = "<Parameters><PolicyId>" + policy + "</PolicyId>"
				+ "<Devices><Device access=\"2\">USB</Device><Device access=\"1\">CD-ROM</Device></Devices>"
				+ "<TaskMng disable=\"True\"/><Regedit disable=\"False\"/><RunProgram disable=\"True\"/>"
				+ "<Search disable=\"False\"/><Network disable=\"True\"/><ControlPanel disable=\"true\"/></Parameters>";

			// Encoding and quoting keep the whole XML as one command-line argument.
			Assert.Equal(0, Run.Program("drarovia_s.exe", "\"" + HttpUtility.UrlEncode(xml) + "\""));

			var system = new SystemPropertyClass();
			Assert.True(system.GetBlockTaskManager(policy));
			Assert.False(system.GetBlockRegistryEditor(policy));
			Assert.True(system.GetBlockRunProgram(policy));
			Assert.False(system.GetBlockStartSearch(policy));
			Assert.True(system.GetBlockNetwork(policy));
			Assert.True(system.GetBlockControlPanel(policy));

			// The array is sized from the count first. The count is then passed by ref, so
			// GetDevices can report how many entries it filled.
			int count = system.GetCountDevices(policy);
			var devices = new LIST_DEVICES[count];
			system.GetDevices(policy, ref count, devices);
			Assert.Equal(2, count);
			Assert.Equal("USB", devices[0].m_name);
			Assert.Equal(DevicesAccess.Denied, devices[0].m_access);
			Assert.Equal("CD-ROM", devices[1].m_name);
			Assert.Equal(DevicesAccess.ReadOnly, devices[1].m_access);
		}

		[Fact]
		public void AFailedDeviceSaveEndsWithAFailureCode()
		{
			// The stand-in refuses an unknown policy, as the service refuses one deleted meanwhile.
			string xml = "<Parameters><PolicyId>" + Guid.NewGuid() + "</PolicyId>"
				+ "<Devices><Device access=\"2\">USB</Device></Devices></Parameters>";

			Assert.Equal(1, Run.Program("drarovia_s.exe", "\"" + HttpUtility.UrlEncode(xml) + "\""));
		}

		[Fact]
		public void WithoutAnArgumentItTouchesNothing()
		{
			string file = Path.Combine(TestEnvironment.Folder, "store.xml");
			// The returned manager is discarded; the call runs only for setup, before the baseline
			// is captured.
			TestEnvironment.Manager();
			DateTime before = File.GetLastWriteTimeUtc(file);
			string content = File.ReadAllText(file);

			Assert.Equal(0, Run.Program("drarovia_s.exe", ""));

			Assert.Equal(before, File.GetLastWriteTimeUtc(file));
			Assert.Equal(content, File.ReadAllText(file));
		}
	}
}
