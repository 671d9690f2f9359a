namespace Fence.Controls
{
    partial class FullTimeTable
    {
        private System.ComponentModel.IContainer components = null;
        
        private DoubleBufferPanel pContent;
        private System.Windows.Forms.ContextMenuStrip cm;
        private System.Windows.Forms.ToolStripMenuItem miCancel;
        private System.Windows.Forms.ToolStripSeparator ml;
        private System.Windows.Forms.ToolStripMenuItem miOff;
        private System.Windows.Forms.ToolStripMenuItem miOn;
        private System.Windows.Forms.ToolTip tt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullTimeTable));
            this.cm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miOn = new System.Windows.Forms.ToolStripMenuItem();
            this.miOff = new System.Windows.Forms.ToolStripMenuItem();
            this.ml = new System.Windows.Forms.ToolStripSeparator();
            this.miCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.pContent = new Fence.Controls.DoubleBufferPanel();
            this.cm.SuspendLayout();
            this.SuspendLayout();
            // 
            // cm
            // 
            resources.ApplyResources(this.cm, "cm");
            this.cm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOn,
            this.miOff,
            this.ml,
            this.miCancel});
            this.cm.Name = "cm";
            this.cm.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.cm.Opening += new System.ComponentModel.CancelEventHandler(this.cm_Opening);
            // 
            // miOn
            // 
            resources.ApplyResources(this.miOn, "miOn");
            this.miOn.ForeColor = System.Drawing.Color.Black;
            this.miOn.Name = "miOn";
            this.miOn.Tag = "False";
            this.miOn.Click += new System.EventHandler(this.miChangeSelectionStatus_Click);
            // 
            // miOff
            // 
            resources.ApplyResources(this.miOff, "miOff");
            this.miOff.ForeColor = System.Drawing.Color.Black;
            this.miOff.Name = "miOff";
            this.miOff.Tag = "True";
            this.miOff.Click += new System.EventHandler(this.miChangeSelectionStatus_Click);
            // 
            // ml
            // 
            this.ml.Name = "ml";
            resources.ApplyResources(this.ml, "ml");
            // 
            // miCancel
            // 
            resources.ApplyResources(this.miCancel, "miCancel");
            this.miCancel.ForeColor = System.Drawing.Color.Black;
            this.miCancel.Name = "miCancel";
            this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
            // 
            // tt
            // 
            this.tt.BackColor = System.Drawing.Color.FromArgb(250, 232, 169);
            // 
            // pContent
            // 
            resources.ApplyResources(this.pContent, "pContent");
            this.pContent.Name = "pContent";
            this.pContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pContent_Paint);
            this.pContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseClick);
            this.pContent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseClick);
            this.pContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseDown);
            this.pContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseMove);
            this.pContent.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseUp);
            // 
            // FullTimeTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pContent);
            this.Name = "FullTimeTable";
            this.cm.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
