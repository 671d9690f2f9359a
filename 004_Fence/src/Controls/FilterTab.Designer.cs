using System;
using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    partial class FilterTab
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
            this.components = new System.ComponentModel.Container();
            this.cs = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.cbCategories = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.cbSchedule = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.uControl = new Fence.Controls.ControlPanel();
            this.pCategories = new System.Windows.Forms.Panel();
            this.pSchedule = new System.Windows.Forms.Panel();
            this.l0 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.sttSimple = new Fence.Controls.SimpleTimeTable();
            this.fttFull = new Fence.Controls.FullTimeTable();
            this.l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.l3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbDynamicLevel = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.l4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fsBlockUncategorized = new Fence.Controls.FenceSwitch();
            this.l5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fsAllowPostQuery = new Fence.Controls.FenceSwitch();
            ((System.ComponentModel.ISupportInitialize)(this.cs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDynamicLevel)).BeginInit();
            this.pSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // cs
            // 
            this.cs.CheckButtons.Add(this.cbCategories);
            this.cs.CheckButtons.Add(this.cbSchedule);
            this.cs.CheckedButton = this.cbCategories;
            this.cs.CheckedButtonChanged += new System.EventHandler(this.cs_CheckedButtonChanged);
            // 
            // cbCategories
            // 
            this.cbCategories.Checked = true;
            this.cbCategories.Location = new System.Drawing.Point(15, 10);
            this.cbCategories.Name = "cbCategories";
            this.cbCategories.Size = new System.Drawing.Size(150, 28);
            StyleViewButton(this.cbCategories);
            this.cbCategories.Values.Text = "Категории сайтов";
            // 
            // cbSchedule
            // 
            this.cbSchedule.Location = new System.Drawing.Point(170, 10);
            this.cbSchedule.Name = "cbSchedule";
            this.cbSchedule.Size = new System.Drawing.Size(170, 28);
            StyleViewButton(this.cbSchedule);
            this.cbSchedule.Values.Text = "Расписание и режимы";
            // 
            // uControl
            // 
            this.uControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uControl.BackColor = System.Drawing.Color.White;
            this.uControl.Location = new System.Drawing.Point(960, 8);
            this.uControl.Name = "uControl";
            this.uControl.Size = new System.Drawing.Size(30, 30);
            // 
            // pCategories
            // 
            this.pCategories.AutoScroll = true;
            this.pCategories.BackColor = System.Drawing.Color.White;
            this.pCategories.Location = new System.Drawing.Point(15, 50);
            this.pCategories.Name = "pCategories";
            this.pCategories.Size = new System.Drawing.Size(975, 500);
            // 
            // pSchedule
            // 
            this.pSchedule.BackColor = System.Drawing.Color.White;
            this.pSchedule.Controls.Add(this.l0);
            this.pSchedule.Controls.Add(this.l1);
            this.pSchedule.Controls.Add(this.sttSimple);
            this.pSchedule.Controls.Add(this.fttFull);
            this.pSchedule.Controls.Add(this.l2);
            this.pSchedule.Controls.Add(this.l3);
            this.pSchedule.Controls.Add(this.cbDynamicLevel);
            this.pSchedule.Controls.Add(this.l4);
            this.pSchedule.Controls.Add(this.fsBlockUncategorized);
            this.pSchedule.Controls.Add(this.l5);
            this.pSchedule.Controls.Add(this.fsAllowPostQuery);
            this.pSchedule.Location = new System.Drawing.Point(15, 50);
            this.pSchedule.Name = "pSchedule";
            this.pSchedule.Size = new System.Drawing.Size(975, 500);
            this.pSchedule.Visible = false;
            // 
            // l0
            // 
            this.l0.Location = new System.Drawing.Point(0, 4);
            this.l0.Name = "l0";
            StyleLabel(this.l0, 16F, System.Drawing.Color.Black);
            this.l0.Values.Text = "Расписание доступа в интернет";
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(0, 30);
            this.l1.Name = "l1";
            StyleLabel(this.l1, 12F, System.Drawing.Color.Gray);
            this.l1.Values.Text = "Белые часы — доступ разрешён, зелёные — запрещён. Слева часы всех дней недели, справа каждый день отдельно.";
            // 
            // sttSimple
            // 
            this.sttSimple.Location = new System.Drawing.Point(0, 60);
            this.sttSimple.Name = "sttSimple";
            this.sttSimple.Size = new System.Drawing.Size(300, 150);
            this.sttSimple.TimeTableChanged += new System.EventHandler<Fence.Controls.TimeTableEventArgs>(this.sttSimple_TimeTableChanged);
            // 
            // fttFull
            // 
            this.fttFull.Location = new System.Drawing.Point(330, 60);
            this.fttFull.Name = "fttFull";
            this.fttFull.Size = new System.Drawing.Size(500, 178);
            this.fttFull.OnTimeTableChanged += new System.EventHandler<Fence.Controls.TimeTableEventArgs>(this.fttFull_OnTimeTableChanged);
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(0, 270);
            this.l2.Name = "l2";
            StyleLabel(this.l2, 16F, System.Drawing.Color.Black);
            this.l2.Values.Text = "Режимы фильтрации";
            // 
            // l3
            // 
            this.l3.Location = new System.Drawing.Point(0, 314);
            this.l3.Name = "l3";
            StyleLabel(this.l3, 13F, System.Drawing.Color.Black);
            this.l3.Values.Text = "Уровень проверки динамического содержимого:";
            // 
            // cbDynamicLevel
            // 
            this.cbDynamicLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDynamicLevel.DropDownWidth = 150;
            this.cbDynamicLevel.Items.AddRange(new object[] {
            "Выключена",
            "Низкий",
            "Средний",
            "Высокий"});
            this.cbDynamicLevel.Location = new System.Drawing.Point(420, 310);
            this.cbDynamicLevel.Name = "cbDynamicLevel";
            this.cbDynamicLevel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbDynamicLevel.Size = new System.Drawing.Size(150, 25);
            this.cbDynamicLevel.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbDynamicLevel.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbDynamicLevel.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbDynamicLevel.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbDynamicLevel.SelectedIndexChanged += new System.EventHandler(this.cbDynamicLevel_SelectedIndexChanged);
            // 
            // l4
            // 
            this.l4.Location = new System.Drawing.Point(0, 354);
            this.l4.Name = "l4";
            StyleLabel(this.l4, 13F, System.Drawing.Color.Black);
            this.l4.Values.Text = "Блокировать сайты без категории:";
            // 
            // fsBlockUncategorized
            // 
            this.fsBlockUncategorized.BackColor = System.Drawing.Color.White;
            this.fsBlockUncategorized.ButtonOffText = "Выкл.";
            this.fsBlockUncategorized.ButtonOnText = "Вкл.";
            this.fsBlockUncategorized.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsBlockUncategorized.ButtonsWidth = 55;
            this.fsBlockUncategorized.Location = new System.Drawing.Point(420, 350);
            this.fsBlockUncategorized.Name = "fsBlockUncategorized";
            this.fsBlockUncategorized.State = Fence.Engine.Entities.SwitchState.Off;
            this.fsBlockUncategorized.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsBlockUncategorized_CheckedChanged);
            // 
            // l5
            // 
            this.l5.Location = new System.Drawing.Point(0, 394);
            this.l5.Name = "l5";
            StyleLabel(this.l5, 13F, System.Drawing.Color.Black);
            this.l5.Values.Text = "Разрешить отправку данных на сайты (POST-запросы):";
            // 
            // fsAllowPostQuery
            // 
            this.fsAllowPostQuery.BackColor = System.Drawing.Color.White;
            this.fsAllowPostQuery.ButtonOffText = "Выкл.";
            this.fsAllowPostQuery.ButtonOnText = "Вкл.";
            this.fsAllowPostQuery.ButtonsNames = Fence.Controls.FenceSwitchButtonNames.OnOff;
            this.fsAllowPostQuery.ButtonsWidth = 55;
            this.fsAllowPostQuery.Location = new System.Drawing.Point(420, 390);
            this.fsAllowPostQuery.Name = "fsAllowPostQuery";
            this.fsAllowPostQuery.State = Fence.Engine.Entities.SwitchState.Off;
            this.fsAllowPostQuery.CheckedChanged += new Fence.Controls.CheckedChangedEventHandler(this.fsAllowPostQuery_CheckedChanged);
            // 
            // FilterTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pCategories);
            this.Controls.Add(this.pSchedule);
            this.Controls.Add(this.cbSchedule);
            this.Controls.Add(this.cbCategories);
            this.Controls.Add(this.uControl);
            this.Name = "FilterTab";
            this.Size = new System.Drawing.Size(1000, 560);
            this.Load += new System.EventHandler(this.FilterTab_Load);
            this.ParentChanged += new System.EventHandler(this.FilterTab_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDynamicLevel)).EndInit();
            this.pSchedule.ResumeLayout(false);
            this.pSchedule.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The look of JournalTab's view buttons: white to grey, green when checked.
        /// </summary>
        private static void StyleViewButton(KryptonCheckButton button)
        {
            System.Drawing.Color grey = System.Drawing.Color.FromArgb(224, 224, 224);
            System.Drawing.Color green = System.Drawing.Color.FromArgb(154, 205, 51);
            System.Drawing.Color darkGreen = System.Drawing.Color.FromArgb(127, 159, 40);

            button.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            SetBack(button.OverrideDefault.Back, System.Drawing.Color.White, grey, 14);
            SetBack(button.StateNormal.Back, System.Drawing.Color.White, grey, 14);
            SetBack(button.StatePressed.Back, System.Drawing.Color.White, grey, 14);
            SetBack(button.StateTracking.Back, System.Drawing.Color.White, grey, 14);
            SetBack(button.StateCheckedNormal.Back, green, darkGreen, 47);
            SetBack(button.StateCheckedPressed.Back, green, darkGreen, 47);
            SetBack(button.StateCheckedTracking.Back, green, darkGreen, 47);
            SetBorder(button.StateCheckedNormal.Border, darkGreen);
            SetBorder(button.StateCheckedPressed.Border, darkGreen);
            SetBorder(button.StateCheckedTracking.Border, darkGreen);
            button.StateCheckedNormal.Content.ShortText.Color1 = System.Drawing.Color.White;
            button.StateCheckedPressed.Content.ShortText.Color1 = System.Drawing.Color.White;
            button.StateCheckedTracking.Content.ShortText.Color1 = System.Drawing.Color.White;
            button.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            button.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        }

        private static void SetBack(PaletteBack back, System.Drawing.Color color1, System.Drawing.Color color2, int colorStyle)
        {
            back.Color1 = color1;
            back.Color2 = color2;
            back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(colorStyle));
        }

        private static void SetBorder(PaletteBorder border, System.Drawing.Color color)
        {
            border.Color1 = color;
            border.Color2 = color;
            border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        }

        /// <summary>
        /// A label in Tahoma of the given pixel size.
        /// </summary>
        private static void StyleLabel(KryptonLabel label, float size, System.Drawing.Color color)
        {
            label.StateCommon.ShortText.Color1 = color;
            label.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        }

        #endregion

        private KryptonCheckSet cs;
        private KryptonCheckButton cbCategories;
        private KryptonCheckButton cbSchedule;
        private ControlPanel uControl;
        private System.Windows.Forms.Panel pCategories;
        private System.Windows.Forms.Panel pSchedule;
        private KryptonLabel l0;
        private KryptonLabel l1;
        private SimpleTimeTable sttSimple;
        private FullTimeTable fttFull;
        private KryptonLabel l2;
        private KryptonLabel l3;
        private KryptonComboBox cbDynamicLevel;
        private KryptonLabel l4;
        private FenceSwitch fsBlockUncategorized;
        private KryptonLabel l5;
        private FenceSwitch fsAllowPostQuery;
    }
}
