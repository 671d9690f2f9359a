namespace Fence.Pages
{
    partial class ProxySettings
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttp;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttpHost;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tHttpHost;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttpPort;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tHttpPort;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttps;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttpsHost;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tHttpsHost;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHttpsPort;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tHttpsPort;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHint;
        private Controls.FenceButton bOK;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lHttp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lHttpHost = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tHttpHost = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lHttpPort = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tHttpPort = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lHttps = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lHttpsHost = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tHttpsHost = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lHttpsPort = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tHttpsPort = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lHint = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bOK = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lHttp
            // 
            lHttp.Location = new System.Drawing.Point(12, 12);
            lHttp.Name = "lHttp";
            lHttp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttp.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttp.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lHttp.Values.Text = "HTTP-прокси";
            // 
            // lHttpHost
            // 
            lHttpHost.Location = new System.Drawing.Point(12, 40);
            lHttpHost.Name = "lHttpHost";
            lHttpHost.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttpHost.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttpHost.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lHttpHost.Values.Text = "Адрес:";
            // 
            // tHttpHost
            // 
            tHttpHost.Location = new System.Drawing.Point(70, 37);
            tHttpHost.Name = "tHttpHost";
            tHttpHost.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tHttpHost.Size = new System.Drawing.Size(170, 22);
            tHttpHost.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lHttpPort
            // 
            lHttpPort.Location = new System.Drawing.Point(250, 40);
            lHttpPort.Name = "lHttpPort";
            lHttpPort.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttpPort.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttpPort.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lHttpPort.Values.Text = "Порт:";
            // 
            // tHttpPort
            // 
            tHttpPort.Location = new System.Drawing.Point(292, 37);
            tHttpPort.MaxLength = 5;
            tHttpPort.Name = "tHttpPort";
            tHttpPort.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tHttpPort.Size = new System.Drawing.Size(56, 22);
            tHttpPort.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lHttps
            // 
            lHttps.Location = new System.Drawing.Point(12, 74);
            lHttps.Name = "lHttps";
            lHttps.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttps.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttps.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lHttps.Values.Text = "HTTPS-прокси";
            // 
            // lHttpsHost
            // 
            lHttpsHost.Location = new System.Drawing.Point(12, 102);
            lHttpsHost.Name = "lHttpsHost";
            lHttpsHost.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttpsHost.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttpsHost.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lHttpsHost.Values.Text = "Адрес:";
            // 
            // tHttpsHost
            // 
            tHttpsHost.Location = new System.Drawing.Point(70, 99);
            tHttpsHost.Name = "tHttpsHost";
            tHttpsHost.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tHttpsHost.Size = new System.Drawing.Size(170, 22);
            tHttpsHost.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lHttpsPort
            // 
            lHttpsPort.Location = new System.Drawing.Point(250, 102);
            lHttpsPort.Name = "lHttpsPort";
            lHttpsPort.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHttpsPort.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHttpsPort.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lHttpsPort.Values.Text = "Порт:";
            // 
            // tHttpsPort
            // 
            tHttpsPort.Location = new System.Drawing.Point(292, 99);
            tHttpsPort.MaxLength = 5;
            tHttpsPort.Name = "tHttpsPort";
            tHttpsPort.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tHttpsPort.Size = new System.Drawing.Size(56, 22);
            tHttpsPort.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lHint
            // 
            lHint.Location = new System.Drawing.Point(12, 134);
            lHint.Name = "lHint";
            lHint.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHint.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            lHint.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lHint.Values.Text = "Оставьте адрес пустым, чтобы не использовать прокси.";
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(160, 164);
            bOK.Name = "bOK";
            bOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bOK.Size = new System.Drawing.Size(90, 28);
            bOK.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bOK.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bOK.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bOK.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bOK.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bOK.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bOK.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bOK.Values.Text = "Сохранить";
            bOK.Click += bOK_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(258, 164);
            bCancel.Name = "bCancel";
            bCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bCancel.Size = new System.Drawing.Size(90, 28);
            bCancel.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bCancel.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bCancel.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bCancel.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.Values.Text = "Отмена";
            // 
            // ProxySettings
            // 
            AcceptButton = bOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Настройки прокси";
            ClientSize = new System.Drawing.Size(360, 204);
            Controls.Add(lHttp);
            Controls.Add(lHttpHost);
            Controls.Add(tHttpHost);
            Controls.Add(lHttpPort);
            Controls.Add(tHttpPort);
            Controls.Add(lHttps);
            Controls.Add(lHttpsHost);
            Controls.Add(tHttpsHost);
            Controls.Add(lHttpsPort);
            Controls.Add(tHttpsPort);
            Controls.Add(lHint);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProxySettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
