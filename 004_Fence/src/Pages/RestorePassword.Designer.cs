namespace Fence.Pages
{
    partial class RestorePassword
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tEmail;
        private Controls.FenceButton bRestore;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lEmail = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bRestore = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lText
            // 
            lText.AutoSize = false;
            lText.Location = new System.Drawing.Point(12, 12);
            lText.Name = "lText";
            lText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lText.Size = new System.Drawing.Size(318, 52);
            lText.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lText.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Values.Text = "Укажите адрес электронной почты учетной записи, на него будет отправлен пароль.";
            // 
            // lEmail
            // 
            lEmail.Location = new System.Drawing.Point(12, 73);
            lEmail.Name = "lEmail";
            lEmail.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lEmail.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lEmail.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lEmail.Values.Text = "E-mail:";
            // 
            // tEmail
            // 
            tEmail.Location = new System.Drawing.Point(70, 70);
            tEmail.Name = "tEmail";
            tEmail.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tEmail.Size = new System.Drawing.Size(278, 22);
            tEmail.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // bRestore
            // 
            bRestore.Location = new System.Drawing.Point(146, 108);
            bRestore.Name = "bRestore";
            bRestore.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bRestore.Size = new System.Drawing.Size(104, 28);
            bRestore.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bRestore.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bRestore.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRestore.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bRestore.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bRestore.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bRestore.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRestore.Values.Text = "Восстановить";
            bRestore.Click += bRestore_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(258, 108);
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
            // RestorePassword
            // 
            AcceptButton = bRestore;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Восстановление пароля";
            ClientSize = new System.Drawing.Size(360, 148);
            Controls.Add(lText);
            Controls.Add(lEmail);
            Controls.Add(tEmail);
            Controls.Add(bRestore);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RestorePassword";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
