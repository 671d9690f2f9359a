namespace Fence.Pages
{
    partial class ConfirmationForm
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lText;
        private Controls.FenceButton bCheck;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bCheck = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lText
            // 
            lText.AutoSize = false;
            lText.Location = new System.Drawing.Point(12, 12);
            lText.Name = "lText";
            lText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lText.Size = new System.Drawing.Size(310, 84);
            lText.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lText.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Values.Text = "На адрес {0} отправлено письмо со ссылкой для подтверждения учетной записи.\n\nПерейдите по ссылке из письма, затем нажмите «Проверить».";
            // 
            // bCheck
            // 
            bCheck.Location = new System.Drawing.Point(160, 106);
            bCheck.Name = "bCheck";
            bCheck.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bCheck.Size = new System.Drawing.Size(90, 28);
            bCheck.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bCheck.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bCheck.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCheck.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bCheck.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bCheck.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bCheck.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCheck.Values.Text = "Проверить";
            bCheck.Click += bCheck_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(258, 106);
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
            // ConfirmationForm
            // 
            AcceptButton = bCheck;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Подтверждение учетной записи";
            ClientSize = new System.Drawing.Size(360, 146);
            Controls.Add(lText);
            Controls.Add(bCheck);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmationForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
