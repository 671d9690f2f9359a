namespace Fence.Pages
{
    partial class OpenFromTray
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPassword;
        private Controls.FenceButton bOpen;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lPassword = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bOpen = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lTitle
            // 
            lTitle.Location = new System.Drawing.Point(12, 12);
            lTitle.Name = "lTitle";
            lTitle.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lTitle.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lTitle.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lTitle.Values.Text = "Введите пароль, чтобы открыть программу";
            // 
            // lPassword
            // 
            lPassword.Location = new System.Drawing.Point(12, 45);
            lPassword.Name = "lPassword";
            lPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lPassword.Values.Text = "Пароль:";
            // 
            // tPassword
            // 
            tPassword.Location = new System.Drawing.Point(76, 42);
            tPassword.Name = "tPassword";
            tPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tPassword.Size = new System.Drawing.Size(272, 22);
            tPassword.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            tPassword.TabIndex = 0;
            tPassword.UseSystemPasswordChar = true;
            // 
            // bOpen
            // 
            bOpen.Location = new System.Drawing.Point(160, 78);
            bOpen.Name = "bOpen";
            bOpen.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bOpen.Size = new System.Drawing.Size(90, 28);
            bOpen.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bOpen.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bOpen.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bOpen.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bOpen.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bOpen.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bOpen.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bOpen.TabIndex = 1;
            bOpen.Values.Text = "Открыть";
            bOpen.Click += bOpen_Click;
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(258, 78);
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
            bCancel.TabIndex = 2;
            bCancel.Values.Text = "Отмена";
            bCancel.Click += bCancel_Click;
            // 
            // OpenFromTray
            // 
            AcceptButton = bOpen;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Открытие программы";
            ClientSize = new System.Drawing.Size(360, 118);
            Controls.Add(lTitle);
            Controls.Add(lPassword);
            Controls.Add(tPassword);
            Controls.Add(bOpen);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OpenFromTray";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
