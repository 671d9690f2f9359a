using System;
using ComponentFactory.Krypton.Toolkit;

namespace Fence.Controls
{
    partial class JournalTab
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalTab));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.l0 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cs = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.cbAll = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.cbTopVisited = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.cbDownloads = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.pGrid = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.beLeft = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.beRight = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.beBottom = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.beTop = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.pLoading = new DoubleBufferPanel();
            this.ll1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.ll0 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pbIL = new System.Windows.Forms.PictureBox();
            this.gv = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.trafficPlot = new Fence.Controls.TrafficPlotControl();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.l4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbUsers = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbSources = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.l5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbPeriods = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.bClear = new Fence.Controls.FenceButton();
            this.bShow = new Fence.Controls.FenceButton();
            this.uControl = new Fence.Controls.ControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pGrid)).BeginInit();
            this.pGrid.SuspendLayout();
            this.pLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trafficPlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSources)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriods)).BeginInit();
            this.SuspendLayout();
            // 
            // l0
            // 
            resources.ApplyResources(this.l0, "l0");
            this.l0.Name = "l0";
            this.l0.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l0.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.l0.Values.ExtraText = resources.GetString("l0.Values.ExtraText");
            this.l0.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("l0.Values.ImageTransparentColor")));
            this.l0.Values.Text = resources.GetString("l0.Values.Text");
            // 
            // cs
            // 
            this.cs.CheckButtons.Add(this.cbAll);
            this.cs.CheckButtons.Add(this.cbTopVisited);
            this.cs.CheckButtons.Add(this.cbDownloads);
            this.cs.CheckedButton = this.cbAll;
            this.cs.CheckedButtonChanged += new System.EventHandler(this.cs_CheckedButtonChanged);
            // 
            // cbAll
            // 
            resources.ApplyResources(this.cbAll, "cbAll");
            this.cbAll.Checked = true;
            this.cbAll.Name = "cbAll";
            this.cbAll.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.cbAll.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbAll.OverrideDefault.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbAll.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.cbAll.StateCheckedNormal.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbAll.StateCheckedNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbAll.StateCheckedNormal.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedNormal.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedNormal.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbAll.StateCheckedNormal.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbAll.StateCheckedNormal.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbAll.StateCheckedPressed.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbAll.StateCheckedPressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedPressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbAll.StateCheckedPressed.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedPressed.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedPressed.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbAll.StateCheckedPressed.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbAll.StateCheckedPressed.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbAll.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbAll.StateCheckedTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbAll.StateCheckedTracking.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedTracking.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbAll.StateCheckedTracking.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbAll.StateCheckedTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbAll.StateCheckedTracking.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbAll.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbAll.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbAll.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.cbAll.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbAll.StateNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbAll.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.cbAll.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbAll.StatePressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbAll.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.cbAll.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbAll.StateTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbAll.Values.ExtraText = resources.GetString("cbAll.Values.ExtraText");
            this.cbAll.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cbAll.Values.ImageTransparentColor")));
            this.cbAll.Values.Text = resources.GetString("cbAll.Values.Text");
            // 
            // cbTopVisited
            // 
            resources.ApplyResources(this.cbTopVisited, "cbTopVisited");
            this.cbTopVisited.Name = "cbTopVisited";
            this.cbTopVisited.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbTopVisited.OverrideDefault.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbTopVisited.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.cbTopVisited.StateCheckedNormal.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbTopVisited.StateCheckedNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbTopVisited.StateCheckedNormal.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedNormal.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedNormal.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbTopVisited.StateCheckedNormal.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbTopVisited.StateCheckedNormal.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StateCheckedPressed.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbTopVisited.StateCheckedPressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedPressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbTopVisited.StateCheckedPressed.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedPressed.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedPressed.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbTopVisited.StateCheckedPressed.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbTopVisited.StateCheckedPressed.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbTopVisited.StateCheckedTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbTopVisited.StateCheckedTracking.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedTracking.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbTopVisited.StateCheckedTracking.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbTopVisited.StateCheckedTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbTopVisited.StateCheckedTracking.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbTopVisited.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbTopVisited.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbTopVisited.StateNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbTopVisited.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbTopVisited.StatePressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbTopVisited.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.cbTopVisited.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbTopVisited.StateTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbTopVisited.Values.ExtraText = resources.GetString("cbTopVisited.Values.ExtraText");
            this.cbTopVisited.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cbTopVisited.Values.ImageTransparentColor")));
            this.cbTopVisited.Values.Text = resources.GetString("cbTopVisited.Values.Text");
            // 
            // cbDownloads
            // 
            resources.ApplyResources(this.cbDownloads, "cbDownloads");
            this.cbDownloads.Name = "cbDownloads";
            this.cbDownloads.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.cbDownloads.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDownloads.OverrideDefault.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbDownloads.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.cbDownloads.StateCheckedNormal.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbDownloads.StateCheckedNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbDownloads.StateCheckedNormal.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedNormal.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedNormal.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbDownloads.StateCheckedNormal.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbDownloads.StateCheckedNormal.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StateCheckedPressed.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbDownloads.StateCheckedPressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedPressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbDownloads.StateCheckedPressed.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedPressed.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedPressed.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbDownloads.StateCheckedPressed.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbDownloads.StateCheckedPressed.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StateCheckedTracking.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(205)))), ((int)(((byte)(51)))));
            this.cbDownloads.StateCheckedTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(47));
            this.cbDownloads.StateCheckedTracking.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedTracking.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(159)))), ((int)(((byte)(40)))));
            this.cbDownloads.StateCheckedTracking.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.cbDownloads.StateCheckedTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.cbDownloads.StateCheckedTracking.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbDownloads.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbDownloads.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDownloads.StateNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbDownloads.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDownloads.StatePressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbDownloads.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.cbDownloads.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbDownloads.StateTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.cbDownloads.Values.ExtraText = resources.GetString("cbDownloads.Values.ExtraText");
            this.cbDownloads.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("cbDownloads.Values.ImageTransparentColor")));
            this.cbDownloads.Values.Text = resources.GetString("cbDownloads.Values.Text");
            // 
            // pGrid
            // 
            this.pGrid.Controls.Add(this.beLeft);
            this.pGrid.Controls.Add(this.beRight);
            this.pGrid.Controls.Add(this.beBottom);
            this.pGrid.Controls.Add(this.beTop);
            this.pGrid.Controls.Add(this.pLoading);
            this.pGrid.Controls.Add(this.gv);
            this.pGrid.Controls.Add(this.trafficPlot);
            resources.ApplyResources(this.pGrid, "pGrid");
            this.pGrid.Name = "pGrid";
            this.pGrid.StateCommon.Color1 = System.Drawing.Color.White;
            this.pGrid.StateCommon.Color2 = System.Drawing.Color.White;
            this.pGrid.StateCommon.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            // 
            // beLeft
            // 
            resources.ApplyResources(this.beLeft, "beLeft");
            this.beLeft.Name = "beLeft";
            this.beLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.beLeft.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.beLeft.StateCommon.Width = 2;
            // 
            // beRight
            // 
            resources.ApplyResources(this.beRight, "beRight");
            this.beRight.Name = "beRight";
            this.beRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.beRight.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.beRight.StateCommon.Width = 2;
            // 
            // beBottom
            // 
            resources.ApplyResources(this.beBottom, "beBottom");
            this.beBottom.Name = "beBottom";
            this.beBottom.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.beBottom.StateCommon.Width = 2;
            // 
            // beTop
            // 
            resources.ApplyResources(this.beTop, "beTop");
            this.beTop.Name = "beTop";
            this.beTop.StateCommon.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.beTop.StateCommon.Width = 2;
            // 
            // pLoading
            // 
            this.pLoading.Controls.Add(this.ll1);
            this.pLoading.Controls.Add(this.ll0);
            this.pLoading.Controls.Add(this.pbIL);
            resources.ApplyResources(this.pLoading, "pLoading");
            this.pLoading.Name = "pLoading";
            // 
            // ll1
            // 
            resources.ApplyResources(this.ll1, "ll1");
            this.ll1.Name = "ll1";
            this.ll1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.ll1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ll1.Values.ExtraText = resources.GetString("ll1.Values.ExtraText");
            this.ll1.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("ll1.Values.ImageTransparentColor")));
            this.ll1.Values.Text = resources.GetString("ll1.Values.Text");
            // 
            // ll0
            // 
            resources.ApplyResources(this.ll0, "ll0");
            this.ll0.Name = "ll0";
            this.ll0.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.ll0.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ll0.Values.ExtraText = resources.GetString("ll0.Values.ExtraText");
            this.ll0.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("ll0.Values.ImageTransparentColor")));
            this.ll0.Values.Text = resources.GetString("ll0.Values.Text");
            // 
            // pbIL
            // 
            this.pbIL.BackColor = System.Drawing.Color.White;
            this.pbIL.BackgroundImage = global::Fence.Properties.Resources.I_LOADING;
            resources.ApplyResources(this.pbIL, "pbIL");
            this.pbIL.Name = "pbIL";
            this.pbIL.TabStop = false;
            // 
            // gv
            // 
            this.gv.AllowUserToAddRows = false;
            this.gv.AllowUserToDeleteRows = false;
            this.gv.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gv.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gv.HideOuterBorders = true;
            resources.ApplyResources(this.gv, "gv");
            this.gv.MultiSelect = false;
            this.gv.Name = "gv";
            this.gv.PaletteMode = ((ComponentFactory.Krypton.Toolkit.PaletteMode)(9));
            this.gv.ReadOnly = true;
            this.gv.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.gv.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gv.RowTemplate.Height = 26;
            this.gv.RowTemplate.ReadOnly = true;
            this.gv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gv.ShowCellErrors = false;
            this.gv.ShowEditingIcon = false;
            this.gv.ShowRowErrors = false;
            this.gv.StandardTab = true;
            this.gv.StateCommon.Background.Color1 = System.Drawing.Color.White;
            this.gv.StateCommon.Background.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(40));
            this.gv.StateCommon.DataCell.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.gv.StateCommon.DataCell.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.gv.StateCommon.DataCell.Content.Color1 = System.Drawing.Color.Black;
            this.gv.StateCommon.DataCell.Content.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gv.StateCommon.HeaderColumn.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.gv.StateCommon.HeaderColumn.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.gv.StateCommon.HeaderColumn.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateCommon.HeaderColumn.Border.Color1 = System.Drawing.Color.White;
            this.gv.StateCommon.HeaderColumn.Border.Color2 = System.Drawing.Color.White;
            this.gv.StateCommon.HeaderColumn.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateCommon.HeaderColumn.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.gv.StateCommon.HeaderColumn.Content.Color1 = System.Drawing.Color.White;
            this.gv.StateCommon.HeaderColumn.Content.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gv.StateCommon.HeaderColumn.Content.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.gv.StateNormal.DataCell.Border.Color1 = System.Drawing.Color.White;
            this.gv.StateNormal.DataCell.Border.Color2 = System.Drawing.Color.White;
            this.gv.StateNormal.DataCell.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateNormal.DataCell.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.gv.StateNormal.DataCell.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.gv.StateSelected.DataCell.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gv.StateSelected.DataCell.Back.Color2 = System.Drawing.Color.WhiteSmoke;
            this.gv.StateSelected.DataCell.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateSelected.DataCell.Border.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gv.StateSelected.DataCell.Border.Color2 = System.Drawing.Color.WhiteSmoke;
            this.gv.StateSelected.DataCell.Border.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(2));
            this.gv.StateSelected.DataCell.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.gv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gv_CellContentClick);
            // 
            // trafficPlot
            // 
            resources.ApplyResources(this.trafficPlot, "trafficPlot");
            this.trafficPlot.BottomMargin = 10;
            this.trafficPlot.EnableMousePan = true;
            this.trafficPlot.EnableMouseZoom = true;
            this.trafficPlot.FitLogicalFrameHeight = false;
            this.trafficPlot.LeftMargin = 10;
            this.trafficPlot.LogicalFrameXMax = 10;
            this.trafficPlot.LogicalFrameXMin = 0;
            this.trafficPlot.LogicalFrameYMax = 10;
            this.trafficPlot.LogicalFrameYMin = 0;
            this.trafficPlot.MouseButtonsToPan = System.Windows.Forms.MouseButtons.Right;
            this.trafficPlot.MouseZoomFactor = 1.1D;
            this.trafficPlot.Name = "trafficPlot";
            this.trafficPlot.RightMargin = 10;
            this.trafficPlot.TabStop = false;
            this.trafficPlot.TopMargin = 10;
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // l4
            // 
            resources.ApplyResources(this.l4, "l4");
            this.l4.Name = "l4";
            this.l4.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l4.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.l4.Values.ExtraText = resources.GetString("l4.Values.ExtraText");
            this.l4.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("l4.Values.ImageTransparentColor")));
            this.l4.Values.Text = resources.GetString("l4.Values.Text");
            // 
            // cbUsers
            // 
            resources.ApplyResources(this.cbUsers, "cbUsers");
            this.cbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsers.DropDownWidth = 121;
            this.cbUsers.Name = "cbUsers";
            this.cbUsers.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbUsers.SelectedIndexChanged += new System.EventHandler(this.cbUsers_SelectedIndexChanged);
            this.cbUsers.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbUsers.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbUsers.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbUsers.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cbSources
            // 
            resources.ApplyResources(this.cbSources, "cbSources");
            this.cbSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSources.DropDownWidth = 121;
            this.cbSources.Name = "cbSources";
            this.cbSources.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbSources.SelectedIndexChanged += new System.EventHandler(this.cbSources_SelectedIndexChanged);
            this.cbSources.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbSources.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSources.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbSources.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // l5
            // 
            resources.ApplyResources(this.l5, "l5");
            this.l5.Name = "l5";
            this.l5.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l5.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.l5.Values.ExtraText = resources.GetString("l5.Values.ExtraText");
            this.l5.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("l5.Values.ImageTransparentColor")));
            this.l5.Values.Text = resources.GetString("l5.Values.Text");
            // 
            // cbPeriods
            // 
            resources.ApplyResources(this.cbPeriods, "cbPeriods");
            this.cbPeriods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriods.DropDownWidth = 121;
            this.cbPeriods.Items.AddRange(new object[] {
            resources.GetString("cbPeriods.Items"),
            resources.GetString("cbPeriods.Items1"),
            resources.GetString("cbPeriods.Items2"),
            resources.GetString("cbPeriods.Items3"),
            resources.GetString("cbPeriods.Items4"),
            resources.GetString("cbPeriods.Items5")});
            this.cbPeriods.Name = "cbPeriods";
            this.cbPeriods.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.cbPeriods.SelectedIndexChanged += new System.EventHandler(this.cbPeriods_SelectedIndexChanged);
            this.cbPeriods.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.Black;
            this.cbPeriods.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPeriods.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbPeriods.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // bClear
            // 
            resources.ApplyResources(this.bClear, "bClear");
            this.bClear.Name = "bClear";
            this.bClear.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bClear.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bClear.OverrideDefault.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bClear.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bClear.OverrideFocus.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            this.bClear.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bClear.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bClear.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bClear.StateDisabled.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bClear.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bClear.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bClear.StateNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bClear.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bClear.StatePressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bClear.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bClear.StateTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bClear.Values.ExtraText = resources.GetString("bClear.Values.ExtraText");
            this.bClear.Values.Image = global::Fence.Properties.Resources.I_TRASH;
            this.bClear.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bClear.Values.ImageTransparentColor")));
            this.bClear.Values.Text = resources.GetString("bClear.Values.Text");
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // bShow
            // 
            resources.ApplyResources(this.bShow, "bShow");
            this.bShow.Name = "bShow";
            this.bShow.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.bShow.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bShow.OverrideDefault.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            this.bShow.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bShow.OverrideFocus.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            this.bShow.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bShow.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            this.bShow.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bShow.StateDisabled.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            this.bShow.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.bShow.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bShow.StateNormal.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.StatePressed.Back.Color1 = System.Drawing.Color.White;
            this.bShow.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bShow.StatePressed.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.StateTracking.Back.Color1 = System.Drawing.Color.White;
            this.bShow.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.bShow.StateTracking.Back.ColorStyle = ((ComponentFactory.Krypton.Toolkit.PaletteColorStyle)(14));
            this.bShow.Values.ExtraText = resources.GetString("bShow.Values.ExtraText");
            this.bShow.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("bShow.Values.ImageTransparentColor")));
            this.bShow.Values.Text = resources.GetString("bShow.Values.Text");
            this.bShow.Click += new System.EventHandler(this.bShow_Click);
            // 
            // uControl
            // 
            this.uControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.uControl, "uControl");
            this.uControl.Name = "uControl";
            // 
            // JournalTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbPeriods);
            this.Controls.Add(this.cbSources);
            this.Controls.Add(this.l5);
            this.Controls.Add(this.cbUsers);
            this.Controls.Add(this.l4);
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.pGrid);
            this.Controls.Add(this.cbDownloads);
            this.Controls.Add(this.cbTopVisited);
            this.Controls.Add(this.cbAll);
            this.Controls.Add(this.bShow);
            this.Controls.Add(this.uControl);
            this.Controls.Add(this.l0);
            this.Name = "JournalTab";
            this.VisibleChanged += new System.EventHandler(this.JournalTab_VisibleChanged);
            this.Load += new System.EventHandler(this.JournalTab_Load);
            this.ParentChanged += new System.EventHandler(this.JournalTab_ParentChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.pbHelp_Click);
            ((System.ComponentModel.ISupportInitialize)(this.cs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pGrid)).EndInit();
            this.pGrid.ResumeLayout(false);
            this.pGrid.PerformLayout();
            this.pLoading.ResumeLayout(false);
            this.pLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trafficPlot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSources)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPeriods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private KryptonLabel l0;
        private ControlPanel uControl;
        private FenceButton bShow;
        private KryptonCheckSet cs;
        private KryptonCheckButton cbAll;
        private KryptonCheckButton cbTopVisited;
        private KryptonCheckButton cbDownloads;
        private KryptonPanel pGrid;
        private KryptonBorderEdge beRight;
        private KryptonBorderEdge beBottom;
        private KryptonBorderEdge beTop;
        private KryptonDataGridView gv;
        private KryptonBorderEdge beLeft;
        private FenceButton bClear;
        private DoubleBufferPanel pLoading;
        private KryptonLabel ll0;
        private System.Windows.Forms.PictureBox pbIL;
        private KryptonLabel ll1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private KryptonLabel l4;
        private KryptonComboBox cbUsers;
        private KryptonComboBox cbSources;
        private KryptonLabel l5;
        private KryptonComboBox cbPeriods;
        private TrafficPlotControl trafficPlot;
    }
}
