namespace Fence.Pages
{
    partial class FileTypeSwitchEditor
    {
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lExtension;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tExtension;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDescription;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tDescription;
        private Controls.FenceButton bOK;
        private Controls.FenceButton bCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lGroup = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lExtension = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tExtension = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lDescription = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tDescription = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            bOK = new Fence.Controls.FenceButton();
            bCancel = new Fence.Controls.FenceButton();
            SuspendLayout();
            // 
            // lGroup
            // 
            lGroup.Location = new System.Drawing.Point(12, 14);
            lGroup.Name = "lGroup";
            lGroup.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lGroup.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lGroup.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lGroup.Values.Text = "Группа файлов: {0}";
            // 
            // lExtension
            // 
            lExtension.Location = new System.Drawing.Point(12, 45);
            lExtension.Name = "lExtension";
            lExtension.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lExtension.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lExtension.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lExtension.Values.Text = "Расширение:";
            // 
            // tExtension
            // 
            tExtension.Location = new System.Drawing.Point(104, 42);
            tExtension.MaxLength = 32;
            tExtension.Name = "tExtension";
            tExtension.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tExtension.Size = new System.Drawing.Size(244, 22);
            tExtension.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // lDescription
            // 
            lDescription.Location = new System.Drawing.Point(12, 73);
            lDescription.Name = "lDescription";
            lDescription.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            lDescription.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            lDescription.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            lDescription.Values.Text = "Описание:";
            // 
            // tDescription
            // 
            tDescription.Location = new System.Drawing.Point(104, 70);
            tDescription.MaxLength = 128;
            tDescription.Name = "tDescription";
            tDescription.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            tDescription.Size = new System.Drawing.Size(244, 22);
            tDescription.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F);
            // 
            // bOK
            // 
            bOK.Location = new System.Drawing.Point(160, 106);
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
            bOK.Click += bOK_Click;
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
            // FileTypeSwitchEditor
            // 
            AcceptButton = bOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            // Set before ClientSize: Mono keeps the window size, not the client size, when the caption appears.
            Text = "Новое расширение";
            ClientSize = new System.Drawing.Size(360, 146);
            Controls.Add(lGroup);
            Controls.Add(lExtension);
            Controls.Add(tExtension);
            Controls.Add(lDescription);
            Controls.Add(tDescription);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FileTypeSwitchEditor";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
