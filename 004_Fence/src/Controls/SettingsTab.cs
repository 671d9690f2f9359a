/*
 * Settings page for the selected filter policy. It copies values from AppData and LocalDB into
 * switches, text boxes and combo boxes, and writes each user change back to AppData, in most cases
 * also setting SelectedPolicyChanged so the policy is saved later. While the code itself sets
 * controls, the _isUpdate flag is raised so change handlers return early instead of echoing values
 * back or marking the policy dirty. Two AppData cache-cleared events refresh the controls on the
 * UI thread through Invoke. Policy actions, synchronization and the language switch run behind
 * modal dialogs, and synchronization works on a BackgroundWorker while a loading form blocks
 * input.
 */
using ComponentFactory.Krypton.Toolkit;
using Fence.Engine;
using Fence.Engine.Entities;
using Fence.Engine.Modules;
using Fence.Engine.Tools;
using Fence.Pages;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Fence.Controls
{
    /// <summary>
    /// User control shown as the settings tab. Its state lives in AppData and LocalDB, and the
    /// controls only mirror it.
    /// </summary>
    public class SettingsTab : UserControl
    {
        /// <summary>
        /// Suppression flag, true while code (not the user) is setting controls. Most change
        /// handlers check it first, so programmatic refreshes neither write to AppData nor set
        /// SelectedPolicyChanged. Every place that raises it lowers it again at the end of the same
        /// block.
        /// </summary>
        private bool _isUpdate;
        /// <summary>
        /// Modal loading form shown during policy synchronization.
        /// bwSynchronizer_RunWorkerCompleted closes it, which ends its ShowDialog call.
        /// </summary>
        private LoadingForm _loadingForm;
        private IContainer components;
        private ErrorProvider epUrl;
        private Panel pContent;
        private KryptonComboBox cbLanguage;
        private ControlPanel uControl;
        private FenceSwitch fsProcessingURL;
        private FenceSwitch fsDenyAdvertising;
        private FenceSwitch fsProxySettings;
        private FenceSwitch fsSafeSearch;
        private KryptonLinkLabel linkProxySettings;
        private KryptonLinkLabel lSynchronizePolicies;
        private KryptonLabel lDefaultProfile;
        private KryptonLabel l1;
        private KryptonLinkLabel lMakeDefault;
        private KryptonLinkLabel lDeletePolicy;
        private KryptonLinkLabel lEditPolicy;
        private PolicySelector policySelector;
        private KryptonCheckBox cbDenyBanner;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel l2;
        private KryptonTextBox tbBlockPageUrl;
        private KryptonRadioButton rbCustomBlockPage;
        private KryptonRadioButton rbDefaultBlockPage;
        private KryptonTextBox tText;
        private KryptonLabel l0;
        private FenceSwitch fsAlarm;
        private FenceSwitch fsScreenshots;
        private Label label1;
        private Label label2;
        private Label label6;
        private Label label10;
        private Label label12;
        private KryptonDateTimePicker dtpOffTime;
        private KryptonComboBox cbStandbyMode;
        private KryptonLabel label3;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private FenceSwitch fsChangeProfile;
        private FenceSwitch fsProfileSettings;
        private FenceSwitch fsFilterOff;
        private FenceSwitch fsPassword;
        private KryptonLabel label22;
        private KryptonLabel kryptonLabel2;
        private ToolTip toolTip1;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel6;
        private KryptonLabel kryptonLabel7;
        private KryptonLabel kryptonLabel9;
        private KryptonLabel kryptonLabel10;
        private KryptonLabel kryptonLabel11;
        private KryptonLabel kryptonLabel8;
        private KryptonLabel kryptonLabel12;
        private FenceSwitch fsGroupPolicyChanged;
        private KryptonLabel lTimeLastSync;
        private GroupBox groupBox1;
        private RadioButton rbStelsMode4;
        private RadioButton rbStelsMode3;
        private RadioButton rbStelsMode2;
        private RadioButton rbStelsMode1;

        public SettingsTab()
        {
            InitializeComponent();
            // The cache-cleared handlers call this.Invoke, which needs a window handle, so AppData
            // events are subscribed only once the handle exists.
            this.HandleCreated += new EventHandler(SettingsTab_HandleCreated);
            cbLanguage.Items.AddRange(new object[] { Fence.Properties.Resources.S900610, Fence.Properties.Resources.S900611 });
            // Setting SelectedIndex fires cbLanguage_SelectedIndexChanged. Without the flag, that
            // handler would push a language to the filter and offer a restart during construction.
            _isUpdate = true;
            // An English UI culture selects the first item. Any other culture selects the second.
            cbLanguage.SelectedIndex = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en" ? 0 : 1;
            _isUpdate = false;
        }

        private void SettingsTab_HandleCreated(object sender, EventArgs e)
        {
            AppData.UserPoliciesCacheCleared += AppData_UserPoliciesCacheCleared;
            AppData.PolicyCacheCleared += AppData_PolicyCacheCleared;
        }

        private void SettingsTab_Load(object sender, EventArgs e)
        {
            // Everything below assigns controls from stored values. The flag keeps each control's
            // change handler from treating those assignments as user edits.
            _isUpdate = true;
            policySelector.BindPolicies();

            // An empty BlockPageUrl means the default block page. Only one of the two inputs (text
            // or URL) is enabled, matching the selected radio button.
            if (string.IsNullOrEmpty(AppData.BlockPageUrl))
            {
                rbDefaultBlockPage.Checked = true;
                tbBlockPageUrl.Enabled = false;
            }
            else
            {
                rbCustomBlockPage.Checked = true;
                tText.Enabled = false;
            }

            tText.Text = AppData.BlockPageText;
            tbBlockPageUrl.Text = AppData.BlockPageUrl;

            fsProcessingURL.State = AppData.WrapLinks ? SwitchState.On : SwitchState.Off;

            fsSafeSearch.State = AppData.SafeSearch ? SwitchState.On : SwitchState.Off;

            // The proxy switch has no stored flag of its own. It shows On when either the HTTP or
            // the HTTPS proxy address is non-empty.
            fsProxySettings.State = AppData.HttpProxyAddress != string.Empty || AppData.HttpsProxyAddress != string.Empty ? SwitchState.On : SwitchState.Off;

            fsDenyAdvertising.State = AppData.DenyAdvertising ? SwitchState.On : SwitchState.Off;
            cbDenyBanner.Checked = AppData.DenyBanner;
            // The banner option is only visible while advertising blocking is on.
            cbDenyBanner.Visible = fsDenyAdvertising.State == SwitchState.On;

            fsAlarm.State = AppData.Alarm ? SwitchState.On : SwitchState.Off;
            fsScreenshots.State = SwitchState.On;

            cbStandbyMode.Items.Add("Включен");
            cbStandbyMode.Items.Add("Сон");
            cbStandbyMode.Items.Add("Завершение работы");

            cbStandbyMode.SelectedIndex = (int)AppData.OffMode;
            // The off-time picker is disabled when the mode is OffModeType.Enable and enabled for
            // the other modes.
            dtpOffTime.Enabled = AppData.OffMode != AppData.OffModeType.Enable;
            dtpOffTime.Value = AppData.OffTime;

            // Each of these five switches mirrors the IsSenderActive flag of a named event sender.
            // The same names are used again in AppData_PolicyCacheCleared and in the matching
            // _CheckedChanged handlers, so any change to a name must be made in all three places.
            fsPassword.State = AppData.GetEventSenderByEventName("Local\\B8D7DE41-5A1B-4750-8F7A-2A16263D18F6").IsSenderActive ? SwitchState.On : SwitchState.Off;

            fsProfileSettings.State = AppData.GetEventSenderByEventName("Local\\A7DE1649-D2B6-4E93-B4CC-2AFF62449143").IsSenderActive ? SwitchState.On : SwitchState.Off;

            fsChangeProfile.State = AppData.GetEventSenderByEventName("Local\\6D084018-41AC-4516-A866-6B74BDB94942").IsSenderActive ? SwitchState.On : SwitchState.Off;

            fsFilterOff.State = AppData.GetEventSenderByEventName("Local\\F50B5783-7A27-411E-BFE6-9D1294B549EE").IsSenderActive ? SwitchState.On : SwitchState.Off;

            fsGroupPolicyChanged.State = AppData.GetEventSenderByEventName("Local\\CEA4D059-982A-4E82-9624-6D3B2227A3AC").IsSenderActive ? SwitchState.On : SwitchState.Off;

            // Read-only policies can't be edited or deleted, and "make default" is offered only
            // when the selected policy isn't already the default.
            lEditPolicy.Enabled = !AppData.SelectedPolicy.ReadOnly;
            lDeletePolicy.Enabled = !AppData.SelectedPolicy.ReadOnly;
            lMakeDefault.Enabled = AppData.SelectedPolicy != AppData.DefaultPolicy;
            lDefaultProfile.Text = AppData.DefaultPolicy.OriginalName;

            lTimeLastSync.Values.Text = LocalDB.TimeLastSync;

            // The stored hotkey mode 0 to 3 selects one of the four radio buttons. A value outside
            // that range leaves all four unchecked. Each assignment raises that button's
            // CheckedChanged, and the handlers skip marking the policy dirty because _isUpdate is
            // still true here.
            int mode = LocalDB.KeyboardHookMode;
            rbStelsMode1.Checked = (0 == mode);
            rbStelsMode2.Checked = (1 == mode);
            rbStelsMode3.Checked = (2 == mode);
            rbStelsMode4.Checked = (3 == mode);

            _isUpdate = false;
        }

        /// <summary>
        /// Re-reads the policy-level settings after AppData clears its policy cache, for example
        /// after a policy is removed or changed elsewhere. It repeats most of SettingsTab_Load, but
        /// it leaves the default-profile label, the last sync time and the hotkey radio buttons
        /// alone, and it does not add the standby items again.
        /// </summary>
        private void AppData_PolicyCacheCleared(object sender, EventArgs e)
        {
            MethodInvoker methodInvoker = (() =>
            {
                _isUpdate = true;

                if (string.IsNullOrEmpty(AppData.BlockPageUrl))
                {
                    rbDefaultBlockPage.Checked = true;
                    tbBlockPageUrl.Enabled = false;
                }
                else
                {
                    rbCustomBlockPage.Checked = true;
                    tText.Enabled = false;
                }

                tText.Text = AppData.BlockPageText;
                tbBlockPageUrl.Text = AppData.BlockPageUrl;

                fsProcessingURL.State = AppData.WrapLinks ? SwitchState.On : SwitchState.Off;

                fsSafeSearch.State = AppData.SafeSearch ? SwitchState.On : SwitchState.Off;

                fsProxySettings.State = AppData.HttpProxyAddress != string.Empty || AppData.HttpsProxyAddress != string.Empty ? SwitchState.On : SwitchState.Off;

                fsDenyAdvertising.State = AppData.DenyAdvertising ? SwitchState.On : SwitchState.Off;
                cbDenyBanner.Checked = AppData.DenyBanner;
                cbDenyBanner.Visible = fsDenyAdvertising.State == SwitchState.On;

                fsAlarm.State = AppData.Alarm ? SwitchState.On : SwitchState.Off;
                fsScreenshots.State = SwitchState.On;

                cbStandbyMode.SelectedIndex = (int)AppData.OffMode;
                dtpOffTime.Enabled = AppData.OffMode != AppData.OffModeType.Enable;
                dtpOffTime.Value = AppData.OffTime;

                fsPassword.State = AppData.GetEventSenderByEventName("Local\\B8D7DE41-5A1B-4750-8F7A-2A16263D18F6").IsSenderActive ? SwitchState.On : SwitchState.Off;

                fsProfileSettings.State = AppData.GetEventSenderByEventName("Local\\A7DE1649-D2B6-4E93-B4CC-2AFF62449143").IsSenderActive ? SwitchState.On : SwitchState.Off;

                fsChangeProfile.State = AppData.GetEventSenderByEventName("Local\\6D084018-41AC-4516-A866-6B74BDB94942").IsSenderActive ? SwitchState.On : SwitchState.Off;

                fsFilterOff.State = AppData.GetEventSenderByEventName("Local\\F50B5783-7A27-411E-BFE6-9D1294B549EE").IsSenderActive ? SwitchState.On : SwitchState.Off;

                fsGroupPolicyChanged.State = AppData.GetEventSenderByEventName("Local\\CEA4D059-982A-4E82-9624-6D3B2227A3AC").IsSenderActive ? SwitchState.On : SwitchState.Off;

                policySelector.BindPolicies();
                lEditPolicy.Enabled = !AppData.SelectedPolicy.ReadOnly;
                lDeletePolicy.Enabled = !AppData.SelectedPolicy.ReadOnly;
                lMakeDefault.Enabled = AppData.SelectedPolicy != AppData.DefaultPolicy;

                _isUpdate = false;
            });

            // Invoke runs the block synchronously on the UI thread, so this handler returns only
            // after the controls are refreshed.
            this.Invoke(methodInvoker);
        }

        /// <summary>
        /// Lighter refresh for changes to the user policy list: it rebinds the selector and updates
        /// the default-policy label and link. Control.Invoke calls an EventHandler delegate with
        /// this control as sender and empty event arguments.
        /// </summary>
        private void AppData_UserPoliciesCacheCleared(object sender, EventArgs e)
        {
            EventHandler methodInvoker = ((o, args) =>
            {
                policySelector.BindPolicies();
                lDefaultProfile.Text = AppData.DefaultPolicy.OriginalName;
                lMakeDefault.Enabled = AppData.SelectedPolicy != AppData.DefaultPolicy;
            });

            this.Invoke(methodInvoker);
        }

        private void tText_TextChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // The value is written, and the policy marked changed, only when the text really
            // differs from the stored value.
            if (AppData.BlockPageText != tText.Text)
            {
                AppData.BlockPageText = tText.Text;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void pbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help page in the default handler. It is wired to HelpRequested, so it
                // runs when the user asks for help (F1) on this control.
                Process.Start(string.Format("http://update.example/help/pro/2_2_5.htm"));
            }
            catch (Exception ex)
            {
                MessageForm.Show(string.Format(Fence.Properties.Resources.S700107, ex.Message), Fence.Properties.Resources.S200000,
                    MessageFormIcon.Error, MessageFormButtons.OK);
            }
        }

        private void fsProcessingURL_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // Writes the value only when the switch and AppData disagree. SelectedPolicyChanged is
            // set only if AppData reports the option as changed, so toggling back to the saved
            // value does not leave the policy marked dirty.
            if (AppData.WrapLinks != (fsProcessingURL.State == SwitchState.On))
            {
                AppData.WrapLinks = fsProcessingURL.State == SwitchState.On;
                if (AppData.IsWrapLinksOptionChanged)
                {
                    AppData.SelectedPolicyChanged = true;
                }
            }
        }

        private void fsDenyAdvertising_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            if (AppData.DenyAdvertising != (fsDenyAdvertising.State == SwitchState.On))
            {
                AppData.DenyAdvertising = fsDenyAdvertising.State == SwitchState.On;
                // When the option really changed, the banner box follows the switch. Its
                // CheckedChanged then runs with _isUpdate false and stores DenyBanner as well.
                if (AppData.IsDenyAdvertisingOptionChanged)
                {
                    AppData.SelectedPolicyChanged = true;
                    cbDenyBanner.Checked = fsDenyAdvertising.State == SwitchState.On;
                }
                cbDenyBanner.Visible = fsDenyAdvertising.State == SwitchState.On;
            }
        }

        private void fsSafeSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            if (AppData.SafeSearch != (fsSafeSearch.State == SwitchState.On))
            {
                AppData.SafeSearch = fsSafeSearch.State == SwitchState.On;
                if (AppData.IsSafeSearchOptionChanged)
                {
                    AppData.SelectedPolicyChanged = true;
                }
            }
        }

        private void fsProxySettings_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // Turning the switch on opens the proxy dialog at once. If the user leaves both
            // addresses empty, the switch goes back to Off under _isUpdate, so the else branch
            // doesn't run and clear the proxies a second time.
            if (fsProxySettings.State == SwitchState.On)
            {
                using (ProxySettings form = new ProxySettings())
                {
                    form.ShowDialog();
                }

                if (AppData.HttpProxyAddress == string.Empty && AppData.HttpsProxyAddress == string.Empty)
                {
                    _isUpdate = true;
                    fsProxySettings.State = SwitchState.Off;
                    _isUpdate = false;
                }
            }
            else
            {
                // Turning the switch off clears both proxies, with the address empty and the port
                // zero.
                AppData.SetHttpProxy(string.Empty, 0);
                AppData.SetHttpsProxy(string.Empty, 0);
            }
        }

        private void cbDenyBanner_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // Unlike the other handlers, there is no prior comparison here. AppData's
            // IsDenyBannerOptionChanged alone decides whether the policy is marked dirty.
            AppData.DenyBanner = cbDenyBanner.Checked;
            if (AppData.IsDenyBannerOptionChanged)
            {
                AppData.SelectedPolicyChanged = true;
            }
        }

        /// <summary>
        /// This handler doesn't check _isUpdate. When the custom option is cleared, emptying the
        /// URL box raises tbBlockPageUrl_TextChanged, which, outside an update, stores an empty
        /// BlockPageUrl and marks the policy changed.
        /// </summary>
        private void rbCustomBlockPage_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCustomBlockPage.Checked)
            {
                tText.Enabled = false;
                tbBlockPageUrl.Enabled = true;
            }
            else
            {
                tText.Enabled = true;
                tbBlockPageUrl.Enabled = false;
                tbBlockPageUrl.Text = string.Empty;
            }
        }

        private void tbBlockPageUrl_TextChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            Regex regex = new Regex(@"^(http://)?(?<url>(www\.)?((([0-9a-z\-]+\.)+([a-z]{2,6}))|([0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}))/?.*)$",
                RegexOptions.IgnoreCase);

            Match match = regex.Match(tbBlockPageUrl.Text);
            if (match.Success)
            {
                epUrl.Clear();
                // Only the host is lowercased; the path and query keep their case.
                string url = match.Groups["url"].Value;
                int hostEnd = url.IndexOfAny(new[] { '/', '?', '#' });
                AppData.BlockPageUrl = "http://" + (hostEnd < 0 ? url.ToLower() : url.Substring(0, hostEnd).ToLower() + url.Substring(hostEnd));
            }
            else
            {
                // Non-matching input stores an empty BlockPageUrl. An empty box clears the error
                // icon, while any other text shows the validation message.
                if (string.IsNullOrEmpty(tbBlockPageUrl.Text))
                {
                    epUrl.Clear();
                }
                else
                {
                    epUrl.SetError(tbBlockPageUrl, Fence.Properties.Resources.S200800);
                }
                AppData.BlockPageUrl = string.Empty;
            }

            // Reached for both valid and invalid input, so every user edit of the box marks the
            // policy changed.
            AppData.SelectedPolicyChanged = true;
        }

        private void lDeletePolicy_LinkClicked(object sender, EventArgs e)
        {
            // The default policy can't be deleted, and only an informational message is shown.
            if (AppData.SelectedPolicy == AppData.DefaultPolicy)
            {
                MessageForm.Show(Fence.Properties.Resources.S600011, Fence.Properties.Resources.S200001, MessageFormIcon.Information, MessageFormButtons.OK);
                return;
            }

            if (MessageForm.Show(Fence.Properties.Resources.S600010, Fence.Properties.Resources.S200006, MessageFormIcon.Warning, MessageFormButtons.YesNo) ==
                DialogResult.Yes)
            {
                AppData.RemovePolicy(AppData.SelectedPolicy);
                // After removal the policy cache is cleared. This tab refreshes through
                // AppData_PolicyCacheCleared when AppData raises that event.
                AppData.ClearPolicyCache();
            }
        }

        private void lEditPolicy_LinkClicked(object sender, EventArgs e)
        {
            using (PolicyEditor form = new PolicyEditor())
            {
                form.BindPolicy(AppData.SelectedPolicy);

                // The editor reports changes through PolicyChanged. Each report stores the edited
                // policy in AppData and rebinds the selector, possibly several times while the
                // dialog is open. The subscription is made before ShowDialog, which blocks until
                // the dialog closes.
                form.PolicyChanged += ((o, args) =>
                {
                    AppData.UpdatePolicy(form.Policy);
                    policySelector.BindPolicies();
                });

                form.ShowDialog();
            }
        }

        private void lMakeDefault_LinkClicked(object sender, EventArgs e)
        {
            if (MessageForm.Show(Fence.Properties.Resources.S600012, Fence.Properties.Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) ==
                DialogResult.Yes)
            {
                // The selected policy becomes the default, so the link is disabled: it only
                // applies to a non-default selection.
                AppData.DefaultPolicy = AppData.SelectedPolicy;
                lDefaultProfile.Text = AppData.DefaultPolicy.OriginalName;
                lMakeDefault.Enabled = false;

                policySelector.Refresh();
            }
        }

        private void lSynchronizePolicies_LinkClicked(object sender, EventArgs e)
        {
            // Unsaved changes are saved first if the user agrees. If a save throws
            // LocalDBUnauthorizedAccessException, synchronization is abandoned. If the user
            // answers No, synchronization still runs, without saving.
            if (AppData.SelectedPolicyChanged || AppData.UserPoliciesChanged)
            {
                if (MessageForm.Show(Fence.Properties.Resources.S600400, Fence.Properties.Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    if (AppData.SelectedPolicyChanged)
                    {
                        try
                        {
                            AppData.SaveSelectedPolicyChanges();
                        }
                        catch (LocalDBUnauthorizedAccessException)
                        {
                            return;
                        }
                    }

                    if (AppData.UserPoliciesChanged)
                    {
                        try
                        {
                            AppData.SaveUserPolicies();
                        }
                        catch (LocalDBUnauthorizedAccessException)
                        {
                            return;
                        }
                    }
                }
            }
            // The worker starts before the loading form is created. Its RunWorkerCompleted is
            // posted to the UI thread, and that thread only processes it inside the ShowDialog
            // loop below, by which time _loadingForm is set.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(bwSynchronizer_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSynchronizer_RunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();

            _loadingForm = new LoadingForm();
            _loadingForm.Status = Fence.Properties.Resources.S300100;
            _loadingForm.ShowDialog();
            // ShowDialog returns once RunWorkerCompleted has closed the form, and the form is
            // disposed here.
            _loadingForm.Dispose();
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes. Closing the loading form first lets
        /// lSynchronizePolicies_LinkClicked continue past its ShowDialog call.
        /// </summary>
        private void bwSynchronizer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _loadingForm.Close();

            if (e.Error != null)
            {
                MessageForm.Show(Fence.Properties.Resources.S600401, Fence.Properties.Resources.S200000, MessageFormIcon.Error, MessageFormButtons.OK);
                return;
            }

            // The last sync time is updated only on success. After an error the label keeps its
            // earlier value.
            lTimeLastSync.Values.Text = LocalDB.TimeLastSync;
        }

        private void bwSynchronizer_DoWork(object sender, DoWorkEventArgs e)
        {
            // A failure reaches RunWorkerCompleted as e.Error.
            PolicySynchronizer.Synchronize();
        }

        /// <summary>
        /// Handler for the proxy-settings link. After the dialog, the switch is set to match
        /// whether any proxy address remains, under _isUpdate, so fsProxySettings_CheckedChanged
        /// doesn't reopen the dialog or clear the proxies.
        /// </summary>
        private void bProxySettings_Click(object sender, EventArgs e)
        {
            using (ProxySettings form = new ProxySettings())
            {
                form.ShowDialog();
            }
            _isUpdate = true;
            fsProxySettings.State = AppData.HttpProxyAddress != string.Empty || AppData.HttpsProxyAddress != string.Empty ? SwitchState.On : SwitchState.Off;
            _isUpdate = false;
        }

        /// <summary>
        /// Runs on every layout pass and keeps the default-policy label and the make-default link
        /// in step with AppData.
        /// </summary>
        private void SettingsTab_Layout(object sender, LayoutEventArgs e)
        {
            lMakeDefault.Enabled = AppData.SelectedPolicy != AppData.DefaultPolicy;
            lDefaultProfile.Text = AppData.DefaultPolicy.OriginalName;
        }

        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // The language value goes to the filter at once, before any confirmation: index 0
            // sends 2 and any other index sends 1. Declining the restart does not undo it.
            FilterClass filter = new FilterClass();
            filter.Init();
            filter.Language = cbLanguage.SelectedIndex == 0 ? 2 : 1;
            filter.Disconnect();

            if (MessageForm.Show(Fence.Properties.Resources.S800015, Fence.Properties.Resources.S200001, MessageFormIcon.Information, MessageFormButtons.YesNo) == DialogResult.Yes)
            {
                // Before restarting, unsaved policy changes may be saved. Any exception during
                // that save cancels the restart. If the user declines to save, the restart goes
                // ahead and the changes are not saved.
                if (AppData.SelectedPolicyChanged)
                {

                    if (MessageForm.Show(Fence.Properties.Resources.S500100, Fence.Properties.Resources.S200006, MessageFormIcon.Question, MessageFormButtons.YesNo) == DialogResult.Yes)
                    {
                        try
                        {
                            AppData.SaveSelectedPolicyChanges();
                        }
                        catch
                        {
                            return;
                        }
                    }
                }

                App.Restart();
            }
        }

        private void fsAlarm_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                // No comparison with the stored value here: every user toggle marks the policy
                // changed.
                AppData.Alarm = fsAlarm.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsScreenshots_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dtpOffTime_ValueChanged(object sender, EventArgs e)
        {
            if (_isUpdate)
            {
                return;
            }

            // Same write-through pattern as the switches. The value is stored only when it
            // differs, and the policy is marked dirty only if AppData reports OffTime as changed.
            if (AppData.OffTime != dtpOffTime.Value)
            {
                AppData.OffTime = dtpOffTime.Value;
                if (AppData.IsOffTimeChanged)
                {
                    AppData.SelectedPolicyChanged = true;
                }
            }
        }

        private void cbStandbyMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                // The combo index is cast straight to OffModeType, relying on the item order added
                // in SettingsTab_Load.
                if (AppData.OffMode != (AppData.OffModeType)cbStandbyMode.SelectedIndex)
                {
                    AppData.OffMode = (AppData.OffModeType)cbStandbyMode.SelectedIndex;
                    dtpOffTime.Enabled = AppData.OffMode != AppData.OffModeType.Enable;
                    // The time is reset to midnight on the OLE Automation zero date (1899-12-30),
                    // which the picker accepts and the filter keeps. This fires
                    // dtpOffTime_ValueChanged, which stores it as OffTime.
                    dtpOffTime.Value = DateTime.FromOADate(0);

                    // SelectedPolicyChanged may already be set by dtpOffTime_ValueChanged, which
                    // runs when the picker is reset above.
                    if (AppData.IsOffModeChanged)
                    {
                        AppData.SelectedPolicyChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each of these five handlers flips IsSenderActive on the event sender whose name matches
        /// the one read in SettingsTab_Load, and always marks the policy changed.
        /// </summary>
        private void fsPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                AppData.GetEventSenderByEventName("Local\\B8D7DE41-5A1B-4750-8F7A-2A16263D18F6").IsSenderActive = fsPassword.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsFilterOff_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                AppData.GetEventSenderByEventName("Local\\F50B5783-7A27-411E-BFE6-9D1294B549EE").IsSenderActive = fsFilterOff.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsProfileSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                AppData.GetEventSenderByEventName("Local\\A7DE1649-D2B6-4E93-B4CC-2AFF62449143").IsSenderActive = fsProfileSettings.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsChangeProfile_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                AppData.GetEventSenderByEventName("Local\\6D084018-41AC-4516-A866-6B74BDB94942").IsSenderActive = fsChangeProfile.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        private void fsGroupPolicyChanged_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isUpdate)
            {
                AppData.GetEventSenderByEventName("Local\\CEA4D059-982A-4E82-9624-6D3B2227A3AC").IsSenderActive = fsGroupPolicyChanged.State == SwitchState.On;
                AppData.SelectedPolicyChanged = true;
            }
        }

        /// <summary>
        /// Refreshes the last sync time whenever the content panel is shown or hidden.
        /// </summary>
        private void pContent_VisibleChanged(object sender, EventArgs e)
        {
            lTimeLastSync.Values.Text = Fence.Engine.Modules.LocalDB.TimeLastSync;
        }

        private void OnKeyboardHookMode1(object sender, EventArgs e)
        {
            // Stores the hidden-mode hotkey straight into AppData, also while SettingsTab_Load sets
            // the radio buttons; only the user's choice counts as a change to save.
            AppData.KeySetStealthMode = KeyboardHook.KeySetStealthMode.CtrlShiftN;
            if (!_isUpdate) AppData.SelectedPolicyChanged = true;
        }

        /// <summary>
        /// Same pattern as OnKeyboardHookMode1, with the hotkey for the second radio button.
        /// </summary>
        private void OnKeyboardHookMode2(object sender, EventArgs e)
        {
            AppData.KeySetStealthMode = KeyboardHook.KeySetStealthMode.CtrlS;
            if (!_isUpdate) AppData.SelectedPolicyChanged = true;
        }

        /// <summary>
        /// Same pattern, for the third radio button.
        /// </summary>
        private void OnKeyboardHookMode3(object sender, EventArgs e)
        {
            AppData.KeySetStealthMode = KeyboardHook.KeySetStealthMode.AltShiftS;
            if (!_isUpdate) AppData.SelectedPolicyChanged = true;
        }

        /// <summary>
        /// Same pattern, for the fourth radio button.
        /// </summary>
        private void OnKeyboardHookMode4(object sender, EventArgs e)
        {
            AppData.KeySetStealthMode = KeyboardHook.KeySetStealthMode.CtrlShiftC;
            if (!_isUpdate) AppData.SelectedPolicyChanged = true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the error provider and the tooltip, then the
        /// base control with its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources and layout, and wires every change
        /// handler used above. Load, HelpRequested and Layout for the tab itself are connected near
        /// the end, so SettingsTab_Load runs only after all controls exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsTab));
            this.epUrl = new System.Windows.Forms.ErrorProvider(this.components);
            this.l0 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.rbDefaultBlockPage = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbCustomBlockPage = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbDenyBanner = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lEditPolicy = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lDeletePolicy = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lMakeDefault = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lDefaultProfile = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lSynchronizePolicies = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.linkProxySettings = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.lTimeLastSync = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbLanguage = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.pContent = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbStelsMode4 = new System.Windows.Forms.RadioButton();
            this.rbStelsMode3 = new System.Windows.Forms.RadioButton();
            this.rbStelsMode2 = new System.Windows.Forms.RadioButton();
            this.rbStelsMode1 = new System.Windows.Forms.RadioButton();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbBlockPageUrl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.kryptonLabel12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fsGroupPolicyChanged = new Fence.Controls.FenceSwitch();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fsFilterOff = new Fence.Controls.FenceSwitch();
            this.label22 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fsProfileSettings = new Fence.Controls.FenceSwitch();
            this.fsChangeProfile = new Fence.Controls.FenceSwitch();
            this.fsPassword = new Fence.Controls.FenceSwitch();
            this.cbStandbyMode = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.dtpOffTime = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uControl = new Fence.Controls.ControlPanel();
            this.fsScreenshots = new Fence.Controls.FenceSwitch();
            this.fsAlarm = new Fence.Controls.FenceSwitch();
            this.fsProcessingURL = new Fence.Controls.FenceSwitch();
            this.fsDenyAdvertising = new Fence.Controls.FenceSwitch();
            this.fsProxySettings = new Fence.Controls.FenceSwitch();
            this.fsSafeSearch = new Fence.Controls.FenceSwitch();
            this.policySelector = new Fence.Controls.PolicySelector();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.epUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLanguage)).BeginInit();
            this.pContent.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStandbyMode)).BeginInit();
            this.SuspendLayout();
            // 
            // epUrl
            // 
            this.epUrl.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.epUrl.ContainerControl = this;
            // 
            // l0
            // 
            resources.ApplyResources(this.l0, "l0");
            this.l0.Name = "l0";
            this.l0.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l0.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.l0.Values.Text = resources.GetString("l0.Values.Text");
            // 
            // rbDefaultBlockPage
            // 
            resources.ApplyResources(this.rbDefaultBlockPage, "rbDefaultBlockPage");
            this.rbDefaultBlockPage.Name = "rbDefaultBlockPage";
            this.rbDefaultBlockPage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.rbDefaultBlockPage.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.rbDefaultBlockPage.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.rbDefaultBlockPage.Values.Text = resources.GetString("rbDefaultBlockPage.Values.Text");
            // 
            // rbCustomBlockPage
            // 
            resources.ApplyResources(this.rbCustomBlockPage, "rbCustomBlockPage");
            this.rbCustomBlockPage.Name = "rbCustomBlockPage";
            this.rbCustomBlockPage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.rbCustomBlockPage.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.rbCustomBlockPage.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.rbCustomBlockPage.Values.Text = resources.GetString("rbCustomBlockPage.Values.Text");
            this.rbCustomBlockPage.CheckedChanged += new System.EventHandler(this.rbCustomBlockPage_CheckedChanged);
            // 
            // l2
            // 
            resources.ApplyResources(this.l2, "l2");
            this.l2.Name = "l2";
            this.l2.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l2.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.l2.Values.Text = resources.GetString("l2.Values.Text");
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F);
            this.kryptonLabel1.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // cbDenyBanner
            // 
            resources.ApplyResources(this.cbDenyBanner, "cbDenyBanner");
            this.cbDenyBanner.Name = "cbDenyBanner";
            this.cbDenyBanner.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbDenyBanner.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbDenyBanner.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            this.cbDenyBanner.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cbDenyBanner.Values.Text = resources.GetString("cbDenyBanner.Values.Text");
            this.cbDenyBanner.CheckedChanged += new System.EventHandler(this.cbDenyBanner_CheckedChanged);
            // 
            // lEditPolicy
            // 
            resources.ApplyResources(this.lEditPolicy, "lEditPolicy");
            this.lEditPolicy.Name = "lEditPolicy";
            this.lEditPolicy.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lEditPolicy.OverrideNotVisited.ShortText.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lEditPolicy.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lEditPolicy.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lEditPolicy.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Pixel);
            this.lEditPolicy.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lEditPolicy.Values.Text = resources.GetString("lEditPolicy.Values.Text");
            this.lEditPolicy.LinkClicked += new System.EventHandler(this.lEditPolicy_LinkClicked);
            // 
            // lDeletePolicy
            // 
            resources.ApplyResources(this.lDeletePolicy, "lDeletePolicy");
            this.lDeletePolicy.Name = "lDeletePolicy";
            this.lDeletePolicy.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lDeletePolicy.OverrideNotVisited.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lDeletePolicy.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lDeletePolicy.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lDeletePolicy.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Pixel);
            this.lDeletePolicy.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lDeletePolicy.Values.Text = resources.GetString("lDeletePolicy.Values.Text");
            this.lDeletePolicy.LinkClicked += new System.EventHandler(this.lDeletePolicy_LinkClicked);
            // 
            // lMakeDefault
            // 
            resources.ApplyResources(this.lMakeDefault, "lMakeDefault");
            this.lMakeDefault.Name = "lMakeDefault";
            this.lMakeDefault.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lMakeDefault.OverrideNotVisited.ShortText.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lMakeDefault.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lMakeDefault.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lMakeDefault.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Pixel);
            this.lMakeDefault.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lMakeDefault.Values.Text = resources.GetString("lMakeDefault.Values.Text");
            this.lMakeDefault.LinkClicked += new System.EventHandler(this.lMakeDefault_LinkClicked);
            // 
            // l1
            // 
            resources.ApplyResources(this.l1, "l1");
            this.l1.Name = "l1";
            this.l1.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            this.l1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.l1.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.l1.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.l1.Values.Text = resources.GetString("l1.Values.Text");
            // 
            // lDefaultProfile
            // 
            resources.ApplyResources(this.lDefaultProfile, "lDefaultProfile");
            this.lDefaultProfile.Name = "lDefaultProfile";
            this.lDefaultProfile.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            this.lDefaultProfile.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lDefaultProfile.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.lDefaultProfile.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lDefaultProfile.Values.Text = resources.GetString("lDefaultProfile.Values.Text");
            // 
            // lSynchronizePolicies
            // 
            resources.ApplyResources(this.lSynchronizePolicies, "lSynchronizePolicies");
            this.lSynchronizePolicies.Name = "lSynchronizePolicies";
            this.lSynchronizePolicies.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lSynchronizePolicies.OverrideNotVisited.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lSynchronizePolicies.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lSynchronizePolicies.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lSynchronizePolicies.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Pixel);
            this.lSynchronizePolicies.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lSynchronizePolicies.Values.Text = resources.GetString("lSynchronizePolicies.Values.Text");
            this.lSynchronizePolicies.LinkClicked += new System.EventHandler(this.lSynchronizePolicies_LinkClicked);
            // 
            // linkProxySettings
            // 
            resources.ApplyResources(this.linkProxySettings, "linkProxySettings");
            this.linkProxySettings.Name = "linkProxySettings";
            this.linkProxySettings.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.linkProxySettings.OverrideNotVisited.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.linkProxySettings.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.linkProxySettings.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.linkProxySettings.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Pixel);
            this.linkProxySettings.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.linkProxySettings.Values.Text = resources.GetString("linkProxySettings.Values.Text");
            this.linkProxySettings.LinkClicked += new System.EventHandler(this.bProxySettings_Click);
            // 
            // lTimeLastSync
            // 
            resources.ApplyResources(this.lTimeLastSync, "lTimeLastSync");
            this.lTimeLastSync.Name = "lTimeLastSync";
            this.lTimeLastSync.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            this.lTimeLastSync.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lTimeLastSync.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.lTimeLastSync.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.toolTip1.SetToolTip(this.lTimeLastSync, resources.GetString("lTimeLastSync.ToolTip"));
            this.lTimeLastSync.Values.Text = resources.GetString("lTimeLastSync.Values.Text");
            // 
            // cbLanguage
            // 
            this.cbLanguage.DisplayMember = "Name";
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.DropDownWidth = 121;
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbLanguage.StateActive.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(181)))), ((int)(((byte)(48)))));
            this.cbLanguage.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbLanguage.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.StateNormal.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.StateNormal.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.StateTracking.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbLanguage.ValueMember = "Id";
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // pContent
            // 
            this.pContent.Controls.Add(this.groupBox1);
            this.pContent.Controls.Add(this.kryptonLabel4);
            this.pContent.Controls.Add(this.kryptonLabel7);
            this.pContent.Controls.Add(this.kryptonLabel3);
            this.pContent.Controls.Add(this.kryptonLabel2);
            this.pContent.Controls.Add(this.tabControl1);
            this.pContent.Controls.Add(this.cbStandbyMode);
            this.pContent.Controls.Add(this.dtpOffTime);
            this.pContent.Controls.Add(this.label3);
            this.pContent.Controls.Add(this.label12);
            this.pContent.Controls.Add(this.label10);
            this.pContent.Controls.Add(this.label6);
            this.pContent.Controls.Add(this.label2);
            this.pContent.Controls.Add(this.label1);
            this.pContent.Controls.Add(this.uControl);
            this.pContent.Controls.Add(this.fsScreenshots);
            this.pContent.Controls.Add(this.fsAlarm);
            this.pContent.Controls.Add(this.fsProcessingURL);
            this.pContent.Controls.Add(this.fsDenyAdvertising);
            this.pContent.Controls.Add(this.fsProxySettings);
            this.pContent.Controls.Add(this.fsSafeSearch);
            this.pContent.Controls.Add(this.linkProxySettings);
            this.pContent.Controls.Add(this.lSynchronizePolicies);
            this.pContent.Controls.Add(this.lDefaultProfile);
            this.pContent.Controls.Add(this.lTimeLastSync);
            this.pContent.Controls.Add(this.l1);
            this.pContent.Controls.Add(this.lMakeDefault);
            this.pContent.Controls.Add(this.lDeletePolicy);
            this.pContent.Controls.Add(this.lEditPolicy);
            this.pContent.Controls.Add(this.policySelector);
            this.pContent.Controls.Add(this.kryptonLabel1);
            this.pContent.Controls.Add(this.kryptonLabel6);
            this.pContent.Controls.Add(this.cbLanguage);
            this.pContent.Controls.Add(this.cbDenyBanner);
            resources.ApplyResources(this.pContent, "pContent");
            this.pContent.Name = "pContent";
            this.pContent.VisibleChanged += new System.EventHandler(this.pContent_VisibleChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbStelsMode4);
            this.groupBox1.Controls.Add(this.rbStelsMode3);
            this.groupBox1.Controls.Add(this.rbStelsMode2);
            this.groupBox1.Controls.Add(this.rbStelsMode1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // rbStelsMode4
            // 
            resources.ApplyResources(this.rbStelsMode4, "rbStelsMode4");
            this.rbStelsMode4.Name = "rbStelsMode4";
            this.rbStelsMode4.TabStop = true;
            this.rbStelsMode4.UseVisualStyleBackColor = true;
            this.rbStelsMode4.CheckedChanged += new System.EventHandler(this.OnKeyboardHookMode4);
            // 
            // rbStelsMode3
            // 
            resources.ApplyResources(this.rbStelsMode3, "rbStelsMode3");
            this.rbStelsMode3.Name = "rbStelsMode3";
            this.rbStelsMode3.TabStop = true;
            this.rbStelsMode3.UseVisualStyleBackColor = true;
            this.rbStelsMode3.CheckedChanged += new System.EventHandler(this.OnKeyboardHookMode3);
            // 
            // rbStelsMode2
            // 
            resources.ApplyResources(this.rbStelsMode2, "rbStelsMode2");
            this.rbStelsMode2.Name = "rbStelsMode2";
            this.rbStelsMode2.TabStop = true;
            this.rbStelsMode2.UseVisualStyleBackColor = true;
            this.rbStelsMode2.CheckedChanged += new System.EventHandler(this.OnKeyboardHookMode2);
            // 
            // rbStelsMode1
            // 
            resources.ApplyResources(this.rbStelsMode1, "rbStelsMode1");
            this.rbStelsMode1.Name = "rbStelsMode1";
            this.rbStelsMode1.TabStop = true;
            this.rbStelsMode1.UseVisualStyleBackColor = true;
            this.rbStelsMode1.CheckedChanged += new System.EventHandler(this.OnKeyboardHookMode1);
            // 
            // kryptonLabel4
            // 
            resources.ApplyResources(this.kryptonLabel4, "kryptonLabel4");
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel4.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel4.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.toolTip1.SetToolTip(this.kryptonLabel4, resources.GetString("kryptonLabel4.ToolTip"));
            this.kryptonLabel4.Values.Text = resources.GetString("kryptonLabel4.Values.Text");
            // 
            // kryptonLabel7
            // 
            resources.ApplyResources(this.kryptonLabel7, "kryptonLabel7");
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel7.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel7.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.kryptonLabel7.Values.Text = resources.GetString("kryptonLabel7.Values.Text");
            // 
            // kryptonLabel3
            // 
            resources.ApplyResources(this.kryptonLabel3, "kryptonLabel3");
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel3.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.kryptonLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
            // 
            // kryptonLabel2
            // 
            resources.ApplyResources(this.kryptonLabel2, "kryptonLabel2");
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel2.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel2.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.toolTip1.SetToolTip(this.kryptonLabel2, resources.GetString("kryptonLabel2.ToolTip"));
            this.kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.rbDefaultBlockPage);
            this.tabPage1.Controls.Add(this.l0);
            this.tabPage1.Controls.Add(this.tText);
            this.tabPage1.Controls.Add(this.rbCustomBlockPage);
            this.tabPage1.Controls.Add(this.tbBlockPageUrl);
            this.tabPage1.Controls.Add(this.l2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // tText
            // 
            resources.ApplyResources(this.tText, "tText");
            this.tText.Name = "tText";
            this.tText.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tText.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tText.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tText.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tText.TextChanged += new System.EventHandler(this.tText_TextChanged);
            // 
            // tbBlockPageUrl
            // 
            resources.ApplyResources(this.tbBlockPageUrl, "tbBlockPageUrl");
            this.tbBlockPageUrl.Name = "tbBlockPageUrl";
            this.tbBlockPageUrl.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.tbBlockPageUrl.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tbBlockPageUrl.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tbBlockPageUrl.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tbBlockPageUrl.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbBlockPageUrl.TextChanged += new System.EventHandler(this.tbBlockPageUrl_TextChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.kryptonLabel12);
            this.tabPage2.Controls.Add(this.fsGroupPolicyChanged);
            this.tabPage2.Controls.Add(this.kryptonLabel9);
            this.tabPage2.Controls.Add(this.kryptonLabel10);
            this.tabPage2.Controls.Add(this.kryptonLabel11);
            this.tabPage2.Controls.Add(this.kryptonLabel8);
            this.tabPage2.Controls.Add(this.fsFilterOff);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.fsProfileSettings);
            this.tabPage2.Controls.Add(this.fsChangeProfile);
            this.tabPage2.Controls.Add(this.fsPassword);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // kryptonLabel12
            // 
            resources.ApplyResources(this.kryptonLabel12, "kryptonLabel12");
            this.kryptonLabel12.Name = "kryptonLabel12";
            this.kryptonLabel12.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel12.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.kryptonLabel12.Values.Text = resources.GetString("kryptonLabel12.Values.Text");
            // 
            // fsGroupPolicyChanged
            // 
            resources.ApplyResources(this.fsGroupPolicyChanged, "fsGroupPolicyChanged");
            this.fsGroupPolicyChanged.BackColor = System.Drawing.Color.White;
            this.fsGroupPolicyChanged.ButtonOffText = "Выкл.";
            this.fsGroupPolicyChanged.ButtonOnText = "Вкл.";
            this.fsGroupPolicyChanged.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsGroupPolicyChanged.ButtonsWidth = 55;
            this.fsGroupPolicyChanged.Name = "fsGroupPolicyChanged";
            this.fsGroupPolicyChanged.State = Fence.Engine.Entities.SwitchState.On;
            this.fsGroupPolicyChanged.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsGroupPolicyChanged_CheckedChanged);
            // 
            // kryptonLabel9
            // 
            resources.ApplyResources(this.kryptonLabel9, "kryptonLabel9");
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel9.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.kryptonLabel9.Values.Text = resources.GetString("kryptonLabel9.Values.Text");
            // 
            // kryptonLabel10
            // 
            resources.ApplyResources(this.kryptonLabel10, "kryptonLabel10");
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel10.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.kryptonLabel10.Values.Text = resources.GetString("kryptonLabel10.Values.Text");
            // 
            // kryptonLabel11
            // 
            resources.ApplyResources(this.kryptonLabel11, "kryptonLabel11");
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel11.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.kryptonLabel11.Values.Text = resources.GetString("kryptonLabel11.Values.Text");
            // 
            // kryptonLabel8
            // 
            resources.ApplyResources(this.kryptonLabel8, "kryptonLabel8");
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel8.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.kryptonLabel8.Values.Text = resources.GetString("kryptonLabel8.Values.Text");
            // 
            // fsFilterOff
            // 
            resources.ApplyResources(this.fsFilterOff, "fsFilterOff");
            this.fsFilterOff.BackColor = System.Drawing.Color.White;
            this.fsFilterOff.ButtonOffText = "Выкл.";
            this.fsFilterOff.ButtonOnText = "Вкл.";
            this.fsFilterOff.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsFilterOff.ButtonsWidth = 55;
            this.fsFilterOff.Name = "fsFilterOff";
            this.fsFilterOff.State = Fence.Engine.Entities.SwitchState.On;
            this.fsFilterOff.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsFilterOff_CheckedChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.label22.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.label22.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label22.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.label22.Values.Text = resources.GetString("label22.Values.Text");
            // 
            // fsProfileSettings
            // 
            resources.ApplyResources(this.fsProfileSettings, "fsProfileSettings");
            this.fsProfileSettings.BackColor = System.Drawing.Color.White;
            this.fsProfileSettings.ButtonOffText = "Выкл.";
            this.fsProfileSettings.ButtonOnText = "Вкл.";
            this.fsProfileSettings.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsProfileSettings.ButtonsWidth = 55;
            this.fsProfileSettings.Name = "fsProfileSettings";
            this.fsProfileSettings.State = Fence.Engine.Entities.SwitchState.On;
            this.fsProfileSettings.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsProfileSettings_CheckedChanged);
            // 
            // fsChangeProfile
            // 
            resources.ApplyResources(this.fsChangeProfile, "fsChangeProfile");
            this.fsChangeProfile.BackColor = System.Drawing.Color.White;
            this.fsChangeProfile.ButtonOffText = "Выкл.";
            this.fsChangeProfile.ButtonOnText = "Вкл.";
            this.fsChangeProfile.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsChangeProfile.ButtonsWidth = 55;
            this.fsChangeProfile.Name = "fsChangeProfile";
            this.fsChangeProfile.State = Fence.Engine.Entities.SwitchState.On;
            this.fsChangeProfile.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsChangeProfile_CheckedChanged);
            // 
            // fsPassword
            // 
            resources.ApplyResources(this.fsPassword, "fsPassword");
            this.fsPassword.BackColor = System.Drawing.Color.White;
            this.fsPassword.ButtonOffText = "Выкл.";
            this.fsPassword.ButtonOnText = "Вкл.";
            this.fsPassword.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsPassword.ButtonsWidth = 55;
            this.fsPassword.Name = "fsPassword";
            this.fsPassword.State = Fence.Engine.Entities.SwitchState.On;
            this.fsPassword.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsPassword_CheckedChanged);
            // 
            // cbStandbyMode
            // 
            this.cbStandbyMode.DisplayMember = "Name";
            this.cbStandbyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStandbyMode.DropDownWidth = 121;
            resources.ApplyResources(this.cbStandbyMode, "cbStandbyMode");
            this.cbStandbyMode.Name = "cbStandbyMode";
            this.cbStandbyMode.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbStandbyMode.StateActive.ComboBox.Content.Color1 = System.Drawing.Color.YellowGreen;
            this.cbStandbyMode.StateActive.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(181)))), ((int)(((byte)(48)))));
            this.cbStandbyMode.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbStandbyMode.StateCommon.Item.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.cbStandbyMode.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.StateNormal.ComboBox.Content.Color1 = System.Drawing.Color.Green;
            this.cbStandbyMode.StateNormal.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.StateNormal.Item.Content.ShortText.Color1 = System.Drawing.Color.Green;
            this.cbStandbyMode.StateNormal.Item.Content.ShortText.Color2 = System.Drawing.Color.Green;
            this.cbStandbyMode.StateNormal.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.StateTracking.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbStandbyMode.StateTracking.Item.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.cbStandbyMode.StateTracking.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbStandbyMode.ValueMember = "Id";
            this.cbStandbyMode.SelectedIndexChanged += new System.EventHandler(this.cbStandbyMode_SelectedIndexChanged);
            // 
            // dtpOffTime
            // 
            this.dtpOffTime.CalendarTodayDate = new System.DateTime(2017, 1, 28, 0, 0, 0, 0);
            resources.ApplyResources(this.dtpOffTime, "dtpOffTime");
            this.dtpOffTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpOffTime.Name = "dtpOffTime";
            this.dtpOffTime.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.dtpOffTime.ShowUpDown = true;
            this.dtpOffTime.StateActive.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpOffTime.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpOffTime.StateNormal.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpOffTime.ValueChanged += new System.EventHandler(this.dtpOffTime_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.label3.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.label3.Values.Text = resources.GetString("label3.Values.Text");
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.Gray;
            this.label12.Name = "label12";
            this.label12.UseCompatibleTextRendering = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Name = "label10";
            this.label10.UseCompatibleTextRendering = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Name = "label2";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // uControl
            // 
            this.uControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.uControl, "uControl");
            this.uControl.Name = "uControl";
            // 
            // fsScreenshots
            // 
            resources.ApplyResources(this.fsScreenshots, "fsScreenshots");
            this.fsScreenshots.BackColor = System.Drawing.Color.White;
            this.fsScreenshots.ButtonOffText = "Выкл.";
            this.fsScreenshots.ButtonOnText = "Вкл.";
            this.fsScreenshots.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsScreenshots.ButtonsWidth = 55;
            this.fsScreenshots.Name = "fsScreenshots";
            this.fsScreenshots.State = Fence.Engine.Entities.SwitchState.On;
            this.fsScreenshots.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsScreenshots_CheckedChanged);
            // 
            // fsAlarm
            // 
            resources.ApplyResources(this.fsAlarm, "fsAlarm");
            this.fsAlarm.BackColor = System.Drawing.Color.White;
            this.fsAlarm.ButtonOffText = "Выкл.";
            this.fsAlarm.ButtonOnText = "Вкл.";
            this.fsAlarm.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsAlarm.ButtonsWidth = 55;
            this.fsAlarm.Name = "fsAlarm";
            this.fsAlarm.State = Fence.Engine.Entities.SwitchState.On;
            this.fsAlarm.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsAlarm_CheckedChanged);
            // 
            // fsProcessingURL
            // 
            resources.ApplyResources(this.fsProcessingURL, "fsProcessingURL");
            this.fsProcessingURL.BackColor = System.Drawing.Color.White;
            this.fsProcessingURL.ButtonOffText = "Выкл.";
            this.fsProcessingURL.ButtonOnText = "Вкл.";
            this.fsProcessingURL.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsProcessingURL.ButtonsWidth = 55;
            this.fsProcessingURL.Name = "fsProcessingURL";
            this.fsProcessingURL.State = Fence.Engine.Entities.SwitchState.On;
            this.fsProcessingURL.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsProcessingURL_CheckedChanged);
            // 
            // fsDenyAdvertising
            // 
            resources.ApplyResources(this.fsDenyAdvertising, "fsDenyAdvertising");
            this.fsDenyAdvertising.BackColor = System.Drawing.Color.White;
            this.fsDenyAdvertising.ButtonOffText = "Выкл.";
            this.fsDenyAdvertising.ButtonOnText = "Вкл.";
            this.fsDenyAdvertising.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsDenyAdvertising.ButtonsWidth = 55;
            this.fsDenyAdvertising.Name = "fsDenyAdvertising";
            this.fsDenyAdvertising.State = Fence.Engine.Entities.SwitchState.On;
            this.fsDenyAdvertising.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsDenyAdvertising_CheckedChanged);
            // 
            // fsProxySettings
            // 
            resources.ApplyResources(this.fsProxySettings, "fsProxySettings");
            this.fsProxySettings.BackColor = System.Drawing.Color.White;
            this.fsProxySettings.ButtonOffText = "Выкл.";
            this.fsProxySettings.ButtonOnText = "Вкл.";
            this.fsProxySettings.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsProxySettings.ButtonsWidth = 55;
            this.fsProxySettings.Name = "fsProxySettings";
            this.fsProxySettings.State = Fence.Engine.Entities.SwitchState.On;
            this.fsProxySettings.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsProxySettings_CheckedChanged);
            // 
            // fsSafeSearch
            // 
            resources.ApplyResources(this.fsSafeSearch, "fsSafeSearch");
            this.fsSafeSearch.BackColor = System.Drawing.Color.White;
            this.fsSafeSearch.ButtonOffText = "Выкл.";
            this.fsSafeSearch.ButtonOnText = "Вкл.";
            this.fsSafeSearch.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsSafeSearch.ButtonsWidth = 55;
            this.fsSafeSearch.Name = "fsSafeSearch";
            this.fsSafeSearch.State = Fence.Engine.Entities.SwitchState.On;
            this.fsSafeSearch.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsSafeSearch_CheckedChanged);
            // 
            // policySelector
            // 
            resources.ApplyResources(this.policySelector, "policySelector");
            this.policySelector.BackColor = System.Drawing.Color.White;
            this.policySelector.Name = "policySelector";
            // 
            // kryptonLabel6
            // 
            resources.ApplyResources(this.kryptonLabel6, "kryptonLabel6");
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.kryptonLabel6.StateCommon.ShortText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonLabel6.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.kryptonLabel6.Values.Text = resources.GetString("kryptonLabel6.Values.Text");
            // 
            // SettingsTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pContent);
            this.Name = "SettingsTab";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.SettingsTab_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.pbHelp_Click);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SettingsTab_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.epUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLanguage)).EndInit();
            this.pContent.ResumeLayout(false);
            this.pContent.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStandbyMode)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
