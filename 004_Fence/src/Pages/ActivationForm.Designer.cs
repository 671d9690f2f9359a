namespace Fence.Pages
{
    partial class ActivationForm
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lCard;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lNumber;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tNumber;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPassword;
        private Controls.FenceButton bActivate;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lLicenses;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbLicenses;
        private Controls.FenceButton bSetLicense;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lLicensesState;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lCard = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lNumber = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tNumber = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lPassword = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bActivate = new Fence.Controls.FenceButton();
            lLicenses = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            cbLicenses = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            bSetLicense = new Fence.Controls.FenceButton();
            lLicensesState = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bCancel = new Fence.Controls.FenceButton();
            ((System.ComponentModel.ISupportInitialize)cbLicenses).BeginInit();
            SuspendLayout();
            // 
            // lText
            // 
            lText.AutoSize = false;
            lText.Location = new System.Drawing.Point(12, 12);
            lText.Name = "lText";
            lText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lText.Size = new System.Drawing.Size(346, 52);
            lText.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lText.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Values.Text = "Лицензия не активна. Активируйте карту или выберите лицензию из доступных вашей учетной записи.";
            // 
            // lCard
            // 
            lCard.Location = new System.Drawing.Point(12, 76);
            lCard.Name = "lCard";
            lCard.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lCard.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lCard.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lCard.Values.Text = "Активация карты";
            // 
            // lNumber
            // 
            lNumber.Location = new System.Drawing.Point(12, 105);
            lNumber.Name = "lNumber";
            lNumber.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lNumber.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lNumber.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lNumber.Values.Text = "Номер карты:";
            // 
            // tNumber
            // 
            tNumber.Location = new System.Drawing.Point(124, 102);
            tNumber.Name = "tNumber";
            tNumber.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tNumber.Size = new System.Drawing.Size(262, 22);
            tNumber.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lPassword
            // 
            lPassword.Location = new System.Drawing.Point(12, 133);
            lPassword.Name = "lPassword";
            lPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lPassword.Values.Text = "Пароль карты:";
            // 
            // tPassword
            // 
            tPassword.Location = new System.Drawing.Point(124, 130);
            tPassword.Name = "tPassword";
            tPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tPassword.Size = new System.Drawing.Size(262, 22);
            tPassword.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // bActivate
            // 
            bActivate.Location = new System.Drawing.Point(276, 162);
            bActivate.Name = "bActivate";
            bActivate.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bActivate.Size = new System.Drawing.Size(110, 28);
            bActivate.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bActivate.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bActivate.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bActivate.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bActivate.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bActivate.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bActivate.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bActivate.Values.Text = "Активировать";
            bActivate.Click += bActivate_Click;
            // 
            // lLicenses
            // 
            lLicenses.Location = new System.Drawing.Point(12, 206);
            lLicenses.Name = "lLicenses";
            lLicenses.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lLicenses.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lLicenses.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lLicenses.Values.Text = "Лицензии учетной записи";
            // 
            // cbLicenses
            // 
            cbLicenses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbLicenses.Enabled = false;
            cbLicenses.Location = new System.Drawing.Point(12, 235);
            cbLicenses.Name = "cbLicenses";
            cbLicenses.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            cbLicenses.Size = new System.Drawing.Size(256, 22);
            cbLicenses.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // bSetLicense
            // 
            bSetLicense.Enabled = false;
            bSetLicense.Location = new System.Drawing.Point(276, 232);
            bSetLicense.Name = "bSetLicense";
            bSetLicense.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bSetLicense.Size = new System.Drawing.Size(110, 28);
            bSetLicense.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bSetLicense.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bSetLicense.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bSetLicense.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bSetLicense.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            bSetLicense.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bSetLicense.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bSetLicense.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            bSetLicense.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bSetLicense.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bSetLicense.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bSetLicense.Values.Text = "Выбрать";
            bSetLicense.Click += bSetLicense_Click;
            // 
            // lLicensesState
            // 
            lLicensesState.Location = new System.Drawing.Point(12, 266);
            lLicensesState.Name = "lLicensesState";
            lLicensesState.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lLicensesState.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            lLicensesState.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lLicensesState.Values.Text = "";
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(296, 298);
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
            bCancel.Values.Text = "Закрыть";
            // 
            // ActivationForm
            // 
            AcceptButton = bActivate;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Активация лицензии";
            ClientSize = new System.Drawing.Size(398, 338);
            Controls.Add(lText);
            Controls.Add(lCard);
            Controls.Add(lNumber);
            Controls.Add(tNumber);
            Controls.Add(lPassword);
            Controls.Add(tPassword);
            Controls.Add(bActivate);
            Controls.Add(lLicenses);
            Controls.Add(cbLicenses);
            Controls.Add(bSetLicense);
            Controls.Add(lLicensesState);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivationForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)cbLicenses).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
