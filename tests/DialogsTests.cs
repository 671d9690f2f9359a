using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Fence;
using Fence.Controls;
using Fence.Engine;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Pages;
using Tests.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Fence's dialogs, each opened where the program opens it (or as its caller does) and answered as a
	/// user would: one test a job, and one harmless mistake each form checks.
	/// </summary>
	[Collection("Fence")]
	public class DialogsTests
	{
		readonly FenceFixture _fence;

		public DialogsTests(FenceFixture fence)
		{
			_fence = fence;
		}

		static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>An account on the gate server, registered as the registration window does.</summary>
		static string RegisteredEmail()
		{
			string email = Unique("user") + "@example.test";
			Assert.Equal(RegistrationResult.Done, GateClient.RegisterUser(Unique("nick"), "Иван", "Петров", email, "secret"));
			return email;
		}

		/// <summary>Caches a password for the popups' checks; puts the one before back on Dispose.</summary>
		sealed class Password : IDisposable
		{
			readonly string _before = LocalDB.PasswordCache;

			public Password(string password)
			{
				AppData.SetPassword(password);
			}

			public void Dispose()
			{
				AppData.SetPassword(_before);
			}
		}

		static T Popup<T>() where T : Form
		{
			for (int i = 0; i < 50 && !Application.OpenForms.OfType<T>().Any(f => f.Visible); i++)
			{
				FenceFixture.DoEvents(100);
			}
			return Application.OpenForms.OfType<T>().Single(f => f.Visible);
		}

		#region Filter and profiles

		[Fact]
		public void StopFilterReturnsTheChosenVariantAndNoneWhenCancelled()
		{
			using (var dialog = new StopFilter())
			{
				Ui.Run(() => Assert.Equal(DialogResult.OK, dialog.ShowDialog()), f =>
				{
					Ui.Get<RadioButton>(f, "rbM30").Checked = true;
					Ui.Press(f, "bOK");
				});
				Assert.Equal(StopFilterVariant.M30, dialog.ChosenVariant);
			}
			using (var dialog = new StopFilter())
			{
				Ui.Run(() => dialog.ShowDialog(), Ui.Press("bCancel"));
				Assert.Equal(StopFilterVariant.None, dialog.ChosenVariant);
			}
		}

		[Fact]
		public void HidingWithAnotherProfileSelectedAsksNoBringsTheCurrentBackYesKeepsIt()
		{
			Policy current = AppData.CurrentPolicy;
			var other = new Policy(Guid.NewGuid(), Unique("Профиль "), false);
			AppData.AddPolicy(other);
			string question = null;
			Action<Form> ask(string answer) => f => { question = Ui.Get<Label>(f, "lText").Text; Ui.Press(f, answer); };
			try
			{
				using (var main = new MainWindow())
				{
					main.Form.SelectedTab = Main.Tabs.Hosts;
					Ui.Run(() => App.Block(true), ask("bNo"));
					Assert.Contains(other.OriginalName, question);
					Assert.Contains(current.OriginalName, question);
					Assert.Equal(current.Id, AppData.SelectedPolicy.Id);
					Assert.Equal(Main.Tabs.Hosts, main.Form.SelectedTab);

					AppData.SelectedPolicy = AppData.Policies.Single(p => p.Id == other.Id);
					Ui.Run(() => App.Block(true), ask("bYes"));
					Assert.Equal(other.Id, AppData.SelectedPolicy.Id);
					Assert.Equal(Main.Tabs.Filter, main.Form.SelectedTab);
				}
			}
			finally
			{
				AppData.RemovePolicy(AppData.Policies.Single(p => p.Id == other.Id));
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void PolicyEditorCreatesAProfileOnTheSelectedOneAndRenamesIt()
		{
			Policy before = AppData.SelectedPolicy;
			string name = Unique("Новый "), renamed = Unique("Другой ");
			string baseText = null;
			try
			{
				using (var main = new MainWindow())
				{
					main.Form.SelectedTab = Main.Tabs.Settings;
					Ui.Run(() => Ui.Click(Ui.Get<KryptonLinkLabel>(main.Form, "lCreatePolicy")),
						f => { baseText = Ui.Get<Label>(f, "lBase").Text; Ui.Type("tName", name, "bOK")(f); });
					Assert.Contains(before.OriginalName, baseText);
					Assert.Equal(name, AppData.SelectedPolicy.OriginalName);
					Assert.Contains(name, FilterPolicyNames());

					Ui.Run(() => Ui.Click(Ui.Get<KryptonLinkLabel>(main.Form, "lEditPolicy")), Ui.Type("tName", renamed, "bOK"));
					Assert.Contains(renamed, FilterPolicyNames());
					Assert.DoesNotContain(name, FilterPolicyNames());
				}
			}
			finally
			{
				Policy made = AppData.Policies.SingleOrDefault(p => p.OriginalName == name || p.OriginalName == renamed);
				if (made != null)
				{
					AppData.RemovePolicy(made);
				}
				AppData.SelectedPolicy = AppData.CurrentPolicy;
				AppData.ClearPolicyCache();
			}
		}

		static string[] FilterPolicyNames()
		{
			var filter = new FilterClass();
			filter.Init();
			return filter.GetPolicies().Select(p => p.OriginalName).ToArray();
		}

		[Fact]
		public void PolicyEditorRefusesAnEmptyName()
		{
			int count = AppData.Policies.Count;
			using (var dialog = new PolicyEditor())
			{
				bool created = false;
				dialog.PolicyCreated += (s, e) => created = true;
				var messages = Ui.Run(() => dialog.ShowDialog(), Ui.Type("tName", "  ", "bOK"), Ui.Press("bOK"), Ui.Press("bCancel"));
				Assert.Equal(new[] { "Укажите название профиля." }, messages);
				Assert.False(created);
			}
			Assert.Equal(count, AppData.Policies.Count);
		}

		#endregion

		#region Switch sets and their editors

		/// <summary>The file groups of the selected profile as the filter keeps them.</summary>
		static SwitchItemInfo FilterFileGroups()
		{
			var root = new SwitchItemInfo(SwitchItemType.DownloadFiles, "Файлы", "");
			var filter = new FilterClass();
			filter.Init();
			filter.FillFileTypeItems(AppData.SelectedPolicy.Id, root);
			return root;
		}

		/// <summary>Opens the switch set of an item as its row in the filter tab does.</summary>
		static void OpenSet(SwitchItemInfo item)
		{
			Ui.Click(Ui.Get<LinkLabel>(new SwitchItem(item), "lSetup"));
		}

		/// <summary>In a switch set: turns on editing, picks the row of that title, clicks the button.</summary>
		static Action<Form> OnRow(string title, string button)
		{
			return form =>
			{
				Ui.Get<CheckBox>(form, "cbEditMode").Checked = true;
				if (title != null)
				{
					Ui.All<KryptonRadioButton>(form).Single(r => ((SwitchItemInfo)r.Tag).Title == title).PerformClick();
				}
				Ui.Press(form, button);
			};
		}

		[Fact]
		public void SwitchSetOkSavesTheSwitchedItemsIntoThePolicy()
		{
			try
			{
				SwitchState was = AppData.DownloadFilesRoot.Kids[0].State;
				Ui.Run(() => OpenSet(AppData.DownloadFilesRoot), f =>
				{
					Ui.Press(Ui.All<SwitchItem>(f).First(), was == SwitchState.On ? "bOff" : "bOn");
					Ui.Press(f, "bOK");
				});

				Assert.NotEqual(was, AppData.DownloadFilesRoot.Kids[0].State);
				Assert.True(AppData.SelectedPolicyChanged);
			}
			finally
			{
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void SwitchEditorAddsAndRenamesAFileGroupInTheFilter()
		{
			string name = Unique("Группа "), renamed = Unique("Другая "), next = Unique("Третья ");
			string[] afterAdd = null, afterRename = null;
			Func<string[]> titles = () => FilterFileGroups().Kids.Select(k => k.Title).ToArray();
			try
			{
				// A group added after a delete re-reads the set's groups: the deleted one stays out.
				Ui.Run(() => OpenSet(AppData.DownloadFilesRoot),
					OnRow(null, "bAdd"), Ui.Type("tTitle", name, "bOK"),
					f => { afterAdd = titles(); OnRow(name, "bEdit")(f); }, Ui.Type("tTitle", renamed, "bOK"),
					f => { afterRename = titles(); OnRow(renamed, "bDelete")(f); OnRow(null, "bAdd")(f); }, Ui.Type("tTitle", next, "bOK"),
					f => { OnRow(next, "bDelete")(f); Ui.Press(f, "bOK"); });

				Assert.Contains(name, afterAdd);
				Assert.Contains(renamed, afterRename);
				Assert.DoesNotContain(name, afterRename);
				Assert.DoesNotContain(renamed, titles());
				Assert.Equal(titles(), AppData.DownloadFilesRoot.Kids.Select(k => k.Title));
			}
			finally
			{
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void FileTypeSwitchEditorAddsAndChangesAnExtensionOfAGroupInTheFilter()
		{
			string group = AppData.DownloadFilesRoot.Kids[0].Title;
			SwitchItemInfo[] afterAdd = null, afterChange = null;
			Func<SwitchItemInfo[]> extensions = () => FilterFileGroups().Kids.Single(k => k.Title == group).Kids.ToArray();
			Action<Form> add = f =>
			{
				Ui.Get<TextBox>(f, "tDescription").Text = "Проба";
				Ui.Type("tExtension", "qqx", "bOK")(f);
			};
			try
			{
				// The group's own set opens from its row in the set of all groups.
				Ui.Run(() => OpenSet(AppData.DownloadFilesRoot),
					f => Ui.Click(Ui.All<SwitchItem>(f).Select(r => Ui.Get<LinkLabel>(r, "lSetup")).First()),
					OnRow(null, "bAdd"), add,
					f => { afterAdd = extensions(); OnRow("qqx", "bEdit")(f); }, Ui.Type("tExtension", "qqy", "bOK"),
					f => { afterChange = extensions(); OnRow("qqy", "bDelete")(f); Ui.Press(f, "bOK"); },
					Ui.Press("bOK"));

				Assert.Contains(afterAdd, e => e.Title == "qqx" && e.Description == "Проба");
				Assert.Contains(afterChange, e => e.Title == "qqy");
				Assert.DoesNotContain(afterChange, e => e.Title == "qqx");
				Assert.DoesNotContain(extensions(), e => e.Title == "qqy");
			}
			finally
			{
				AppData.ClearPolicyCache();
			}
		}

		[Fact]
		public void FileEditorsRefuseAnEmptyName()
		{
			using (var dialog = new SwitchEditor())
			{
				var messages = Ui.Run(() => dialog.ShowDialog(), Ui.Press("bOK"), Ui.Press("bOK"), Ui.Press("bCancel"));
				Assert.Equal(new[] { "Укажите название группы файлов." }, messages);
				Assert.Null(dialog.Item);
			}
			using (var dialog = new FileTypeSwitchEditor(AppData.DownloadFilesRoot.Kids[0]))
			{
				var messages = Ui.Run(() => dialog.ShowDialog(), Ui.Press("bOK"), Ui.Press("bOK"), Ui.Press("bCancel"));
				Assert.Equal(new[] { "Укажите расширение файлов." }, messages);
				Assert.Null(dialog.Extension);
			}
		}

		#endregion

		#region Settings

		[Fact]
		public void ProxySettingsRefuseAPortThatIsNotANumberAndWriteTheProxiesThatTheFilterReadsBack()
		{
			string http = AppData.HttpProxyAddress, https = AppData.HttpsProxyAddress;
			int httpPort = AppData.HttpProxyPort, httpsPort = AppData.HttpsProxyPort;
			try
			{
				using (var dialog = new ProxySettings())
				{
					var messages = Ui.Run(() => Assert.Equal(DialogResult.OK, dialog.ShowDialog()),
						f =>
						{
							Ui.Get<TextBox>(f, "tHttpHost").Text = "proxy.example.test";
							Ui.Type("tHttpPort", "прокси", "bOK")(f);
						},
						Ui.Press("bOK"),
						f =>
						{
							Assert.Equal(http, AppData.HttpProxyAddress);
							Ui.Get<TextBox>(f, "tHttpPort").Text = "3128";
							Ui.Get<TextBox>(f, "tHttpsHost").Text = "sproxy.example.test";
							Ui.Type("tHttpsPort", "8443", "bOK")(f);
						});
					Assert.Equal(new[] { "Укажите порт прокси-сервера числом от 1 до 65535." }, messages);
				}

				Assert.Equal("proxy.example.test", AppData.HttpProxyAddress);
				Assert.Equal(3128, AppData.HttpProxyPort);
				var filter = new FilterClass();
				filter.Init();
				string host;
				int port;
				filter.FillHttpsProxy(out host, out port);
				Assert.Equal("sproxy.example.test", host);
				Assert.Equal(8443, port);
			}
			finally
			{
				AppData.SetHttpProxy(http, (ushort)httpPort);
				AppData.SetHttpsProxy(https, (ushort)httpsPort);
			}
		}

		[Fact]
		public void SynchronisingProfilesShowsTheLoadingFormUntilTheWorkerCompletes()
		{
			// The program's UI thread posts a worker's completion back to itself.
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// The server's address as the installer put it into LocalDB.
			var host = ((System.Data.DataSet)typeof(LocalDB).GetField("_db", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
				.GetValue(null)).Tables["Properties"].Select("name = 'ServerHost'")[0];
			try
			{
				using (var main = new MainWindow())
				{
					main.Form.SelectedTab = Main.Tabs.Settings;
					string status = null;
					Ui.Run(() => Ui.Click(Ui.Get<KryptonLinkLabel>(main.Form, "lSynchronizePolicies")),
						f => { status = ((LoadingForm)f).Status; Ui.AwaitClose(f); });
					Assert.False(String.IsNullOrEmpty(status));

					// A server that goes while the request waits is told as a failure.
					var gone = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
					gone.Start();
					host["value"] = "http://127.0.0.1:" + ((System.Net.IPEndPoint)gone.LocalEndpoint).Port + "/";
					var messages = Ui.Run(() => Ui.Click(Ui.Get<KryptonLinkLabel>(main.Form, "lSynchronizePolicies")),
						f => { gone.Stop(); Ui.AwaitClose(f); }, Ui.Press("bOK"));
					Assert.Equal(new[] { "Не удалось синхронизировать профили." }, messages);
				}
			}
			finally
			{
				host["value"] = _fence.GateAddress;
				SynchronizationContext.SetSynchronizationContext(context);
			}
		}

		#endregion

		#region Account and licence

		[Fact]
		public void ErrorReportSendsTheFaultAndCommentToTheServer()
		{
			string fault = Unique("fault");
			var messages = Ui.Run(() => ErrorReport.Show(new InvalidOperationException(fault)),
				Ui.Type("tComment", "после нажатия", "bSend"), Ui.Press("bOK"));

			Assert.Equal(new[] { "Отчет об ошибке отправлен. Спасибо!" }, messages);
			Assert.Contains(File.ReadAllLines(_fence.GateLog), l => l.Contains("SaveClientError") && l.Contains("error=" + fault) && l.Contains("comment=после нажатия"));
		}

		[Fact]
		public void RestorePasswordTellsOfAnUnknownEmailAndAcceptsARegisteredOne()
		{
			string email = RegisteredEmail();
			using (var dialog = new RestorePassword())
			{
				DialogResult result = DialogResult.None;
				var messages = Ui.Run(() => result = dialog.ShowDialog(),
					Ui.Type("tEmail", Unique("nobody") + "@example.test", "bRestore"), Ui.Press("bOK"),
					Ui.Type("tEmail", email, "bRestore"), Ui.Press("bOK"));
				Assert.Equal(new[] { "Учетная запись с таким адресом электронной почты не найдена.",
					"Письмо для восстановления пароля отправлено на адрес " + email + "." }, messages);
				Assert.Equal(DialogResult.OK, result);
			}
		}

		/// <summary>
		/// A new account is made and confirmed, but the licence is refused (the stand-ins give no key): the
		/// registration window, hidden while the confirmation was open, comes back with the message.
		/// </summary>
		[Fact]
		public void ARegistrationTheLicenceRefusesBringsTheRegisterWindowBack()
		{
			using (var register = new Register())
			{
				register.Show();
				Ui.Get<TextBox>(register, "tUserNick").Text = Unique("nick");
				Ui.Get<TextBox>(register, "tUserName").Text = "Иван";
				Ui.Get<TextBox>(register, "tUserLastName").Text = "Петров";
				Ui.Get<TextBox>(register, "tUserEmail").Text = Unique("user") + "@example.test";
				Ui.Get<TextBox>(register, "tPassword").Text = "secret1";
				Ui.Get<TextBox>(register, "tPasswordConfirm").Text = "secret1";

				var messages = Ui.Run(() => Ui.Press(register, "bRegister"), Ui.Press("bCheck"), Ui.Press("bOK"));

				Assert.Equal(new[] { "Нет связи с сервером." }, messages);
				Assert.True(register.Visible);
				Assert.False(AppData.GetFilter().IsAppRegistered());
			}
		}

		[Fact]
		public void ConfirmationFormClosesOnceTheServerKnowsTheAccount()
		{
			using (var dialog = new ConfirmationForm { Email = RegisteredEmail() })
			{
				DialogResult result = DialogResult.None;
				Ui.Run(() => result = dialog.ShowDialog(), Ui.Press("bCheck"));
				Assert.Equal(DialogResult.OK, result);
			}
		}

		[Fact]
		public void ConfirmationFormTellsOfAnUnknownAccount()
		{
			using (var dialog = new ConfirmationForm { Email = Unique("nobody") + "@example.test" })
			{
				var messages = Ui.Run(() => dialog.ShowDialog(), Ui.Press("bCheck"), Ui.Press("bOK"), Ui.Press("bCancel"));
				Assert.Equal(new[] { "Учетная запись с таким адресом электронной почты не найдена." }, messages);
			}
		}

		[Fact]
		public void ActivationFormAsksForTheCardAndShowsTheServersRefusalOfIt()
		{
			string licences = null;
			using (var main = new MainWindow())
			{
				var messages = Ui.Run(() => main.Form.ShowActivationForm(true),
					Ui.Press("bActivate"), Ui.Press("bOK"),
					f =>
					{
						licences = Ui.Get<Label>(f, "lLicensesState").Text;
						Ui.Get<TextBox>(f, "tNumber").Text = "1234-5678";
						Ui.Type("tPassword", "0000", "bActivate")(f);
					},
					Ui.Press("bOK"), Ui.Press("bCancel"));
				Assert.Equal(new[] { "Укажите номер и пароль карты.", "Неверный номер или пароль карты." }, messages);
				Assert.Equal("У учетной записи нет лицензий.", licences);
			}
		}

		#endregion

		#region Tray popups

		[Fact]
		public void OpenFromTrayRefusesAWrongPasswordAndShowsMainForTheRightOne()
		{
			using (new Password("верный"))
			using (var main = new MainWindow())
			{
				main.Form.OpenWelcomePopup();
				OpenFromTray popup = Popup<OpenFromTray>();

				var messages = Ui.Run(() => Ui.Type("tPassword", "неверный", "bOpen")(popup), Ui.Press("bOK"));
				Assert.Equal(new[] { "Неверный пароль." }, messages);
				Assert.True(popup.Visible);
				Assert.False(main.Form.Visible);

				Ui.Type("tPassword", "верный", "bOpen")(popup);
				Assert.False(popup.Visible);
				Assert.True(main.Form.Visible);
			}
		}

		[Fact]
		public void RunFilterFromTrayRefusesWithoutALicence()
		{
			bool active = AppData.IsFilterActive;
			using (var popup = new RunFilterFromTray())
			{
				popup.Show();
				var messages = Ui.Run(() => Ui.Press(popup, "bRun"), Ui.Press("bOK"));
				Assert.Equal(new[] { "Лицензия не активна, фильтр не может быть включен." }, messages);
				Assert.True(popup.Visible);
			}
			Assert.Equal(active, AppData.GetFilter().IsFilterActive());
		}

		[Fact]
		public void StopFilterFromTrayRefusesAWrongPasswordAndClosesForTheRightOne()
		{
			using (new Password("верный"))
			using (var popup = new StopFilterFromTray())
			{
				popup.Show();
				var messages = Ui.Run(() => Ui.Type("tPassword", "неверный", "bStop")(popup), Ui.Press("bOK"));
				Assert.Equal(new[] { "Неверный пароль." }, messages);
				Assert.True(popup.Visible);

				Ui.Get<RadioButton>(popup, "rbH1").Checked = true;
				Ui.Type("tPassword", "верный", "bStop")(popup);
				Assert.False(popup.Visible);
			}
		}

		[Fact]
		public void AllowResourcePutsTheBlockedHostIntoTheWhiteListOnceThePasswordIsRight()
		{
			const string host = "blocked.example.test";
			Policy policy = AppData.GetFilter().GetPolicyByUserSid(UserIdentity.User.Value);
			FilteringCLI.StandInControl.SetLastBlockedUrl("http://" + host + "/page?id=1", UserIdentity.User.Value, new int[0]);
			try
			{
				using (new Password("верный"))
				using (var main = new MainWindow(true))
				{
					// The filter's signal that the user asks to allow the resource it blocked last.
					AppData.CreateAndSetEvent(AppData.EVENT_ALLOW_RESOURCE);
					AllowResource popup = Popup<AllowResource>();
					Assert.Equal("http://" + host + "/page?id=1", Ui.Get<Label>(popup, "lUrl").Text);

					var messages = Ui.Run(() => Ui.Type("tPassword", "неверный", "bAllow")(popup), Ui.Press("bOK"));
					Assert.Equal(new[] { "Неверный пароль." }, messages);
					Assert.False(AppData.GetFilter().GetWhiteList(policy.Id).HostExist(host));

					Ui.Type("tPassword", "верный", "bAllow")(popup);
					Assert.False(popup.Visible);
					Assert.True(AppData.GetFilter().GetWhiteList(policy.Id).HostExist(host));
				}
			}
			finally
			{
				AppData.GetFilter().RemoveWhiteHost(policy.Id, host);
				AppData.ClearBlackAndWhiteLists();
				FilteringCLI.StandInControl.SetLastBlockedUrl(null, null, new int[0]);
			}
		}

		[Fact]
		public void PopupMessageShowsTheServersHeaderAndMessageAboveItsButton()
		{
			using (var popup = new PopupMessageForm())
			{
				// As Main shows a message the server sent.
				popup.Header = "Сообщение";
				popup.Message = String.Join(" ", Enumerable.Repeat("Длинный текст сообщения сервера.", 20));
				popup.Show();
				popup.SetPositionNearTray();

				Label message = Ui.Get<Label>(popup, "lMessage");
				Button ok = Ui.Get<Button>(popup, "bOK");
				Assert.Equal("Сообщение", Ui.Get<Label>(popup, "lHeader").Text);
				Assert.StartsWith("Длинный текст", message.Text);
				Assert.True(message.Height > 2 * message.Font.Height);
				Assert.True(ok.Top > message.Bottom && ok.Bottom < popup.ClientSize.Height);

				Ui.Press(popup, "bOK");
				Assert.False(popup.Visible);
			}
		}

		#endregion
	}
}
