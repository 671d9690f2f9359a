namespace Fence.Pages {
    partial class SwitchSet {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows
        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchSet));
            this.pContent = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pHeader = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbEditMode = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lDesc = new System.Windows.Forms.Label();
            this.lTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.bOK = new Controls.FenceButton();
            this.pElements = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.bDelete = new Controls.FenceButton();
            this.bEdit = new Controls.FenceButton();
            this.bAdd = new Controls.FenceButton();
            this.pager = new Controls.Pager();
            ((System.ComponentModel.ISupportInitialize)(this.pContent)).BeginInit();
            this.pContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).BeginInit();
            this.pHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pElements)).BeginInit();
            this.SuspendLayout();
            // 
            // tStart
            // 
            this.tStart.Enabled = true;
            // 
            // pContent
            // 
            resources.ApplyResources(this.pContent, "pContent");
            this.pContent.Controls.Add(this.pHeader);
            this.pContent.Controls.Add(this.bOK);
            this.pContent.Controls.Add(this.pElements);
            this.pContent.Controls.Add(this.bDelete);
            this.pContent.Controls.Add(this.bEdit);
            this.pContent.Controls.Add(this.bAdd);
            this.pContent.Controls.Add(this.pager);
            this.pContent.Name = "pContent";
            this.pContent.StateCommon.Color1 = System.Drawing.Color.Transparent;
            this.pContent.StateCommon.Color2 = System.Drawing.Color.Transparent;
            this.pContent.StateCommon.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.SolidRectangular;
            // 
            // pHeader
            // 
            resources.ApplyResources(this.pHeader, "pHeader");
            this.pHeader.Controls.Add(this.cbEditMode);
            this.pHeader.Controls.Add(this.lDesc);
            this.pHeader.Controls.Add(this.lTitle);
            this.pHeader.Name = "pHeader";
            this.pHeader.StateCommon.Color1 = System.Drawing.Color.Transparent;
            this.pHeader.StateCommon.Color2 = System.Drawing.Color.Transparent;
            this.pHeader.StateCommon.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.SolidRectangular;
            // 
            // cbEditMode
            // 
            resources.ApplyResources(this.cbEditMode, "cbEditMode");
            this.cbEditMode.Name = "cbEditMode";
            this.cbEditMode.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.cbEditMode.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbEditMode.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            this.cbEditMode.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbEditMode.Values.Text = resources.GetString("cbEditMode.Values.Text");
            // 
            // lDesc
            // 
            this.lDesc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lDesc, "lDesc");
            this.lDesc.Name = "lDesc";
            // 
            // lTitle
            // 
            resources.ApplyResources(this.lTitle, "lTitle");
            this.lTitle.Name = "lTitle";
            this.lTitle.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.lTitle.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lTitle.Values.Text = resources.GetString("lTitle.Values.Text");
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.Name = "bOK";
            this.bOK.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bOK.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bOK.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bOK.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bOK.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.bOK.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.bOK.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bOK.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bOK.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bOK.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bOK.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bOK.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bOK.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bOK.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bOK.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bOK.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bOK.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bOK.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bOK.Values.Text = resources.GetString("bOK.Values.Text");
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // pElements
            // 
            resources.ApplyResources(this.pElements, "pElements");
            this.pElements.Name = "pElements";
            this.pElements.StateCommon.Color1 = System.Drawing.Color.White;
            this.pElements.StateCommon.Color2 = System.Drawing.Color.White;
            this.pElements.StateCommon.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.SolidRectangular;
            // 
            // bDelete
            // 
            resources.ApplyResources(this.bDelete, "bDelete");
            this.bDelete.Name = "bDelete";
            this.bDelete.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bDelete.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bDelete.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.bDelete.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bDelete.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Maroon;
            this.bDelete.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Maroon;
            this.bDelete.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bDelete.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bDelete.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bDelete.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bDelete.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bDelete.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bDelete.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bDelete.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bDelete.Values.Image = global::Fence.Properties.Resources.I_DELETE_16;
            this.bDelete.Values.Text = resources.GetString("bDelete.Values.Text");
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bEdit
            // 
            resources.ApplyResources(this.bEdit, "bEdit");
            this.bEdit.Name = "bEdit";
            this.bEdit.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bEdit.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bEdit.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.bEdit.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bEdit.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bEdit.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bEdit.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bEdit.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bEdit.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bEdit.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bEdit.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bEdit.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bEdit.Values.Image = global::Fence.Properties.Resources.I_EDIT_16;
            this.bEdit.Values.Text = resources.GetString("bEdit.Values.Text");
            this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Name = "bAdd";
            this.bAdd.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bAdd.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bAdd.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.bAdd.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bAdd.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bAdd.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bAdd.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bAdd.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bAdd.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bAdd.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bAdd.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bAdd.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedRectangularVertical;
            this.bAdd.Values.Image = global::Fence.Properties.Resources.I_NEW_16;
            this.bAdd.Values.Text = resources.GetString("bAdd.Values.Text");
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // pager
            // 
            this.pager.BackColor = System.Drawing.Color.Transparent;
            this.pager.ItemsCount = 1;
            resources.ApplyResources(this.pager, "pager");
            this.pager.Name = "pager";
            this.pager.PageItems = 6;
            this.pager.PageNumber = 1;
            this.pager.PageChanged += new System.EventHandler<Controls.PageChangedEventArgs>(this.pager_PageChanged);
            // 
            // SwitchSet
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pContent);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwitchSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SwitchSet_FormClosing);
            this.Load += new System.EventHandler(this.SwitchSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pContent)).EndInit();
            this.pContent.ResumeLayout(false);
            this.pContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pHeader)).EndInit();
            this.pHeader.ResumeLayout(false);
            this.pHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pElements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel pContent;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pElements;
        private Controls.FenceButton bOK;
        private Fence.Controls.Pager pager;
        private Controls.FenceButton bAdd;
        private Controls.FenceButton bDelete;
        private Controls.FenceButton bEdit;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbEditMode;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pHeader;
        private System.Windows.Forms.Label lDesc;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lTitle;
    }
}
