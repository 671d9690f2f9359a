namespace Fence.Pages
{
    partial class StopFilter
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbStop;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM30;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbH1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbShutdown;
        private Controls.FenceButton bOK;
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
            bOK = new Fence.Controls.FenceButton();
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
            lTitle.Values.Text = "Как выключить фильтр?";
            // 
            // rbStop
            // 
            rbStop.Checked = true;
            rbStop.Location = new System.Drawing.Point(14, 42);
            rbStop.Name = "rbStop";
            rbStop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbStop.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbStop.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbStop.Values.Text = "Выключить фильтр";
            // 
            // rbM30
            // 
            rbM30.Location = new System.Drawing.Point(14, 66);
            rbM30.Name = "rbM30";
            rbM30.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbM30.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbM30.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbM30.Values.Text = "Приостановить на 30 минут";
            // 
            // rbH1
            // 
            rbH1.Location = new System.Drawing.Point(14, 90);
            rbH1.Name = "rbH1";
            rbH1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbH1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbH1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbH1.Values.Text = "Приостановить на 1 час";
            // 
            // rbShutdown
            // 
            rbShutdown.Location = new System.Drawing.Point(14, 114);
            rbShutdown.Name = "rbShutdown";
            rbShutdown.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            rbShutdown.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbShutdown.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            rbShutdown.Values.Text = "Приостановить до выключения компьютера";
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(140, 152);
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
            bOK.Values.Text = "Выключить";
            bOK.Click += bOK_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(238, 152);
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
            // StopFilter
            // 
            AcceptButton = bOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Выключение фильтра";
            ClientSize = new System.Drawing.Size(340, 192);
            Controls.Add(lTitle);
            Controls.Add(rbStop);
            Controls.Add(rbM30);
            Controls.Add(rbH1);
            Controls.Add(rbShutdown);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StopFilter";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
