using System;
using System.Windows.Forms;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Всплывающее окно открытия программы: a left click on the tray icon opens it. The main
    /// window is shown once the password is right.
    /// </summary>
    public partial class OpenFromTray : TrayPopupForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public OpenFromTray()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The popup is shown again and again; each time it asks anew.
            if (Visible)
            {
                tPassword.Text = string.Empty;
                ActiveControl = tPassword;
            }
        }

        private void bOpen_Click(object sender, EventArgs e)
        {
            if (!CheckPassword(tPassword))
            {
                return;
            }

            Close();

            App.MainForm.Show();
            App.MainForm.Activate();
        }
    }
}
