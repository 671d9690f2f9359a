namespace Fence.Pages
{
    partial class AllowResource
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lUrl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lCategories;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPeriod;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbOneTime;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM30;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbH1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbForever;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPassword;
        private Controls.FenceButton bAllow;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lUrl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lCategories = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lPeriod = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            rbOneTime = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbM1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbM30 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbH1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbForever = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            lPassword = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bAllow = new Fence.Controls.FenceButton();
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
            lTitle.Values.Text = "Доступ к ресурсу запрещен";
            // 
            // lUrl
            // 
            lUrl.AutoEllipsis = true;
            lUrl.AutoSize = false;
            lUrl.Location = new System.Drawing.Point(12, 36);
            lUrl.Name = "lUrl";
            lUrl.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lUrl.Size = new System.Drawing.Size(336, 32);
            lUrl.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(45, 62, 123);
            lUrl.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lUrl.Values.Text = "";
            // 
            // lCategories
            // 
            lCategories.AutoEllipsis = true;
            lCategories.AutoSize = false;
            lCategories.Location = new System.Drawing.Point(12, 70);
            lCategories.Name = "lCategories";
            lCategories.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lCategories.Size = new System.Drawing.Size(336, 32);
            lCategories.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            lCategories.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lCategories.Values.Text = "";
            // 
            // lPeriod
            // 
            lPeriod.Location = new System.Drawing.Point(12, 106);
            lPeriod.Name = "lPeriod";
            lPeriod.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lPeriod.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lPeriod.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lPeriod.Values.Text = "Разрешить доступ:";
            // 
            // rbOneTime
            // 
            rbOneTime.Checked = true;
            rbOneTime.Location = new System.Drawing.Point(14, 128);
            rbOneTime.Name = "rbOneTime";
            rbOneTime.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbOneTime.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbOneTime.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbOneTime.TabIndex = 1;
            rbOneTime.Values.Text = "один раз";
            // 
            // rbM1
            // 
            rbM1.Location = new System.Drawing.Point(14, 150);
            rbM1.Name = "rbM1";
            rbM1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbM1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbM1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbM1.Values.Text = "на 1 минуту";
            // 
            // rbM30
            // 
            rbM30.Location = new System.Drawing.Point(14, 172);
            rbM30.Name = "rbM30";
            rbM30.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbM30.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbM30.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbM30.Values.Text = "на 30 минут";
            // 
            // rbH1
            // 
            rbH1.Location = new System.Drawing.Point(14, 194);
            rbH1.Name = "rbH1";
            rbH1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbH1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbH1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbH1.Values.Text = "на 1 час";
            // 
            // rbForever
            // 
            rbForever.Location = new System.Drawing.Point(14, 216);
            rbForever.Name = "rbForever";
            rbForever.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbForever.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbForever.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbForever.Values.Text = "всегда";
            // 
            // lPassword
            // 
            lPassword.Location = new System.Drawing.Point(12, 251);
            lPassword.Name = "lPassword";
            lPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lPassword.Values.Text = "Пароль:";
            // 
            // tPassword
            // 
            tPassword.Location = new System.Drawing.Point(76, 248);
            tPassword.Name = "tPassword";
            tPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tPassword.Size = new System.Drawing.Size(272, 22);
            tPassword.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            tPassword.TabIndex = 0;
            tPassword.UseSystemPasswordChar = true;
            // 
            // bAllow
            // 
            bAllow.Location = new System.Drawing.Point(160, 284);
            bAllow.Name = "bAllow";
            bAllow.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bAllow.Size = new System.Drawing.Size(90, 28);
            bAllow.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bAllow.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bAllow.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bAllow.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bAllow.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bAllow.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bAllow.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bAllow.TabIndex = 2;
            bAllow.Values.Text = "Разрешить";
            bAllow.Click += bAllow_Click;
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(258, 284);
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
            bCancel.Values.Text = "Закрыть";
            bCancel.Click += bCancel_Click;
            // 
            // AllowResource
            // 
            AcceptButton = bAllow;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Заблокированный ресурс";
            ClientSize = new System.Drawing.Size(360, 324);
            Controls.Add(lTitle);
            Controls.Add(lUrl);
            Controls.Add(lCategories);
            Controls.Add(lPeriod);
            Controls.Add(rbOneTime);
            Controls.Add(rbM1);
            Controls.Add(rbM30);
            Controls.Add(rbH1);
            Controls.Add(rbForever);
            Controls.Add(lPassword);
            Controls.Add(tPassword);
            Controls.Add(bAllow);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AllowResource";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
