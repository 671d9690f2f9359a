using System;
using System.Windows.Forms;
using Fence.Engine.Entities;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Всплывающее окно выключения фильтра: a right click on the tray icon opens it while the
    /// filter is on. The filter is stopped or paused as chosen once the password is right.
    /// </summary>
    public partial class StopFilterFromTray : TrayPopupForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public StopFilterFromTray()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The popup is shown again and again; each time it asks anew.
            if (Visible)
            {
                rbStop.Checked = true;
                tPassword.Text = string.Empty;
                ActiveControl = tPassword;
            }
        }

        private void bStop_Click(object sender, EventArgs e)
        {
            if (!CheckPassword(tPassword))
            {
                return;
            }

            StopFilterVariant variant = StopFilterVariant.Stop;
            if (rbM30.Checked)
            {
                variant = StopFilterVariant.M30;
            }
            else if (rbH1.Checked)
            {
                variant = StopFilterVariant.H1;
            }
            else if (rbShutdown.Checked)
            {
                variant = StopFilterVariant.Shutdown;
            }

            AppData.StopFilter(variant);

            Close();
        }
    }
}
