using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно подтверждения учетной записи: after the registration the server mails a link to
    /// Email. The user follows it and presses "Проверить"; the form closes with OK once the server
    /// reports the account confirmed.
    /// </summary>
    public partial class ConfirmationForm : FenceForm
    {
        /// <summary>
        /// Адрес электронной почты учетной записи
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ConfirmationForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            lText.Text = String.Format(lText.Text, Email);
        }

        private void bCheck_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            CheckAccountValidationResult result = GateClient.CheckAccountValidation(Email);
            Cursor = Cursors.Default;

            switch (result)
            {
                case CheckAccountValidationResult.Done:
                    DialogResult = DialogResult.OK;
                    break;
                case CheckAccountValidationResult.NotConfirmed:
                    MessageForm.Show("Учетная запись еще не подтверждена. Перейдите по ссылке из письма и повторите проверку.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                    break;
                case CheckAccountValidationResult.NotExists:
                    MessageForm.Show("Учетная запись с таким адресом электронной почты не найдена.", Text, MessageFormIcon.Error, MessageFormButtons.OK);
                    break;
                case CheckAccountValidationResult.NetworkError:
                    MessageForm.Show("Нет связи с сервером. Проверьте подключение к интернету и настройки прокси.", Text, MessageFormIcon.Error, MessageFormButtons.OK);
                    break;
                default:
                    MessageForm.Show("Сервер не смог выполнить запрос. Повторите попытку позже.", Text, MessageFormIcon.Error, MessageFormButtons.OK);
                    break;
            }
        }
    }
}
