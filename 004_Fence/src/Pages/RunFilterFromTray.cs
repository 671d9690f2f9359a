using System;
using System.Windows.Forms;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Всплывающее окно включения фильтра: a right click on the tray icon opens it while the
    /// filter is off.
    /// </summary>
    public partial class RunFilterFromTray : TrayPopupForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public RunFilterFromTray()
        {
            InitializeComponent();
        }

        private void bRun_Click(object sender, EventArgs e)
        {
            // AppData.RunFilter does nothing without a valid licence.
            if (!AppData.LicenseValid)
            {
                MessageForm.Show("Лицензия не активна, фильтр не может быть включен.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            AppData.RunFilter();

            Close();
        }
    }
}
