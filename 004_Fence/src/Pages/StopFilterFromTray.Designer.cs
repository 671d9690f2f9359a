namespace Fence.Pages
{
    partial class StopFilterFromTray
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbStop;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM30;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbH1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbShutdown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPassword;
        private Controls.FenceButton bStop;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            rbStop = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbM30 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbH1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbShutdown = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            lPassword = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bStop = new Fence.Controls.FenceButton();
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
            lTitle.Values.Text = "Фильтр включен";
            // 
            // rbStop
            // 
            rbStop.Checked = true;
            rbStop.Location = new System.Drawing.Point(14, 40);
            rbStop.Name = "rbStop";
            rbStop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbStop.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbStop.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbStop.TabIndex = 1;
            rbStop.Values.Text = "Выключить фильтр";
            // 
            // rbM30
            // 
            rbM30.Location = new System.Drawing.Point(14, 64);
            rbM30.Name = "rbM30";
            rbM30.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbM30.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbM30.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbM30.Values.Text = "Приостановить на 30 минут";
            // 
            // rbH1
            // 
            rbH1.Location = new System.Drawing.Point(14, 88);
            rbH1.Name = "rbH1";
            rbH1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbH1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbH1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbH1.Values.Text = "Приостановить на 1 час";
            // 
            // rbShutdown
            // 
            rbShutdown.Location = new System.Drawing.Point(14, 112);
            rbShutdown.Name = "rbShutdown";
            rbShutdown.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbShutdown.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbShutdown.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbShutdown.Values.Text = "Приостановить до выключения компьютера";
            // 
            // lPassword
            // 
            lPassword.Location = new System.Drawing.Point(12, 147);
            lPassword.Name = "lPassword";
            lPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lPassword.Values.Text = "Пароль:";
            // 
            // tPassword
            // 
            tPassword.Location = new System.Drawing.Point(76, 144);
            tPassword.Name = "tPassword";
            tPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tPassword.Size = new System.Drawing.Size(252, 22);
            tPassword.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            tPassword.TabIndex = 0;
            tPassword.UseSystemPasswordChar = true;
            // 
            // bStop
            // 
            bStop.Location = new System.Drawing.Point(140, 180);
            bStop.Name = "bStop";
            bStop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bStop.Size = new System.Drawing.Size(90, 28);
            bStop.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bStop.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bStop.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bStop.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bStop.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bStop.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bStop.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bStop.TabIndex = 2;
            bStop.Values.Text = "Выключить";
            bStop.Click += bStop_Click;
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(238, 180);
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
            bCancel.TabIndex = 3;
            bCancel.Values.Text = "Отмена";
            bCancel.Click += bCancel_Click;
            // 
            // StopFilterFromTray
            // 
            AcceptButton = bStop;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Выключение фильтра";
            ClientSize = new System.Drawing.Size(340, 220);
            Controls.Add(lTitle);
            Controls.Add(rbStop);
            Controls.Add(rbM30);
            Controls.Add(rbH1);
            Controls.Add(rbShutdown);
            Controls.Add(lPassword);
            Controls.Add(tPassword);
            Controls.Add(bStop);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StopFilterFromTray";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
