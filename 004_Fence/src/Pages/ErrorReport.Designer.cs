namespace Fence.Pages
{
    partial class ErrorReport
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tError;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lComment;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tComment;
        private Controls.FenceButton bSend;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tError = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lComment = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tComment = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bSend = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lTitle
            // 
            lTitle.AutoSize = false;
            lTitle.Location = new System.Drawing.Point(12, 12);
            lTitle.Name = "lTitle";
            lTitle.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lTitle.Size = new System.Drawing.Size(400, 36);
            lTitle.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lTitle.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lTitle.Values.Text = "В работе программы произошла ошибка, программа будет закрыта.\nОтправьте, пожалуйста, отчет об ошибке разработчикам.";
            // 
            // tError
            // 
            tError.BackColor = System.Drawing.Color.White;
            tError.Location = new System.Drawing.Point(12, 54);
            tError.Multiline = true;
            tError.Name = "tError";
            tError.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tError.ReadOnly = true;
            tError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tError.Size = new System.Drawing.Size(436, 150);
            tError.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 8.25F);
            tError.TabIndex = 3;
            tError.WordWrap = false;
            // 
            // lComment
            // 
            lComment.Location = new System.Drawing.Point(12, 214);
            lComment.Name = "lComment";
            lComment.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lComment.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lComment.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lComment.Values.Text = "Что вы делали перед ошибкой (необязательно):";
            // 
            // tComment
            // 
            tComment.AcceptsReturn = true;
            tComment.Location = new System.Drawing.Point(12, 236);
            tComment.Multiline = true;
            tComment.Name = "tComment";
            tComment.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tComment.Size = new System.Drawing.Size(436, 64);
            tComment.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            tComment.TabIndex = 0;
            // 
            // bSend
            // 
            bSend.Location = new System.Drawing.Point(218, 314);
            bSend.Name = "bSend";
            bSend.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bSend.Size = new System.Drawing.Size(132, 28);
            bSend.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bSend.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bSend.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bSend.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bSend.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bSend.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bSend.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bSend.TabIndex = 1;
            bSend.Values.Text = "Отправить отчет";
            bSend.Click += bSend_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(358, 314);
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
            bCancel.Values.Text = "Закрыть";
            // 
            // ErrorReport
            // 
            AcceptButton = bSend;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Ошибка программы";
            ClientSize = new System.Drawing.Size(460, 354);
            Controls.Add(lTitle);
            Controls.Add(tError);
            Controls.Add(lComment);
            Controls.Add(tComment);
            Controls.Add(bSend);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ErrorReport";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
