namespace Fence.Pages
{
    partial class MessageForm
    {
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lText;
        private System.Windows.Forms.Label lExtra;
        private Controls.FenceButton bOK;
        private Controls.FenceButton bYes;
        private Controls.FenceButton bNo;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pbIcon = new System.Windows.Forms.PictureBox();
            lText = new System.Windows.Forms.Label();
            lExtra = new System.Windows.Forms.Label();
            bOK = new Fence.Controls.FenceButton();
            bYes = new Fence.Controls.FenceButton();
            bNo = new Fence.Controls.FenceButton();
            ((System.ComponentModel.ISupportInitialize)pbIcon).BeginInit();
            SuspendLayout();
            // 
            // pbIcon
            // 
            pbIcon.Location = new System.Drawing.Point(12, 12);
            pbIcon.Name = "pbIcon";
            pbIcon.Size = new System.Drawing.Size(32, 32);
            pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbIcon.TabStop = false;
            // 
            // lText
            // 
            lText.Font = new System.Drawing.Font("Tahoma", 9F);
            lText.Location = new System.Drawing.Point(56, 12);
            lText.Name = "lText";
            // 
            // lExtra
            // 
            lExtra.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lExtra.ForeColor = System.Drawing.Color.DimGray;
            lExtra.Name = "lExtra";
            lExtra.Visible = false;
            // 
            // bOK
            // 
            bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            bOK.Name = "bOK";
            StyleButton(bOK);
            bOK.Values.Text = "ОК";
            // 
            // bYes
            // 
            bYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            bYes.Name = "bYes";
            StyleButton(bYes);
            bYes.Values.Text = "Да";
            // 
            // bNo
            // 
            bNo.DialogResult = System.Windows.Forms.DialogResult.No;
            bNo.Name = "bNo";
            StyleButton(bNo);
            bNo.Values.Text = "Нет";
            // 
            // MessageForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            Controls.Add(pbIcon);
            Controls.Add(lText);
            Controls.Add(lExtra);
            Controls.Add(bOK);
            Controls.Add(bYes);
            Controls.Add(bNo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)pbIcon).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
