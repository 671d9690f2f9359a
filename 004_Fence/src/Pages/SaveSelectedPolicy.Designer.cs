namespace Fence.Pages
{
    partial class SaveSelectedPolicy
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lText;
        private Controls.FenceButton bYes;
        private Controls.FenceButton bNo;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bYes = new Fence.Controls.FenceButton();
            bNo = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lText
            // 
            lText.AutoSize = false;
            lText.Location = new System.Drawing.Point(12, 14);
            lText.Name = "lText";
            lText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lText.Size = new System.Drawing.Size(310, 66);
            lText.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lText.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Values.Text = "Выбран профиль «{0}», а сейчас действует профиль «{1}».\nСохранить выбранный профиль?";
            // 
            // bYes
            // 
            bYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            bYes.Location = new System.Drawing.Point(140, 92);
            bYes.Name = "bYes";
            bYes.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bYes.Size = new System.Drawing.Size(100, 28);
            bYes.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bYes.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bYes.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bYes.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bYes.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bYes.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bYes.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bYes.Values.Text = "Сохранить";
            // 
            // bNo
            // 
            bNo.DialogResult = System.Windows.Forms.DialogResult.No;
            bNo.Location = new System.Drawing.Point(248, 92);
            bNo.Name = "bNo";
            bNo.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bNo.Size = new System.Drawing.Size(100, 28);
            bNo.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bNo.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bNo.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bNo.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bNo.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bNo.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bNo.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bNo.Values.Text = "Не сохранять";
            // 
            // SaveSelectedPolicy
            // 
            AcceptButton = bYes;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Сохранение профиля";
            ClientSize = new System.Drawing.Size(360, 132);
            Controls.Add(lText);
            Controls.Add(bYes);
            Controls.Add(bNo);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SaveSelectedPolicy";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
