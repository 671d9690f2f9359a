using System.IO;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// npptest.exe checks that the host it names answers on ports 443 and 80. The host name is pointed at
	/// this machine inside a network and mount namespace of its own (a bind-mounted hosts file), so no run
	/// reaches outside the machine.
	/// </summary>
	public class NpptestTests
	{
		static int RunInNamespace(bool listen)
		{
			string hosts = Path.GetTempFileName();
			File.WriteAllText(hosts, "127.0.0.1 localhost\n127.0.0.1 microsoft.com\n");
			string listeners = listen
				? "python3 -c 'import socket,time\nfor p in (80,443):\n s=socket.socket(); s.setsockopt(socket.SOL_SOCKET,socket.SO_REUSEADDR,1); s.bind((\"127.0.0.1\",p)); s.listen(5); globals()[\"s%d\"%p]=s\ntime.sleep(60)' & l=$!; sleep 1; "
				: "";
			string script = "ip link set lo up; mount --bind " + hosts + " /etc/hosts; " + listeners
				+ "mono \"" + Path.Combine(Run.BinDir, "npptest.exe") + "\"; rc=$?; kill $l 2>/dev/null; exit $rc";
			try
			{
				return Run.Process("unshare", "--net --mount sh -c '" + script.Replace("'", "'\\''") + "'");
			}
			finally
			{
				File.Delete(hosts);
			}
		}

		[Fact]
		public void ExitsZeroWhenTheHostAnswersOnBothPorts()
		{
			Assert.Equal(0, RunInNamespace(true));
		}

		[Fact]
		public void ExitsMinusOneWhenNothingListens()
		{
			// -1 reaches the parent as 255 on Unix.
			Assert.Equal(255, RunInNamespace(false));
		}
	}
}
