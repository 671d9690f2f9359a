/*
 * Checks the trimmed e-mail, calls GateClient.RestorePassword under a wait cursor and maps each
 * result to a message box. Only a Done result sets DialogResult to OK, which closes the modal
 * dialog; every other outcome leaves it open so the user can correct the address or retry.
 */
using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно восстановления пароля: asks the server to send the password of the account with the
    /// e-mail given.
    /// </summary>
    public partial class RestorePassword : FenceForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public RestorePassword()
        {
            InitializeComponent();
        }

        private void bRestore_Click(object sender, EventArgs e)
        {
            // Trimming makes an all-whitespace entry count as empty, so it is rejected before any
            // server call.
            string email = tEmail.Text.Trim();
            if (email.Length == 0)
            {
                MessageForm.Show("Укажите адрес электронной почты учетной записи.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            Cursor = Cursors.WaitCursor;
            // The call returns its result directly, so the click handler waits here until the
            // server answers.
            RestorePasswordResult result = GateClient.RestorePassword(email);
            Cursor = Cursors.Default;

            switch (result)
            {
                case RestorePasswordResult.Done:
                    MessageForm.Show(String.Format("Письмо для восстановления пароля отправлено на адрес {0}.", email), Text, MessageFormIcon.Information, MessageFormButtons.OK);
                    DialogResult = DialogResult.OK;
                    break;
                case RestorePasswordResult.WrongMail:
                    MessageForm.Show("Учетная запись с таким адресом электронной почты не найдена.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                    break;
                case RestorePasswordResult.NetworkError:
                    MessageForm.Show("Нет связи с сервером. Проверьте подключение к интернету и настройки прокси.", Text, MessageFormIcon.Error, MessageFormButtons.OK);
                    break;
                // Any result other than the three named ones ends up here.
                default:
                    MessageForm.Show("Сервер не смог выполнить запрос. Повторите попытку позже.", Text, MessageFormIcon.Error, MessageFormButtons.OK);
                    break;
            }
        }
    }
}
