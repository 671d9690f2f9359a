/*
 * Gives this installation a licence, either by activating a card from its number and password or
 * by choosing one of the account's licences, through GateClient calls keyed by AppData.FilterGuid.
 * Once shown, the form fetches the account's licences into _licenses and adds one combo line per
 * licence in the same order, so a selected index is also an index into _licenses. Either
 * successful answer sets DialogResult to OK, which closes the modal form; any other answer becomes
 * a message and the form stays open for another try.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно активации: Main shows it while the licence is not valid. The installation gets a
    /// licence either by activating a card or by taking one of the account's licences; the form
    /// closes with OK when the server has done either, and shows the server's refusal otherwise.
    /// </summary>
    public partial class ActivationForm : FenceForm
    {
        /// <summary>
        /// Лицензии учетной записи, в порядке списка
        /// </summary>
        private List<Fence.Engine.Entities.License> _licenses = new List<Fence.Engine.Entities.License>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public ActivationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading waits until the window is visible, so the user sees the form with a wait cursor
        /// while the blocking request runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            LoadLicenses();
        }

        /// <summary>
        /// Fills the list with the account's licences.
        /// </summary>
        private void LoadLicenses()
        {
            // Clearing first keeps stale lines out of the list.
            cbLicenses.Items.Clear();

            Cursor = Cursors.WaitCursor;
            // The call blocks the UI thread until the server answers and replaces _licenses
            // through its out parameter.
            RequestResult result = GateClient.GetLicenses(AppData.FilterGuid, out _licenses);
            Cursor = Cursors.Default;

            if (result != RequestResult.Done)
            {
                // Emptying the list on failure makes Count zero, so the controls below stay
                // disabled and nothing can be picked.
                _licenses.Clear();
                lLicensesState.Text = result == RequestResult.NetworkError
                    ? "Нет связи с сервером, список лицензий не получен."
                    : "Не удалось получить список лицензий.";
            }
            else if (_licenses.Count == 0)
            {
                lLicensesState.Text = "У учетной записи нет лицензий.";
            }
            else
            {
                foreach (Fence.Engine.Entities.License license in _licenses)
                {
                    cbLicenses.Items.Add(String.Format("Лицензия № {0}: {1} дн., свободно мест {2} из {3}", license.Id, license.WorkDays, license.SlotsLeft, license.SlotsCount));
                }
                // Preselecting the first line means the choose button always has a valid index
                // once it is enabled.
                cbLicenses.SelectedIndex = 0;
                lLicensesState.Text = string.Empty;
            }

            // Both controls start disabled in the designer and are enabled only when at least one
            // licence arrived.
            cbLicenses.Enabled = _licenses.Count > 0;
            bSetLicense.Enabled = _licenses.Count > 0;
        }

        private void bActivate_Click(object sender, EventArgs e)
        {
            // Both fields are trimmed before the check and before sending, so whitespace-only
            // input counts as empty and " 123 " is sent as "123". Enter also lands here, since
            // this button is the AcceptButton.
            if (tNumber.Text.Trim().Length == 0 || tPassword.Text.Trim().Length == 0)
            {
                MessageForm.Show("Укажите номер и пароль карты.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            Cursor = Cursors.WaitCursor;
            ActivationRequestResult result = GateClient.ActivateCard(AppData.FilterGuid, tNumber.Text.Trim(), tPassword.Text.Trim());
            Cursor = Cursors.Default;

            if (result == ActivationRequestResult.Done)
            {
                // Setting DialogResult closes the modal form and tells the caller a licence was
                // obtained.
                DialogResult = DialogResult.OK;
                return;
            }

            MessageForm.Show(GetActivationMessage(result), Text, MessageFormIcon.Error, MessageFormButtons.OK);
        }

        private void bSetLicense_Click(object sender, EventArgs e)
        {
            if (cbLicenses.SelectedIndex < 0)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            // The selected index addresses _licenses directly, which holds only while combo lines
            // and licences stay in the same order.
            SetLicenseResult result = GateClient.SetLicense(AppData.FilterGuid, _licenses[cbLicenses.SelectedIndex].Id);
            Cursor = Cursors.Default;

            if (result == SetLicenseResult.Done)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            MessageForm.Show(GetSetLicenseMessage(result), Text, MessageFormIcon.Error, MessageFormButtons.OK);
        }

        /// <summary>
        /// The meaning of the server's answer to a card activation.
        /// </summary>
        private static string GetActivationMessage(ActivationRequestResult result)
        {
            // Any value not listed here falls to the generic retry-later text.
            switch (result)
            {
                case ActivationRequestResult.WrongNumberPassword:
                    return "Неверный номер или пароль карты.";
                case ActivationRequestResult.CardAlreadyActivated:
                    return "Эта карта уже активирована.";
                case ActivationRequestResult.DeletedGuid:
                    return "Эта установка программы удалена на сервере.";
                case ActivationRequestResult.WrongGuid:
                    return "Сервер не знает эту установку программы.";
                case ActivationRequestResult.AnonymousGuid:
                    return "Установка программы не привязана к учетной записи.";
                case ActivationRequestResult.CardForAnotherProductType:
                    return "Карта предназначена для другого продукта.";
                case ActivationRequestResult.CardExpired:
                    return "Срок действия карты истек.";
                case ActivationRequestResult.OccupiedGuid:
                    return "К этой установке программы уже привязана лицензия.";
                case ActivationRequestResult.NetworkError:
                    return "Нет связи с сервером. Проверьте подключение к интернету и настройки прокси.";
                default:
                    return "Сервер не смог выполнить запрос. Повторите попытку позже.";
            }
        }

        /// <summary>
        /// The meaning of the server's answer to the choice of a licence.
        /// </summary>
        private static string GetSetLicenseMessage(SetLicenseResult result)
        {
            switch (result)
            {
                case SetLicenseResult.NoLicense:
                    return "Лицензия не найдена.";
                case SetLicenseResult.WrongGuid:
                    return "Сервер не знает эту установку программы.";
                case SetLicenseResult.LicenseExpired:
                    return "Срок действия лицензии истек.";
                case SetLicenseResult.NoSlots:
                    return "В лицензии не осталось свободных мест.";
                case SetLicenseResult.NetworkError:
                    return "Нет связи с сервером. Проверьте подключение к интернету и настройки прокси.";
                default:
                    return "Сервер не смог выполнить запрос. Повторите попытку позже.";
            }
        }
    }
}
