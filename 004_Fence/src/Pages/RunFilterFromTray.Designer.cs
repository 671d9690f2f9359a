namespace Fence.Pages
{
    partial class RunFilterFromTray
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lText;
        private Controls.FenceButton bRun;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bRun = new Fence.Controls.FenceButton();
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
            lTitle.Values.Text = "Фильтр выключен";
            // 
            // lText
            // 
            lText.Location = new System.Drawing.Point(12, 40);
            lText.Name = "lText";
            lText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lText.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lText.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Values.Text = "Включить фильтрацию интернета?";
            // 
            // bRun
            // 
            bRun.Location = new System.Drawing.Point(140, 74);
            bRun.Name = "bRun";
            bRun.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bRun.Size = new System.Drawing.Size(90, 28);
            bRun.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bRun.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bRun.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRun.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bRun.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bRun.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bRun.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRun.Values.Text = "Включить";
            bRun.Click += bRun_Click;
            // 
            // bCancel
            // 
            bCancel.Location = new System.Drawing.Point(238, 74);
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
            bCancel.Click += bCancel_Click;
            // 
            // RunFilterFromTray
            // 
            AcceptButton = bRun;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Включение фильтра";
            ClientSize = new System.Drawing.Size(340, 114);
            Controls.Add(lTitle);
            Controls.Add(lText);
            Controls.Add(bRun);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RunFilterFromTray";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
