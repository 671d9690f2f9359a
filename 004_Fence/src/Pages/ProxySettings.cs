using System;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Окно настроек прокси: the HTTP and HTTPS proxy of the filter, read and written through
    /// AppData. An empty address means no proxy.
    /// </summary>
    public partial class ProxySettings : FenceForm
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ProxySettings()
        {
            InitializeComponent();

            tHttpHost.Text = AppData.HttpProxyAddress;
            tHttpPort.Text = AppData.HttpProxyAddress != string.Empty ? AppData.HttpProxyPort.ToString() : string.Empty;
            tHttpsHost.Text = AppData.HttpsProxyAddress;
            tHttpsPort.Text = AppData.HttpsProxyAddress != string.Empty ? AppData.HttpsProxyPort.ToString() : string.Empty;
        }

        /// <summary>
        /// Reads the port of a proxy: 0 without an address, otherwise a number from 1 to 65535.
        /// </summary>
        private static bool ReadPort(TextBox host, TextBox port, out UInt16 value)
        {
            value = 0;
            if (host.Text.Trim().Length == 0)
            {
                return true;
            }

            return UInt16.TryParse(port.Text.Trim(), out value) && value > 0;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            UInt16 httpPort, httpsPort;
            if (!ReadPort(tHttpHost, tHttpPort, out httpPort) || !ReadPort(tHttpsHost, tHttpsPort, out httpsPort))
            {
                MessageForm.Show("Укажите порт прокси-сервера числом от 1 до 65535.", "Настройки прокси", MessageFormIcon.Warning, MessageFormButtons.OK);
                return;
            }

            AppData.SetHttpProxy(tHttpHost.Text.Trim(), httpPort);
            AppData.SetHttpsProxy(tHttpsHost.Text.Trim(), httpsPort);

            DialogResult = DialogResult.OK;
        }
    }
}
