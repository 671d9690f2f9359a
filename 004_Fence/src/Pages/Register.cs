/*
 * Runs the window that either creates a new account or signs in with an existing one, then
 * licenses the local filter and opens the main window. bRegister_Click chooses Registration or
 * Authentication from the radio buttons. Each one validates its own panel, shows errors both in a
 * red label and through the ErrorProvider, and calls GateClient only when every check passes. On
 * success both follow one sequence: set the license on a FilterClass, reinitialise AppData under
 * the password, save LocalDB, synchronize policies, start the filter and hand over to
 * App.MainForm. The isRegistrationCompleted flag, set just before Close, tells the closing
 * handlers whether to ask the user and whether to exit the application.
 */
using Fence.Controls;
using Fence.Engine;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Properties;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fence.Pages
{
    /// <summary>
    /// Форма регистрации
    /// </summary>
    public partial class Register : FenceForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Register()
        {
            InitializeComponent();
            // The window is compared with the primary screen's working area. If it does not fit in
            // either dimension, scrolling is turned on and the height is cut to 500 so the content
            // can still be scrolled into view.
            if (Screen.PrimaryScreen.WorkingArea.Height <= Height
              || Screen.PrimaryScreen.WorkingArea.Width <= Width)
            {
                AutoScroll = true;
                Height = 500;
            }

            // Both profile lists show AppData.Policies by OriginalName and start on the current
            // default policy. The chosen item is applied only after a successful sign-in or
            // registration.
            cbDefaultProfile.DataSource = AppData.Policies;
            cbDefaultProfile.DisplayMember = "OriginalName";
            cbDefaultProfile.SelectedItem = AppData.DefaultPolicy;

            cbOldProfile.DataSource = AppData.Policies;
            cbOldProfile.DisplayMember = "OriginalName";
            cbOldProfile.SelectedItem = AppData.DefaultPolicy;

            // The password boxes start masked; the two show-password check boxes switch this
            // later.
            tPassword.UseSystemPasswordChar = true;
            tPasswordConfirm.UseSystemPasswordChar = true;
            tPwd.UseSystemPasswordChar = true;
            // The installation name defaults to the machine name cut to 32 characters, so a
            // 40-character name keeps characters 0 to 31. The sign-in panel starts with the same
            // value.
            tInstance.Text = Environment.MachineName.Length > 32 ? Environment.MachineName.Substring(0, 32) : Environment.MachineName;
            tOldInstance.Text = tInstance.Text;
            // The handler calls Invoke, so the UIOpened subscription is made only once a window
            // handle exists. It is removed when the handle is destroyed, which keeps one handler
            // attached.
            HandleCreated += Register_HandleCreated;
            HandleDestroyed += delegate { AppData.UIOpened -= AppData_UIOpened; };
        }

        /// <summary>
        /// Аутентификация
        /// </summary>
        private void Authentication()
        {
            // Every check below runs even after an earlier one fails, so all bad fields are marked
            // in one pass. The flag then stops the server call.
            bool validationFailed = false;
            // очистка старой информации
            ep.Clear();
            // ErrorProvider.Clear drops all per-control settings, so the icon padding of 3 is set
            // again on each box that can receive an error here.
            ep.SetIconPadding(tOldEmail, 3);
            ep.SetIconPadding(tPwd, 3);

            lWrongOldEmail.Text = string.Empty;
            lWrongPwd.Text = string.Empty;
            lWrongOldInstance.Text = string.Empty;

            // валидация
            if (string.IsNullOrEmpty(tOldEmail.Text.Trim()))
            {
                lWrongOldEmail.Text = Resources.S100104;
                ep.SetError(tOldEmail, Resources.S100104);
                validationFailed = true;
            }
            else
            {
                Regex emailRegex = new Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{1,4}|[0-9]{1,3})(\]?)$");
                if (!emailRegex.IsMatch(tOldEmail.Text.Trim()))
                {
                    lWrongOldEmail.Text = Resources.S100105;
                    ep.SetError(tOldEmail, Resources.S100105);
                    validationFailed = true;
                }
            }

            // The password is checked and sent as typed, without the trimming applied to the email
            // and the installation name.
            if (string.IsNullOrEmpty(tPwd.Text))
            {
                lWrongPwd.Text = Resources.S100106;
                ep.SetError(tPwd, Resources.S100106);
                validationFailed = true;
            }

            if (string.IsNullOrEmpty(tOldInstance.Text.Trim()))
            {
                lWrongOldInstance.Text = Resources.S100115;
                ep.SetError(tOldInstance, Resources.S100115);
                validationFailed = true;
            }

            if (validationFailed)
                return;

            Cursor = Cursors.WaitCursor;
            // The call runs on the UI thread behind the wait cursor. When it returns Done, the out
            // key is the value passed to SetLicense.
            GetLicenseResult status = GateClient.GetSetupKey(tOldEmail.Text.Trim(), tPwd.Text, tOldInstance.Text.Trim(), AppData.FilterType, AppData.FilterVersion, out string key);
            Cursor = Cursors.Default;

            // The filter connection is opened for every status and closed once after the switch.
            // Each failure inside the Done case uses break to reach that single Disconnect.
            FilterClass filter = new FilterClass();
            filter.Init();
            switch (status)
            {
                case GetLicenseResult.Done:
                    try
                    {
                        // A rejected license is reported to the server and shown to the user, and
                        // the remaining setup steps are skipped.
                        filter.SetLicense(key, tOldEmail.Text.Trim());
                    }
                    catch (FilterException ex)
                    {
                        GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
                        MessageForm.Show(Resources.S700106, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK, Resources.S100311);
                        break;
                    }

                    try
                    {
                        // An unauthorized-access failure here, at Save or at Synchronize ends the
                        // case without a message.
                        AppData.ReInit();
                        AppData.SetPassword(tPwd.Text);
                        LocalDB.NameInstallation = tOldInstance.Text.Trim();
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        break;
                    }

                    // The default policy is replaced only when a different one was picked. This
                    // happens before Save, so it is written with the rest.
                    if (cbOldProfile.SelectedItem != AppData.DefaultPolicy)
                    {
                        AppData.DefaultPolicy = (Policy)cbOldProfile.SelectedItem;
                    }

                    try
                    {
                        LocalDB.Save();
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        break;
                    }

                    try
                    {
                        // The two synchronizer exception types are caught and ignored, so a failed
                        // sync does not stop setup.
                        PolicySynchronizer.Synchronize();
                    }
                    catch (LocalDBUnauthorizedAccessException)
                    {
                        break;
                    }
                    catch (PolicySynchronizerException)
                    {
                    }
                    catch (PolicySynchronizerWebRequestException)
                    {
                    }

                    try
                    {
                        // Any failure to start the filter is swallowed, and setup still completes.
                        filter.RunFilter();
                    }
                    catch
                    {
                    }

                    // The flag must be set before Close. Otherwise FormClosing would ask for
                    // confirmation and FormClosed would exit the application.
                    isRegistrationCompleted = true;
                    Close();
                    // An existing main window is reused; one is created only when none is set.
                    if (App.MainForm == null)
                    {
                        App.MainForm = new Main();
                    }

                    App.MainForm.Show();
                    // Server commands are checked over the still-open filter connection, which is
                    // closed after the switch.
                    AppData.CheckServerCommands(filter);
                    break;
                // Network failure, general error and wrong account each show a message and leave
                // the form open for another try.
                case GetLicenseResult.NetworkError:
                    MessageForm.Show(Resources.S700106, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK, Resources.S100311);
                    break;
                case GetLicenseResult.Error:
                    MessageForm.Show(Resources.S100403, Resources.S200000, MessageFormIcon.Error);
                    break;
                case GetLicenseResult.WrongAccount:
                    MessageForm.Show(Resources.S200105, Resources.S200000, MessageFormIcon.Error);
                    break;
            }

            // Reached by every case, the failed ones included.
            filter.Disconnect();
        }

        /// <summary>
        /// Регистрация
        /// </summary>
        private void Registration()
        {
            // This follows the same shape as Authentication: every field is checked, and the flag
            // blocks the server call if any check failed.
            bool validationFailed = false;
            // очистка старой информации
            ep.Clear();
            ep.SetIconPadding(tUserNick, 3);
            ep.SetIconPadding(tUserName, 3);
            ep.SetIconPadding(tUserLastName, 3);
            ep.SetIconPadding(tUserEmail, 3);
            ep.SetIconPadding(tPassword, 3);
            ep.SetIconPadding(tPasswordConfirm, 3);

            lWrongUserNick.Text = string.Empty;
            lWrongUserName.Text = string.Empty;
            lWrongUserLastName.Text = string.Empty;
            lWrongEmail.Text = string.Empty;
            lWrongPassword.Text = string.Empty;
            lWrongPasswordConfirm.Text = string.Empty;
            lWrongInstance.Text = string.Empty;

            // валидация
            if (string.IsNullOrEmpty(tUserNick.Text.Trim()) || tUserNick.Text.Trim().Length < 2)
            {
                // Input that is empty or a single character after trimming gets its own message,
                // before the pattern is tried.
                lWrongUserNick.Text = Resources.S100112;
                ep.SetError(tUserNick, Resources.S100112);
                validationFailed = true;
            }
            else
            {
                // The pattern accepts 2 to 32 characters, all Cyrillic or all Latin letters, each
                // mixed with digits, hyphen, underscore and @. "ivan_99" passes, but a value
                // mixing the two alphabets fails.
                Regex regex = new Regex(@"^([а-яА-ЯёЁ0-9\-_@]{2,32}|[a-zA-Z0-9\-_@]{2,32})$");
                if (!regex.IsMatch(tUserNick.Text.Trim()))
                {
                    lWrongUserNick.Text = Resources.S100113;
                    ep.SetError(tUserNick, Resources.S100113);
                    validationFailed = true;
                }
            }

            if (string.IsNullOrEmpty(tUserName.Text.Trim()) || tUserName.Text.Trim().Length < 2)
            {
                lWrongUserName.Text = Resources.S100100;
                ep.SetError(tUserName, Resources.S100100);
                validationFailed = true;
            }
            else
            {
                // The first name uses the same pattern as the nickname.
                Regex regex = new Regex(@"^([а-яА-ЯёЁ0-9\-_@]{2,32}|[a-zA-Z0-9\-_@]{2,32})$");
                if (!regex.IsMatch(tUserName.Text.Trim()))
                {
                    lWrongUserName.Text = Resources.S100101;
                    ep.SetError(tUserName, Resources.S100101);
                    validationFailed = true;
                }
            }

            if (string.IsNullOrEmpty(tUserLastName.Text.Trim()) || tUserLastName.Text.Trim().Length < 2)
            {
                lWrongUserLastName.Text = Resources.S100102;
                ep.SetError(tUserLastName, Resources.S100102);
                validationFailed = true;
            }
            else
            {
                // The last name allows only letters, 2 to 32 of them from a single alphabet, so
                // any digit or hyphen fails.
                Regex regex = new Regex(@"^([а-яА-ЯёЁ]{2,32}|[a-zA-Z]{2,32})$");
                if (!regex.IsMatch(tUserLastName.Text.Trim()))
                {
                    lWrongUserLastName.Text = Resources.S100103;
                    ep.SetError(tUserLastName, Resources.S100103);
                    validationFailed = true;
                }
            }

            if (string.IsNullOrEmpty(tUserEmail.Text.Trim()))
            {
                lWrongEmail.Text = Resources.S100104;
                ep.SetError(tUserEmail, Resources.S100104);
                validationFailed = true;
            }
            else
            {
                Regex emailRegex = new Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{1,4}|[0-9]{1,3})(\]?)$");
                if (!emailRegex.IsMatch(tUserEmail.Text.Trim()))
                {
                    lWrongEmail.Text = Resources.S100105;
                    ep.SetError(tUserEmail, Resources.S100105);
                    validationFailed = true;
                }
            }

            // The password rules form one else-if chain, so only the first failure is reported:
            // empty, shorter than 6, empty confirmation, then mismatch. A 5-character password
            // stops at the length message even when the confirmation differs.
            if (string.IsNullOrEmpty(tPassword.Text))
            {
                lWrongPassword.Text = Resources.S100106;
                ep.SetError(tPassword, Resources.S100106);
                validationFailed = true;
            }
            else if (tPassword.Text.Length < 6)
            {
                lWrongPassword.Text = Resources.S100107;
                ep.SetError(tPassword, Resources.S100107);
                validationFailed = true;
            }
            else if (string.IsNullOrEmpty(tPasswordConfirm.Text))
            {
                lWrongPasswordConfirm.Text = Resources.S100108;
                ep.SetError(tPasswordConfirm, Resources.S100108);
                validationFailed = true;
            }
            else if (!string.IsNullOrEmpty(tPassword.Text) && tPassword.Text != tPasswordConfirm.Text)
            {
                // A mismatch puts the error icon on both boxes but the text only under the
                // confirmation.
                lWrongPasswordConfirm.Text = Resources.S100109;
                ep.SetError(tPassword, Resources.S100109);
                ep.SetError(tPasswordConfirm, Resources.S100109);
                validationFailed = true;
            }

            if (string.IsNullOrEmpty(tInstance.Text.Trim()))
            {
                lWrongInstance.Text = Resources.S100115;
                ep.SetError(tInstance, Resources.S100115);
                validationFailed = true;
            }

            if (validationFailed)
                return;

            Cursor = Cursors.WaitCursor;
            // The installation name is not sent here; it is used when the setup key is requested
            // after confirmation.
            RegistrationResult status = GateClient.RegisterUser(tUserNick.Text.Trim(), tUserName.Text.Trim(), tUserLastName.Text.Trim(), tUserEmail.Text.Trim(), tPassword.Text);
            Cursor = Cursors.Default;
            switch (status)
            {
                case RegistrationResult.Done:
                    // The form stays hidden while the confirmation dialog for the registered email
                    // is open.
                    Hide();
                    using (ConfirmationForm form = new ConfirmationForm() { Email = tUserEmail.Text.Trim() })
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            Cursor = Cursors.WaitCursor;
                            // The key is requested with the same email, password and installation
                            // name that were validated above.
                            GateClient.GetSetupKey(tUserEmail.Text.Trim(), tPassword.Text, tInstance.Text.Trim(), AppData.FilterType, AppData.FilterVersion, out string key);
                            Cursor = Cursors.Default;
                            FilterClass filter = new FilterClass();
                            filter.Init();

                            try
                            {
                                filter.SetLicense(key, tUserEmail.Text.Trim());
                            }
                            catch (FilterException ex)
                            {
                                GateClient.SendErrorReport(AppData.FilterGuid, ex.Message, App.GetErrorReportMessage(ex), "Отправка отчета без уведомления", AppData.FilterType, AppData.FilterVersion);
                                MessageForm.Show(Resources.S700106, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK, Resources.S100311);
                                // Unlike Authentication, each failure path here disconnects the
                                // filter itself before break leaves the switch.
                                filter.Disconnect();
                                break;
                            }

                            try
                            {
                                AppData.ReInit();
                                AppData.SetPassword(tPassword.Text);
                                LocalDB.NameInstallation = tInstance.Text.Trim();
                            }
                            catch (LocalDBUnauthorizedAccessException)
                            {
                                filter.Disconnect();
                                break;
                            }

                            if (cbDefaultProfile.SelectedItem != AppData.DefaultPolicy)
                            {
                                AppData.DefaultPolicy = (Policy)cbDefaultProfile.SelectedItem;
                            }

                            try
                            {
                                LocalDB.Save();
                            }
                            catch (LocalDBUnauthorizedAccessException)
                            {
                                filter.Disconnect();
                                break;
                            }

                            try
                            {
                                PolicySynchronizer.Synchronize();
                            }
                            catch (LocalDBUnauthorizedAccessException)
                            {
                                filter.Disconnect();
                                break;
                            }
                            catch (PolicySynchronizerException)
                            {
                            }
                            catch (PolicySynchronizerWebRequestException)
                            {
                            }

                            // Here the filter is started through AppData rather than through this
                            // connection.
                            AppData.RunFilter();

                            // This must precede Close for the same reason as in Authentication.
                            isRegistrationCompleted = true;
                            Close();
                            if (App.MainForm == null)
                            {
                                App.MainForm = new Main();
                            }

                            App.MainForm.Show();
                            AppData.CheckServerCommands(filter);
                            filter.Disconnect();
                        }
                        else
                        {
                            // Declining the confirmation brings the form back with its fields
                            // intact and skips the visibility check below.
                            Show();
                            Activate();
                            return;
                        }
                    }
                    break;
                case RegistrationResult.NetworkError:
                    MessageForm.Show(Resources.S700106, Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK, Resources.S100311);
                    break;
                case RegistrationResult.Error:
                    MessageForm.Show(Resources.S200100, Resources.S200000, MessageFormIcon.Error);
                    break;
                case RegistrationResult.UserExists:
                    MessageForm.Show(Resources.S200103, Resources.S200000, MessageFormIcon.Error);
                    break;
                case RegistrationResult.NickNameExists:
                    // An existing nickname is reported inline on the nickname box rather than in a
                    // message box.
                    lWrongUserNick.Text = Resources.S100114;
                    ep.SetError(tUserNick, Resources.S100114);
                    break;
            }

            // A failure after the confirmation leaves the form hidden; it comes back here.
            if (!isRegistrationCompleted && !Visible)
            {
                Show();
                Activate();
            }
        }

        private void Register_HandleCreated(object sender, System.EventArgs e)
        {
            // This runs each time a handle is created; HandleDestroyed removes the subscription
            // again.
            AppData.UIOpened += AppData_UIOpened;
            App.RegisterApplicationRestart();
        }

        private void Register_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Once setup has succeeded, or the application is already allowed to exit, the form
            // closes without asking.
            if (isRegistrationCompleted || App.AllowExit)
                return;

            // Answering No cancels the close. Yes lets it go on to FormClosed, which exits the
            // application.
            if (MessageForm.Show(Resources.S200104, Resources.S200002, MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void Register_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Any close that does not follow completed setup ends the whole application.
            if (isRegistrationCompleted)
                return;

            App.Exit();
        }

        private void AppData_UIOpened(object sender, System.EventArgs e)
        {
            // The check and the activation run on the UI thread through Invoke. The form comes to
            // the front only while the filter reports the application as unregistered.
            if (!IsDisposed)
            {
                Invoke(new System.Action(() => {
                    if (!AppData.GetFilter().IsAppRegistered())
                        Activate();
                }));
            }
        }

        /// <summary>
        /// This becomes true only after a successful Authentication or Registration, right before
        /// Close. The closing handlers read it to skip the prompt and the exit.
        /// </summary>
        private bool isRegistrationCompleted;

        private void cbShowPassword_CheckedChanged(object sender, System.EventArgs e)
        {
            // When checked, both password boxes of the new-user panel show plain text.
            tPassword.UseSystemPasswordChar = !cbShowPassword.Checked;
            tPasswordConfirm.UseSystemPasswordChar = !cbShowPassword.Checked;
        }

        private void cbShowPwd_CheckedChanged(object sender, System.EventArgs e)
        {
            tPwd.UseSystemPasswordChar = !cbShowPwd.Checked;
        }

        /// <summary>
        /// The window's own close button uses the same Close path, so the same confirmation
        /// applies.
        /// </summary>
        protected override void ButtonCloseClick()
        {
            Close();
        }

        private void bCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void bRegister_Click(object sender, System.EventArgs e)
        {
            // The radio buttons decide which panel's fields are validated and sent.
            if (rbNewUser.Checked)
            {
                Registration();
            }
            else
            {
                Authentication();
            }
        }

        private void rbUser_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio buttons raise this handler on each switch. Reading rbNewUser.Checked
            // instead of the sender gives the same result either way. Only one panel shows at a
            // time, and the main button text follows the mode.
            if (rbNewUser.Checked)
            {
                pNewUser.Visible = true;
                pOldUser.Visible = false;
                bRegister.Text = Resources.S100006;
            }
            else
            {
                pNewUser.Visible = false;
                pOldUser.Visible = true;
                bRegister.Text = Resources.S100007;
            }
        }

        private void linkRestorePassword_LinkClicked(object sender, System.EventArgs e)
        {
            // The dialog is disposed on return, and its result is ignored.
            using (RestorePassword form = new RestorePassword())
            {
                _ = form.ShowDialog();
            }
        }

        private void lProxySettings_LinkClicked(object sender, System.EventArgs e)
        {
            // The proxy settings dialog is disposed on return, and its result is ignored.
            using (ProxySettings form = new ProxySettings())
            {
                _ = form.ShowDialog();
            }
        }
    }
}
