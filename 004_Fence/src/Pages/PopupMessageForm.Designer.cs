namespace Fence.Pages
{
    partial class PopupMessageForm
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMessage;
        private Controls.FenceButton bOK;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lHeader = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lMessage = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bOK = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lHeader
            // 
            lHeader.AutoEllipsis = true;
            lHeader.AutoSize = false;
            lHeader.Location = new System.Drawing.Point(12, 12);
            lHeader.Name = "lHeader";
            lHeader.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lHeader.Size = new System.Drawing.Size(300, 18);
            lHeader.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lHeader.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lHeader.Values.Text = "";
            // 
            // lMessage
            // 
            lMessage.AutoSize = false;
            lMessage.Location = new System.Drawing.Point(12, 38);
            lMessage.Name = "lMessage";
            lMessage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lMessage.Size = new System.Drawing.Size(316, 60);
            lMessage.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lMessage.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lMessage.Values.Text = "";
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(238, 110);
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
            bOK.Values.Text = "ОК";
            bOK.Click += bCancel_Click;
            // 
            // PopupMessageForm
            // 
            AcceptButton = bOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bOK;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Сообщение";
            ClientSize = new System.Drawing.Size(340, 150);
            Controls.Add(lHeader);
            Controls.Add(lMessage);
            Controls.Add(bOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PopupMessageForm";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
