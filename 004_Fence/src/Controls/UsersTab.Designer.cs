using System;
using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    partial class UsersTab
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
            this.gvGroups = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colGroupName = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colGroupPolicy = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.tbGroup = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.bCreate = new Fence.Controls.FenceButton();
            this.bRename = new Fence.Controls.FenceButton();
            this.bDelete = new Fence.Controls.FenceButton();
            this.lPolicy = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.bSetPolicy = new Fence.Controls.FenceButton();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gvUsers = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colUserName = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.bRemoveUser = new Fence.Controls.FenceButton();
            this.l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbProviders = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbAccounts = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.bAddUser = new Fence.Controls.FenceButton();
            this.uControl = new Fence.Controls.ControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProviders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // l0
            // 
            this.l0.Location = new System.Drawing.Point(15, 12);
            this.l0.Name = "l0";
            StyleLabel(this.l0, 16F);
            this.l0.Values.Text = "Группы пользователей";
            // 
            // gvGroups
            // 
            this.gvGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGroupName,
            this.colGroupPolicy});
            this.gvGroups.Location = new System.Drawing.Point(15, 40);
            this.gvGroups.Name = "gvGroups";
            this.gvGroups.Size = new System.Drawing.Size(480, 320);
            StyleGrid(this.gvGroups);
            this.gvGroups.SelectionChanged += new System.EventHandler(this.gvGroups_SelectionChanged);
            // 
            // colGroupName
            // 
            this.colGroupName.HeaderText = "Группа";
            this.colGroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGroupName.Width = 260;
            // 
            // colGroupPolicy
            // 
            this.colGroupPolicy.HeaderText = "Профиль";
            this.colGroupPolicy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGroupPolicy.Width = 200;
            // 
            // tbGroup
            // 
            this.tbGroup.Location = new System.Drawing.Point(15, 371);
            this.tbGroup.Name = "tbGroup";
            this.tbGroup.Size = new System.Drawing.Size(180, 25);
            this.tbGroup.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.tbGroup.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            this.tbGroup.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.tbGroup.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            // 
            // bCreate
            // 
            this.bCreate.Location = new System.Drawing.Point(205, 370);
            this.bCreate.Name = "bCreate";
            this.bCreate.Size = new System.Drawing.Size(90, 28);
            StyleButton(this.bCreate);
            this.bCreate.Values.Text = "Создать";
            this.bCreate.Click += new System.EventHandler(this.bCreate_Click);
            // 
            // bRename
            // 
            this.bRename.Location = new System.Drawing.Point(300, 370);
            this.bRename.Name = "bRename";
            this.bRename.Size = new System.Drawing.Size(110, 28);
            StyleButton(this.bRename);
            this.bRename.Values.Text = "Переименовать";
            this.bRename.Click += new System.EventHandler(this.bRename_Click);
            // 
            // bDelete
            // 
            this.bDelete.Location = new System.Drawing.Point(415, 370);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(80, 28);
            StyleButton(this.bDelete);
            this.bDelete.Values.Text = "Удалить";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // lPolicy
            // 
            this.lPolicy.Location = new System.Drawing.Point(15, 424);
            this.lPolicy.Name = "lPolicy";
            StyleLabel(this.lPolicy, 13F);
            this.lPolicy.Values.Text = "Выбранный профиль:";
            // 
            // bSetPolicy
            // 
            this.bSetPolicy.Location = new System.Drawing.Point(15, 450);
            this.bSetPolicy.Name = "bSetPolicy";
            this.bSetPolicy.Size = new System.Drawing.Size(280, 28);
            StyleButton(this.bSetPolicy);
            this.bSetPolicy.Values.Text = "Назначить выбранный профиль группе";
            this.bSetPolicy.Click += new System.EventHandler(this.bSetPolicy_Click);
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(510, 12);
            this.l1.Name = "l1";
            StyleLabel(this.l1, 16F);
            this.l1.Values.Text = "Пользователи группы";
            // 
            // gvUsers
            // 
            this.gvUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserName});
            this.gvUsers.Location = new System.Drawing.Point(510, 40);
            this.gvUsers.Name = "gvUsers";
            this.gvUsers.Size = new System.Drawing.Size(480, 240);
            StyleGrid(this.gvUsers);
            // 
            // colUserName
            // 
            this.colUserName.HeaderText = "Пользователь";
            this.colUserName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUserName.Width = 460;
            // 
            // bRemoveUser
            // 
            this.bRemoveUser.Location = new System.Drawing.Point(510, 288);
            this.bRemoveUser.Name = "bRemoveUser";
            this.bRemoveUser.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bRemoveUser);
            this.bRemoveUser.Values.Text = "Убрать из группы";
            this.bRemoveUser.Click += new System.EventHandler(this.bRemoveUser_Click);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(510, 340);
            this.l2.Name = "l2";
            StyleLabel(this.l2, 16F);
            this.l2.Values.Text = "Добавить пользователя";
            // 
            // cbProviders
            // 
            this.cbProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProviders.DropDownWidth = 220;
            this.cbProviders.Location = new System.Drawing.Point(510, 371);
            this.cbProviders.Name = "cbProviders";
            this.cbProviders.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbProviders.Size = new System.Drawing.Size(220, 25);
            this.cbProviders.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbProviders.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbProviders.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbProviders.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbProviders.SelectedIndexChanged += new System.EventHandler(this.cbProviders_SelectedIndexChanged);
            // 
            // cbAccounts
            // 
            this.cbAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccounts.DropDownWidth = 250;
            this.cbAccounts.Location = new System.Drawing.Point(740, 371);
            this.cbAccounts.Name = "cbAccounts";
            this.cbAccounts.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbAccounts.Size = new System.Drawing.Size(250, 25);
            this.cbAccounts.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbAccounts.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbAccounts.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbAccounts.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // bAddUser
            // 
            this.bAddUser.Location = new System.Drawing.Point(830, 406);
            this.bAddUser.Name = "bAddUser";
            this.bAddUser.Size = new System.Drawing.Size(160, 28);
            StyleButton(this.bAddUser);
            this.bAddUser.Values.Text = "Добавить в группу";
            this.bAddUser.Click += new System.EventHandler(this.bAddUser_Click);
            // 
            // uControl
            // 
            this.uControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uControl.BackColor = System.Drawing.Color.White;
            this.uControl.Location = new System.Drawing.Point(960, 8);
            this.uControl.Name = "uControl";
            this.uControl.Size = new System.Drawing.Size(30, 30);
            // 
            // UsersTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.l0);
            this.Controls.Add(this.gvGroups);
            this.Controls.Add(this.tbGroup);
            this.Controls.Add(this.bCreate);
            this.Controls.Add(this.bRename);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.lPolicy);
            this.Controls.Add(this.bSetPolicy);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.gvUsers);
            this.Controls.Add(this.bRemoveUser);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.cbProviders);
            this.Controls.Add(this.cbAccounts);
            this.Controls.Add(this.bAddUser);
            this.Controls.Add(this.uControl);
            this.Name = "UsersTab";
            this.Size = new System.Drawing.Size(1000, 560);
            this.Load += new System.EventHandler(this.UsersTab_Load);
            this.ParentChanged += new System.EventHandler(this.UsersTab_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gvGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProviders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAccounts)).EndInit();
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
        private KryptonDataGridView gvGroups;
        private KryptonDataGridViewTextBoxColumn colGroupName;
        private KryptonDataGridViewTextBoxColumn colGroupPolicy;
        private KryptonTextBox tbGroup;
        private FenceButton bCreate;
        private FenceButton bRename;
        private FenceButton bDelete;
        private KryptonLabel lPolicy;
        private FenceButton bSetPolicy;
        private KryptonLabel l1;
        private KryptonDataGridView gvUsers;
        private KryptonDataGridViewTextBoxColumn colUserName;
        private FenceButton bRemoveUser;
        private KryptonLabel l2;
        private KryptonComboBox cbProviders;
        private KryptonComboBox cbAccounts;
        private FenceButton bAddUser;
        private ControlPanel uControl;
    }
}
