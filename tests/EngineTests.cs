using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules and error paths that Fence's jobs rest on: LocalDB's file, the update state, and
	/// the policy synchroniser against the gate server's stand-in.
	/// </summary>
	[Collection("Fence")]
	public class EngineTests
	{
		readonly FenceFixture _fence;

		public EngineTests(FenceFixture fence)
		{
			_fence = fence;
		}

		#region LocalDB

		[Fact]
		public void LocalDBKeepsAPropertyInAnEncryptedFileAcrossSaveAndInit()
		{
			string before = LocalDB.NameInstallation;
			string value = "Установка " + Guid.NewGuid();
			try
			{
				LocalDB.NameInstallation = value;
				LocalDB.Save();

				byte[] file = File.ReadAllBytes(LocalDB.PathDB);
				Assert.DoesNotContain("NameInstallation", Encoding.UTF8.GetString(file));
				Assert.ThrowsAny<XmlException>(() => new XmlDocument().Load(new MemoryStream(file)));

				LocalDB.Init();
				Assert.Equal(value, LocalDB.NameInstallation);
				// A seed row the installer wrote.
				Assert.Equal(_fence.GateAddress, LocalDB.ServerHost);
			}
			finally
			{
				LocalDB.NameInstallation = before;
				LocalDB.Save();
			}
		}

		[Theory]
		[InlineData(UpdateState.Downloading, false, UpdateState.Cancelled)]
		[InlineData(UpdateState.NotFound, true, UpdateState.Cancelled)]
		[InlineData(UpdateState.NotFound, false, UpdateState.NotFound)]
		public void InitCancelsAnUnfinishedDownloadAndAMissingCriticalUpdate(UpdateState state, bool critical, UpdateState expected)
		{
			UpdateInfo before = LocalDB.CurrentUpdate;
			UpdateState beforeState = LocalDB.UpdateState;
			try
			{
				LocalDB.SetUpdateInfo(new UpdateInfo((ClientVersion)5, critical, "http://127.0.0.1/update"), state);

				LocalDB.Init();

				Assert.Equal(expected, LocalDB.UpdateState);
				Assert.Equal(expected == state ? "http://127.0.0.1/update" : "", LocalDB.CurrentUpdate.DownloadLink);
			}
			finally
			{
				LocalDB.SetUpdateInfo(before, beforeState);
			}
		}

		#endregion

		#region PolicySynchronizer

		[Fact]
		public void TheRequestTellsNewChangedDeletedAndUnchangedPoliciesApart()
		{
			FilterClass filter = AppData.GetFilter();
			Policy changed = new Policy(Guid.NewGuid(), "Изменённый", false);
			Policy deleted = new Policy(Guid.NewGuid(), "Удалённый", false);
			Policy added = new Policy(Guid.NewGuid(), "Новый", false);
			using (RecordingGate gate = new RecordingGate(_fence.GateAddress))
			using (new OtherInstall(gate.Address))
			{
				try
				{
					AppData.AddPolicy(changed);
					AppData.AddPolicy(deleted);
					PolicySynchronizer.Synchronize();
					Guid unchanged = AppData.DefaultPolicy.Id;

					filter.SetBlockPageText(changed.Id, "Изменено");
					AppData.RemovePolicy(deleted);
					AppData.AddPolicy(added);
					PolicySynchronizer.Synchronize();

					XmlElement profiles = (XmlElement)gate.LastRequest.SelectSingleNode("/request/profiles");
					Assert.Equal("", profiles.GetAttribute("currentChanged"));
					// New and Changed carry only the settings, Deleted only the id, an unchanged one
					// its id and the hash of its settings; the default policy is marked current.
					XmlElement element = Profile(profiles, "settings", Settings(added.Id));
					Assert.Equal("1", element.GetAttribute("action"));
					Assert.False(element.HasAttribute("clientId"));
					element = Profile(profiles, "settings", Settings(changed.Id));
					Assert.Equal("2", element.GetAttribute("action"));
					element = Profile(profiles, "clientId", deleted.Id.ToString());
					Assert.Equal("3", element.GetAttribute("action"));
					Assert.False(element.HasAttribute("settings"));
					element = Profile(profiles, "clientId", unchanged.ToString());
					Assert.Equal("0", element.GetAttribute("action"));
					Assert.Equal(Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Settings(unchanged)))), element.GetAttribute("hash"));
					Assert.Equal("1", element.GetAttribute("current"));
				}
				finally
				{
					// The server forgets the test's policies.
					foreach (Policy policy in new[] { changed, deleted, added })
						if (AppData.Policies.Contains(policy))
							AppData.RemovePolicy(AppData.Policies[AppData.Policies.IndexOf(policy)]);
					PolicySynchronizer.Synchronize();
				}
			}
		}

		[Fact]
		public void APolicyKeptByTheServerComesBackAsTheDefaultAfterItWasRemovedHere()
		{
			Policy main = AppData.DefaultPolicy;
			Policy kept = new Policy(Guid.NewGuid(), "С сервера", false);
			PolicySynchronizer.Synchronize();
			try
			{
				// A second LocalDB of the same filter (a reinstalled client) saves a policy as its
				// default and then loses it.
				using (new OtherInstall(_fence.GateAddress))
				{
					AppData.AddPolicy(kept);
					AppData.DefaultPolicy = kept;
					PolicySynchronizer.Synchronize();
					AppData.DefaultPolicy = main;
					AppData.RemovePolicy(kept);
				}
				Assert.DoesNotContain(AppData.Policies, p => p.Id == kept.Id);

				PolicySynchronizer.Synchronize();

				Assert.Equal("С сервера", AppData.Policies[AppData.Policies.IndexOf(kept)].OriginalName);
				Assert.Equal(kept.Id, AppData.DefaultPolicy.Id);
				Assert.Equal(kept.Id, LocalDB.SynchronizedDefaultPolicy);
				Assert.True(LocalDB.GetSynchronizedPolicies().ContainsKey(kept.Id));
			}
			finally
			{
				// Back as it was, the server too.
				AppData.DefaultPolicy = AppData.Policies[AppData.Policies.IndexOf(main)];
				if (AppData.Policies.Contains(kept))
					AppData.RemovePolicy(AppData.Policies[AppData.Policies.IndexOf(kept)]);
				PolicySynchronizer.Synchronize();
			}
		}

		/// <summary>
		/// The gate server's stand-in never answers with a deleted policy, so this branch of applying
		/// a reply is reached through the synchroniser's private method.
		/// </summary>
		[Fact]
		public void APolicyTheReplyDeletesIsRemovedAndNoLongerSynchronized()
		{
			Policy gone = new Policy(Guid.NewGuid(), "Удалён сервером", false);
			AppData.AddPolicy(gone);
			MethodInfo apply = typeof(PolicySynchronizer).GetMethod("SetSynchPolicies", BindingFlags.NonPublic | BindingFlags.Static);

			apply.Invoke(null, new object[] { new[] { SynchPolicy.CreateDeletedPolicy(gone.Id) }, null });

			Assert.DoesNotContain(AppData.GetFilter().GetPolicies(), p => p.Id == gone.Id);
			Assert.DoesNotContain(AppData.Policies, p => p.Id == gone.Id);
			Assert.False(LocalDB.GetSynchronizedPolicies().ContainsKey(gone.Id));
		}

		[Fact]
		public void WithoutTheServerSynchronizeThrowsTheExceptionRegisterCatches()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int closed = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			using (new OtherInstall("http://127.0.0.1:" + closed + "/"))
			{
				Assert.Throws<PolicySynchronizerWebRequestException>(() => PolicySynchronizer.Synchronize());
				Assert.Equal("", LocalDB.TimeLastSync);
			}
		}

		/// <summary>
		/// The profile element whose attribute has the value; for settings, the value is the
		/// policy's exported text, which the attribute carries gzipped and in base64.
		/// </summary>
		static XmlElement Profile(XmlElement profiles, string attribute, string value)
		{
			foreach (XmlElement profile in profiles.SelectNodes("profile"))
			{
				string text = profile.GetAttribute(attribute);
				if (attribute == "settings" && text.Length > 0)
				{
					using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(text)), CompressionMode.Decompress))
					using (var reader = new StreamReader(gzip, Encoding.UTF8))
						text = reader.ReadToEnd();
				}
				if (text == value)
					return profile;
			}
			throw new Xunit.Sdk.XunitException("No profile with this " + attribute);
		}

		/// <summary>A policy's settings as the filter exports them, without surrounding white space.</summary>
		static string Settings(Guid policy)
		{
			return AppData.GetFilter().ExportPolicySettings(policy).Trim(' ', '\n', '\r', '\t');
		}

		#endregion

		#region Accounts and rights

		[Theory]
		[InlineData("S-1-5-21-1004336348-1177238915-682003330-1001")]
		[InlineData("S-1-5-18")]
		[InlineData("S-1-5-32-544")]
		public void ABinarySidReadsAsItsStringForm(string sid)
		{
			var identifier = new SecurityIdentifier(sid);
			byte[] binary = new byte[identifier.BinaryLength];
			identifier.GetBinaryForm(binary, 0);

			Assert.Equal(sid, PrincipalBase.GetSIDAsString(binary));
		}

		[Fact]
		public void AnAuthorityAbove32BitsReadsInHex()
		{
			byte[] binary = { 1, 1, 1, 2, 3, 4, 0xab, 6, 7, 0, 0, 0 };

			Assert.Equal("S-1-0x01020304ab06-7", PrincipalBase.GetSIDAsString(binary));
		}

		/// <summary>
		/// Processes of other sessions open the program's named events and mutexes: authenticated users
		/// may wait on and signal them, not change their rights.
		/// </summary>
		[Fact]
		public void AuthenticatedUsersMayUseTheNamedEventsAndMutexesButNotChangeTheirRights()
		{
			var users = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
			EventWaitHandleAccessRule eventRule = Fence.Engine.Tools.EventSecurity.Get().GetAccessRules(true, false, typeof(SecurityIdentifier))
				.Cast<EventWaitHandleAccessRule>().Single(r => r.IdentityReference.Equals(users));
			MutexAccessRule mutexRule = Fence.Engine.Tools.MutexSecurity.Get().GetAccessRules(true, false, typeof(SecurityIdentifier))
				.Cast<MutexAccessRule>().Single(r => r.IdentityReference.Equals(users));

			Assert.Equal(EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, eventRule.EventWaitHandleRights);
			Assert.Equal(MutexRights.Synchronize | MutexRights.Modify, mutexRule.MutexRights);
		}

		#endregion

		#region Helpers

		/// <summary>
		/// LocalDB as the installer leaves it in a folder of its own, with another server address; on
		/// dispose the registry names the first data file again and LocalDB reads it.
		/// </summary>
		sealed class OtherInstall : IDisposable
		{
			const string Key = @"HKEY_LOCAL_MACHINE\SOFTWARE\IXSAVAN\DraroviaPro2";
			readonly object _db = Registry.GetValue(Key, "DB", null);

			public OtherInstall(string serverHost)
			{
				LocalDB.Save();
				string folder = Path.Combine(TestEnvironment.Folder, "install-" + Guid.NewGuid().ToString("N"));
				Assert.Equal(0, Run.Process("bash", String.Format("\"{0}\" \"{1}\" {2}",
					Path.Combine(TestEnvironment.Root, "install.sh"), folder, serverHost)));
				// The installer's registry write, seen by this process's registry too.
				Registry.SetValue(Key, "DB", Path.Combine(folder, "DraroVia.dat"));
				LocalDB.Init();
			}

			public void Dispose()
			{
				Registry.SetValue(Key, "DB", _db);
				LocalDB.Init();
			}
		}

		/// <summary>
		/// Passes requests on to the gate server's stand-in and keeps the last Synchronize request.
		/// </summary>
		sealed class RecordingGate : IDisposable
		{
			readonly HttpListener _listener = new HttpListener();
			readonly string _gate;
			public readonly string Address;
			public XmlDocument LastRequest;

			public RecordingGate(string gate)
			{
				_gate = gate;
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
				_listener.Prefixes.Add(Address);
				_listener.Start();
				new Thread(Serve) { IsBackground = true }.Start();
			}

			void Serve()
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						context = _listener.GetContext();
					}
					catch (Exception)
					{
						// Closed.
						return;
					}
					try
					{
						string msg = HttpUtility.ParseQueryString(context.Request.Url.Query)["msg"];
						if (msg != null)
						{
							LastRequest = new XmlDocument();
							LastRequest.LoadXml(msg.TrimStart('\uFEFF'));
						}
						byte[] reply;
						using (var client = new WebClient())
							reply = client.DownloadData(_gate + context.Request.RawUrl.Substring(1));
						context.Response.OutputStream.Write(reply, 0, reply.Length);
					}
					catch (Exception)
					{
						// The client sees a failed request.
						context.Response.StatusCode = 502;
					}
					context.Response.Close();
				}
			}

			public void Dispose()
			{
				_listener.Close();
			}
		}

		#endregion

		#region GateClient and the event senders

		/// <summary>
		/// A Synchronize reply whose elements come in another order than the stand-in's: the password
		/// flag right after the current profile id, the profile list first.
		/// </summary>
		[Fact]
		public void SynchronizeReadsTheReplyInAnyOrder()
		{
			Guid current = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid();
			string reply = String.Format("<SynchronizeResponse><SynchronizeResult>0</SynchronizeResult><profileActions>"
				+ "<profile action=\"3\" clientId=\"{0}\"/><profile action=\"3\" clientId=\"{1}\"/></profileActions>"
				+ "<currentProfileId>{2}</currentProfileId><isPasswordChanged>true</isPasswordChanged></SynchronizeResponse>", first, second, current);
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();

			using (var server = new HttpListener())
			{
				server.Prefixes.Add(address);
				server.Start();
				server.BeginGetContext(r =>
				{
					HttpListenerResponse response = server.EndGetContext(r).Response;
					byte[] data = Encoding.UTF8.GetBytes(reply);
					response.OutputStream.Write(data, 0, data.Length);
					response.Close();
				}, null);
				using (new OtherInstall(address))
				{
					Assert.Equal(RequestResult.Done, GateClient.SynchronizePolicies(AppData.FilterGuid, null, new SynchPolicy[0],
						out var policies, out bool isPasswordChanged, out Guid? currentPolicyId));
					Assert.True(isPasswordChanged);
					Assert.Equal(current, currentPolicyId);
					Assert.Equal(new[] { first, second }, policies.ConvertAll(p => p.Id).ToArray());
				}
			}
		}

		/// <summary>
		/// Only the third wrong password within 180 seconds is reported; one after the window starts a
		/// new series. The time of the series' first attempt is moved back, as waiting would.
		/// </summary>
		[Fact]
		public void AWrongPasswordSeriesCountsOnlyWithinItsWindow()
		{
			Type type = typeof(AppData).Assembly.GetType("Fence.Engine.Modules.WrongPasswordPassedEventSender");
			object sender = Activator.CreateInstance(type);
			MethodInfo passed = type.GetMethod("IsConditionForSendPassed", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo since = type.GetField("_prevWrongPasswordPassedTime", BindingFlags.NonPublic | BindingFlags.Instance);
			Func<bool> attempt = () => (bool)passed.Invoke(sender, null);

			Assert.False(attempt());
			Assert.False(attempt());
			since.SetValue(sender, ((DateTime)since.GetValue(sender)).AddSeconds(-200));
			Assert.False(attempt());
			Assert.False(attempt());
			Assert.True(attempt());
		}

		#endregion
	}
}
