namespace Fence.Pages
{
    partial class PolicyEditor
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lName;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lBase;
        private Controls.FenceButton bOK;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lBase = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            bOK = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lName
            // 
            lName.Location = new System.Drawing.Point(12, 14);
            lName.Name = "lName";
            lName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lName.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lName.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lName.Values.Text = "Название профиля:";
            // 
            // tName
            // 
            tName.Location = new System.Drawing.Point(12, 38);
            tName.MaxLength = 64;
            tName.Name = "tName";
            tName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tName.Size = new System.Drawing.Size(336, 22);
            tName.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lBase
            // 
            lBase.Location = new System.Drawing.Point(12, 68);
            lBase.Name = "lBase";
            lBase.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lBase.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            lBase.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lBase.Values.Text = "Новый профиль будет копией профиля «{0}».";
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(160, 98);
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
            bOK.Values.Text = "Создать";
            bOK.Click += bOK_Click;
            // 
            // bCancel
            // 
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(258, 98);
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
            // PolicyEditor
            // 
            AcceptButton = bOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Новый профиль";
            ClientSize = new System.Drawing.Size(360, 138);
            Controls.Add(lName);
            Controls.Add(tName);
            Controls.Add(lBase);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PolicyEditor";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
