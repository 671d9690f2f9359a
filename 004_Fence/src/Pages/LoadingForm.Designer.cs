namespace Fence.Pages
{
    partial class LoadingForm
    {
        private System.Windows.Forms.Panel pContent;
        private System.Windows.Forms.PictureBox pbLoading;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lStatus;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pContent = new System.Windows.Forms.Panel();
            pbLoading = new System.Windows.Forms.PictureBox();
            lStatus = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            pContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbLoading).BeginInit();
            SuspendLayout();
            // 
            // pContent
            // 
            pContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pContent.Controls.Add(pbLoading);
            pContent.Controls.Add(lStatus);
            pContent.Dock = System.Windows.Forms.DockStyle.Fill;
            pContent.Name = "pContent";
            // 
            // pbLoading
            // 
            pbLoading.Image = Fence.Properties.Resources.I_LOADING;
            pbLoading.Location = new System.Drawing.Point(16, 22);
            pbLoading.Name = "pbLoading";
            pbLoading.Size = new System.Drawing.Size(32, 32);
            pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbLoading.TabStop = false;
            // 
            // lStatus
            // 
            lStatus.AutoSize = false;
            lStatus.Location = new System.Drawing.Point(60, 20);
            lStatus.Name = "lStatus";
            lStatus.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lStatus.Size = new System.Drawing.Size(250, 36);
            lStatus.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lStatus.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 10F);
            lStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lStatus.Values.Text = "Подождите...";
            // 
            // LoadingForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(326, 76);
            ControlBox = false;
            Controls.Add(pContent);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "LoadingForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            pContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbLoading).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
