using System;
using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    partial class SystemConstraintsTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l0 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pTools = new System.Windows.Forms.Panel();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gvProcesses = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colProcess = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.tbProcess = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.bAddProcess = new Fence.Controls.FenceButton();
            this.bRemoveProcess = new Fence.Controls.FenceButton();
            this.l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gvDevices = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colDevice = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colAccess = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.tbDevice = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbAccess = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.bAddDevice = new Fence.Controls.FenceButton();
            this.bRemoveDevice = new Fence.Controls.FenceButton();
            this.uControl = new Fence.Controls.ControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccess)).BeginInit();
            this.SuspendLayout();
            // 
            // l0
            // 
            this.l0.Location = new System.Drawing.Point(15, 12);
            this.l0.Name = "l0";
            StyleLabel(this.l0, 16F);
            this.l0.Values.Text = "Запрет системных средств";
            // 
            // pTools
            // 
            this.pTools.AutoScroll = true;
            this.pTools.BackColor = System.Drawing.Color.White;
            this.pTools.Location = new System.Drawing.Point(15, 45);
            this.pTools.Name = "pTools";
            this.pTools.Size = new System.Drawing.Size(480, 500);
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(510, 12);
            this.l1.Name = "l1";
            StyleLabel(this.l1, 16F);
            this.l1.Values.Text = "Контролируемые приложения";
            // 
            // gvProcesses
            // 
            this.gvProcesses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProcess});
            this.gvProcesses.Location = new System.Drawing.Point(510, 40);
            this.gvProcesses.Name = "gvProcesses";
            this.gvProcesses.Size = new System.Drawing.Size(480, 170);
            StyleGrid(this.gvProcesses);
            // 
            // colProcess
            // 
            this.colProcess.HeaderText = "Приложение";
            this.colProcess.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProcess.Width = 460;
            // 
            // tbProcess
            // 
            this.tbProcess.Location = new System.Drawing.Point(510, 219);
            this.tbProcess.Name = "tbProcess";
            this.tbProcess.Size = new System.Drawing.Size(220, 25);
            this.tbProcess.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tbProcess.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tbProcess.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tbProcess.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // bAddProcess
            // 
            this.bAddProcess.Location = new System.Drawing.Point(740, 218);
            this.bAddProcess.Name = "bAddProcess";
            this.bAddProcess.Size = new System.Drawing.Size(120, 28);
            StyleButton(this.bAddProcess);
            this.bAddProcess.Values.Text = "Добавить";
            this.bAddProcess.Click += new System.EventHandler(this.bAddProcess_Click);
            // 
            // bRemoveProcess
            // 
            this.bRemoveProcess.Location = new System.Drawing.Point(870, 218);
            this.bRemoveProcess.Name = "bRemoveProcess";
            this.bRemoveProcess.Size = new System.Drawing.Size(120, 28);
            StyleButton(this.bRemoveProcess);
            this.bRemoveProcess.Values.Text = "Удалить";
            this.bRemoveProcess.Click += new System.EventHandler(this.bRemoveProcess_Click);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(510, 268);
            this.l2.Name = "l2";
            StyleLabel(this.l2, 16F);
            this.l2.Values.Text = "Устройства";
            // 
            // gvDevices
            // 
            this.gvDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevice,
            this.colAccess});
            this.gvDevices.Location = new System.Drawing.Point(510, 296);
            this.gvDevices.Name = "gvDevices";
            this.gvDevices.Size = new System.Drawing.Size(480, 170);
            StyleGrid(this.gvDevices);
            // 
            // colDevice
            // 
            this.colDevice.HeaderText = "Устройство";
            this.colDevice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevice.Width = 300;
            // 
            // colAccess
            // 
            this.colAccess.HeaderText = "Доступ";
            this.colAccess.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAccess.Width = 160;
            // 
            // tbDevice
            // 
            this.tbDevice.Location = new System.Drawing.Point(510, 475);
            this.tbDevice.Name = "tbDevice";
            this.tbDevice.Size = new System.Drawing.Size(170, 25);
            this.tbDevice.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tbDevice.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tbDevice.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tbDevice.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // cbAccess
            // 
            this.cbAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccess.DropDownWidth = 130;
            this.cbAccess.Location = new System.Drawing.Point(688, 475);
            this.cbAccess.Name = "cbAccess";
            this.cbAccess.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbAccess.Size = new System.Drawing.Size(130, 25);
            this.cbAccess.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbAccess.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbAccess.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbAccess.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // bAddDevice
            // 
            this.bAddDevice.Location = new System.Drawing.Point(826, 474);
            this.bAddDevice.Name = "bAddDevice";
            this.bAddDevice.Size = new System.Drawing.Size(80, 28);
            StyleButton(this.bAddDevice);
            this.bAddDevice.Values.Text = "Добавить";
            this.bAddDevice.Click += new System.EventHandler(this.bAddDevice_Click);
            // 
            // bRemoveDevice
            // 
            this.bRemoveDevice.Location = new System.Drawing.Point(912, 474);
            this.bRemoveDevice.Name = "bRemoveDevice";
            this.bRemoveDevice.Size = new System.Drawing.Size(78, 28);
            StyleButton(this.bRemoveDevice);
            this.bRemoveDevice.Values.Text = "Удалить";
            this.bRemoveDevice.Click += new System.EventHandler(this.bRemoveDevice_Click);
            // 
            // uControl
            // 
            this.uControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uControl.BackColor = System.Drawing.Color.White;
            this.uControl.Location = new System.Drawing.Point(960, 8);
            this.uControl.Name = "uControl";
            this.uControl.Size = new System.Drawing.Size(30, 30);
            // 
            // SystemConstraintsTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.l0);
            this.Controls.Add(this.pTools);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.gvProcesses);
            this.Controls.Add(this.tbProcess);
            this.Controls.Add(this.bAddProcess);
            this.Controls.Add(this.bRemoveProcess);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.gvDevices);
            this.Controls.Add(this.tbDevice);
            this.Controls.Add(this.cbAccess);
            this.Controls.Add(this.bAddDevice);
            this.Controls.Add(this.bRemoveDevice);
            this.Controls.Add(this.uControl);
            this.Name = "SystemConstraintsTab";
            this.Size = new System.Drawing.Size(1000, 560);
            this.Load += new System.EventHandler(this.SystemConstraintsTab_Load);
            this.ParentChanged += new System.EventHandler(this.SystemConstraintsTab_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gvProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccess)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A label in black Tahoma of the given pixel size.
        /// </summary>
        private static void StyleLabel(KryptonLabel label, float size)
        {
            label.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            label.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The look of JournalTab's buttons.
        /// </summary>
        private static void StyleButton(FenceButton button)
        {
            System.Drawing.Color grey = System.Drawing.Color.FromArgb(224, 224, 224);
            System.Drawing.Color blue = System.Drawing.Color.FromArgb(178, 191, 233);

            button.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            SetBack(button.OverrideDefault.Back, blue);
            SetBack(button.OverrideFocus.Back, blue);
            SetBack(button.StateDisabled.Back, grey);
            SetBack(button.StateNormal.Back, grey);
            SetBack(button.StatePressed.Back, System.Drawing.Color.FromArgb(255, 128, 0));
            SetBack(button.StateTracking.Back, blue);
            button.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            button.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
        }

        private static void SetBack(PaletteBack back, System.Drawing.Color color2)
        {
            back.Color1 = System.Drawing.Color.White;
            back.Color2 = color2;
            back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
        }

        /// <summary>
        /// The look of JournalTab's grid: read-only, one selected row, grey headers.
        /// </summary>
        private static void StyleGrid(KryptonDataGridView grid)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            grid.MultiSelect = false;
            grid.PaletteMode = ((ComponentFactory.Krypton.Toolkit.PaletteMode)(9));
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            grid.RowTemplate.Height = 24;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            grid.StandardTab = true;
            grid.StateCommon.Background.Color1 = System.Drawing.Color.White;
            grid.StateCommon.Background.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            grid.StateCommon.DataCell.Content.Color1 = System.Drawing.Color.Black;
            grid.StateCommon.DataCell.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            grid.StateCommon.HeaderColumn.Back.Color1 = System.Drawing.Color.FromArgb(172, 168, 153);
            grid.StateCommon.HeaderColumn.Back.Color2 = System.Drawing.Color.FromArgb(172, 168, 153);
            grid.StateCommon.HeaderColumn.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            grid.StateCommon.HeaderColumn.Content.Color1 = System.Drawing.Color.White;
            grid.StateCommon.HeaderColumn.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            grid.StateSelected.DataCell.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            grid.StateSelected.DataCell.Back.Color2 = System.Drawing.Color.WhiteSmoke;
            grid.StateSelected.DataCell.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
        }

        #endregion

        private KryptonLabel l0;
        private System.Windows.Forms.Panel pTools;
        private KryptonLabel l1;
        private KryptonDataGridView gvProcesses;
        private KryptonDataGridViewTextBoxColumn colProcess;
        private KryptonTextBox tbProcess;
        private FenceButton bAddProcess;
        private FenceButton bRemoveProcess;
        private KryptonLabel l2;
        private KryptonDataGridView gvDevices;
        private KryptonDataGridViewTextBoxColumn colDevice;
        private KryptonDataGridViewTextBoxColumn colAccess;
        private KryptonTextBox tbDevice;
        private KryptonComboBox cbAccess;
        private FenceButton bAddDevice;
        private FenceButton bRemoveDevice;
        private ControlPanel uControl;
    }
}
