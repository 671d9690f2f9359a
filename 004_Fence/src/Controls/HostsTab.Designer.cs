using System;
using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    partial class HostsTab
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
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gvBlack = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colBlackHost = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colBlackFrom = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colBlackTo = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.gvWhite = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colWhiteHost = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colWhiteFrom = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colWhiteTo = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.bRemoveBlack = new Fence.Controls.FenceButton();
            this.bRemoveWhite = new Fence.Controls.FenceButton();
            this.l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbHost = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbLimited = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.dtpToDate = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.bAddBlack = new Fence.Controls.FenceButton();
            this.bAddWhite = new Fence.Controls.FenceButton();
            this.bExport = new Fence.Controls.FenceButton();
            this.bImport = new Fence.Controls.FenceButton();
            this.uControl = new Fence.Controls.ControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWhite)).BeginInit();
            this.SuspendLayout();
            // 
            // l0
            // 
            this.l0.Location = new System.Drawing.Point(15, 12);
            this.l0.Name = "l0";
            StyleLabel(this.l0, 16F);
            this.l0.Values.Text = "Чёрный список (сайты запрещены)";
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(510, 12);
            this.l1.Name = "l1";
            StyleLabel(this.l1, 16F);
            this.l1.Values.Text = "Белый список (сайты разрешены)";
            // 
            // gvBlack
            // 
            this.gvBlack.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBlackHost,
            this.colBlackFrom,
            this.colBlackTo});
            this.gvBlack.Location = new System.Drawing.Point(15, 40);
            this.gvBlack.Name = "gvBlack";
            this.gvBlack.Size = new System.Drawing.Size(480, 320);
            StyleGrid(this.gvBlack);
            // 
            // colBlackHost
            // 
            this.colBlackHost.HeaderText = "Сайт";
            this.colBlackHost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBlackHost.Width = 200;
            // 
            // colBlackFrom
            // 
            this.colBlackFrom.HeaderText = "Действует с";
            this.colBlackFrom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBlackFrom.Width = 130;
            // 
            // colBlackTo
            // 
            this.colBlackTo.HeaderText = "Действует до";
            this.colBlackTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBlackTo.Width = 130;
            // 
            // gvWhite
            // 
            this.gvWhite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWhiteHost,
            this.colWhiteFrom,
            this.colWhiteTo});
            this.gvWhite.Location = new System.Drawing.Point(510, 40);
            this.gvWhite.Name = "gvWhite";
            this.gvWhite.Size = new System.Drawing.Size(480, 320);
            StyleGrid(this.gvWhite);
            // 
            // colWhiteHost
            // 
            this.colWhiteHost.HeaderText = "Сайт";
            this.colWhiteHost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWhiteHost.Width = 200;
            // 
            // colWhiteFrom
            // 
            this.colWhiteFrom.HeaderText = "Действует с";
            this.colWhiteFrom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWhiteFrom.Width = 130;
            // 
            // colWhiteTo
            // 
            this.colWhiteTo.HeaderText = "Действует до";
            this.colWhiteTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWhiteTo.Width = 130;
            // 
            // bRemoveBlack
            // 
            this.bRemoveBlack.Location = new System.Drawing.Point(15, 368);
            this.bRemoveBlack.Name = "bRemoveBlack";
            this.bRemoveBlack.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bRemoveBlack);
            this.bRemoveBlack.Values.Image = global::Fence.Properties.Resources.I_TRASH;
            this.bRemoveBlack.Values.Text = "Удалить сайт";
            this.bRemoveBlack.Click += new System.EventHandler(this.bRemoveBlack_Click);
            // 
            // bRemoveWhite
            // 
            this.bRemoveWhite.Location = new System.Drawing.Point(510, 368);
            this.bRemoveWhite.Name = "bRemoveWhite";
            this.bRemoveWhite.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bRemoveWhite);
            this.bRemoveWhite.Values.Image = global::Fence.Properties.Resources.I_TRASH;
            this.bRemoveWhite.Values.Text = "Удалить сайт";
            this.bRemoveWhite.Click += new System.EventHandler(this.bRemoveWhite_Click);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(15, 424);
            this.l2.Name = "l2";
            StyleLabel(this.l2, 16F);
            this.l2.Values.Text = "Адрес сайта:";
            // 
            // tbHost
            // 
            this.tbHost.Location = new System.Drawing.Point(125, 421);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(250, 25);
            this.tbHost.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tbHost.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tbHost.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tbHost.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // cbLimited
            // 
            this.cbLimited.Location = new System.Drawing.Point(385, 424);
            this.cbLimited.Name = "cbLimited";
            this.cbLimited.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbLimited.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbLimited.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cbLimited.Values.Text = "действует до";
            this.cbLimited.CheckedChanged += new System.EventHandler(this.cbLimited_CheckedChanged);
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtpToDate.Enabled = false;
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(495, 421);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.dtpToDate.Size = new System.Drawing.Size(150, 25);
            this.dtpToDate.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // bAddBlack
            // 
            this.bAddBlack.Location = new System.Drawing.Point(660, 420);
            this.bAddBlack.Name = "bAddBlack";
            this.bAddBlack.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bAddBlack);
            this.bAddBlack.Values.Text = "В чёрный список";
            this.bAddBlack.Click += new System.EventHandler(this.bAddBlack_Click);
            // 
            // bAddWhite
            // 
            this.bAddWhite.Location = new System.Drawing.Point(830, 420);
            this.bAddWhite.Name = "bAddWhite";
            this.bAddWhite.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bAddWhite);
            this.bAddWhite.Values.Text = "В белый список";
            this.bAddWhite.Click += new System.EventHandler(this.bAddWhite_Click);
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(660, 480);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bExport);
            this.bExport.Values.Text = "Экспорт в файл";
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // bImport
            // 
            this.bImport.Location = new System.Drawing.Point(830, 480);
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bImport);
            this.bImport.Values.Text = "Импорт из файла";
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // uControl
            // 
            this.uControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uControl.BackColor = System.Drawing.Color.White;
            this.uControl.Location = new System.Drawing.Point(960, 8);
            this.uControl.Name = "uControl";
            this.uControl.Size = new System.Drawing.Size(30, 30);
            // 
            // HostsTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.l0);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.gvBlack);
            this.Controls.Add(this.gvWhite);
            this.Controls.Add(this.bRemoveBlack);
            this.Controls.Add(this.bRemoveWhite);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.tbHost);
            this.Controls.Add(this.cbLimited);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.bAddBlack);
            this.Controls.Add(this.bAddWhite);
            this.Controls.Add(this.bExport);
            this.Controls.Add(this.bImport);
            this.Controls.Add(this.uControl);
            this.Name = "HostsTab";
            this.Size = new System.Drawing.Size(1000, 560);
            this.Load += new System.EventHandler(this.HostsTab_Load);
            this.ParentChanged += new System.EventHandler(this.HostsTab_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gvBlack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWhite)).EndInit();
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
        private KryptonLabel l1;
        private KryptonDataGridView gvBlack;
        private KryptonDataGridViewTextBoxColumn colBlackHost;
        private KryptonDataGridViewTextBoxColumn colBlackFrom;
        private KryptonDataGridViewTextBoxColumn colBlackTo;
        private KryptonDataGridView gvWhite;
        private KryptonDataGridViewTextBoxColumn colWhiteHost;
        private KryptonDataGridViewTextBoxColumn colWhiteFrom;
        private KryptonDataGridViewTextBoxColumn colWhiteTo;
        private FenceButton bRemoveBlack;
        private FenceButton bRemoveWhite;
        private KryptonLabel l2;
        private KryptonTextBox tbHost;
        private KryptonCheckBox cbLimited;
        private KryptonDateTimePicker dtpToDate;
        private FenceButton bAddBlack;
        private FenceButton bAddWhite;
        private FenceButton bExport;
        private FenceButton bImport;
        private ControlPanel uControl;
    }
}
