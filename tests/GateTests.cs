using System;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Fence;
using Fence.Engine.Modules;
using Fence.Pages;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The gate server as Fence's own calls meet it: accounts, the licence it refuses, and the messages it
	/// queues for this install, which reach the user in Main's popup.
	/// </summary>
	[Collection("Fence")]
	public class GateTests
	{
		readonly FenceFixture _fence;

		public GateTests(FenceFixture fence)
		{
			_fence = fence;
		}

		static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		static string Register(string password)
		{
			string email = Unique("gate") + "@example.test";
			Assert.Equal(RegistrationResult.Done, GateClient.RegisterUser(Unique("nick"), "Иван", "Петров", email, password));
			return email;
		}

		[Fact]
		public void ARegisteredAccountSignsIn()
		{
			string email = Register("секрет&1");

			// The sign-in AppData.CheckPassword makes with the account's e-mail.
			Assert.Equal(AuthorizationResult.Done, GateClient.Authorize(email, "секрет&1"));
		}

		[Fact]
		public void ATakenEmailAndAWrongPasswordAreRefused()
		{
			string email = Register("секрет1");

			Assert.Equal(RegistrationResult.UserExists, GateClient.RegisterUser(Unique("nick"), "Пётр", "Иванов", email, "другой1"));
			Assert.Equal(AuthorizationResult.WrongAccount, GateClient.Authorize(email, "секрет2"));
			Assert.Equal(AuthorizationResult.Done, GateClient.Authorize(email, "секрет1"));
		}

		[Fact]
		public void TheServerGivesNoSetupKeyEvenToAValidAccount()
		{
			string email = Register("секрет1");

			// As the registration window asks for the key of this install.
			string key;
			Assert.Equal(GetLicenseResult.WrongAccount,
				GateClient.GetSetupKey(email, "секрет2", "Компьютер", AppData.FilterType, AppData.FilterVersion, out key));
			Assert.Equal(GetLicenseResult.Error,
				GateClient.GetSetupKey(email, "секрет1", "Компьютер", AppData.FilterType, AppData.FilterVersion, out key));
			Assert.Null(key);
			Assert.False(AppData.GetFilter().IsAppRegistered());
		}

		/// <summary>
		/// Each message the server queued for this install is shown in Main's popup, the next one once the
		/// user has closed the one before.
		/// </summary>
		[Fact]
		public void ServerMessagesReachThePopupOneAfterAnother()
		{
			// One Main for the process, as the program has.
			using (App.MainForm == null || App.MainForm.IsDisposed ? new MainWindow() : null)
			{
				// As Program.Main does: Main takes AppData's events once it has a handle.
				IntPtr handle = App.MainForm.Handle;

				foreach (string n in new[] { "1", "2" })
				{
					Queue("Новость " + n, "Текст сообщения " + n);
					AppData.CheckServerCommands(AppData.GetFilter());

					PopupMessageForm popup = Shown("Новость " + n);
					Assert.Equal("Текст сообщения " + n, popup.Message);
					Ui.Press(popup, "bOK");
					Assert.False(popup.Visible);
				}
			}
		}

		/// <summary>Queues a message for this install through the server's test endpoint.</summary>
		void Queue(string header, string message)
		{
			using (var web = new WebClient())
			{
				web.DownloadString(String.Format("{0}_test/queue?cid={1}&header={2}&message={3}", _fence.GateAddress,
					HttpUtility.UrlEncode(AppData.FilterGuid), HttpUtility.UrlEncode(header), HttpUtility.UrlEncode(message)));
			}
		}

		/// <summary>The popup once it shows that header; null after 10 s.</summary>
		static PopupMessageForm Shown(string header)
		{
			for (int i = 0; i < 100; i++)
			{
				FenceFixture.DoEvents(100);
				PopupMessageForm popup = Application.OpenForms.OfType<PopupMessageForm>().FirstOrDefault(f => f.Visible && f.Header == header);
				if (popup != null)
				{
					return popup;
				}
			}
			Assert.Fail("no popup with " + header);
			return null;
		}
	}
}
