namespace Fence.Controls
{
    partial class PolicySelector
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicySelector));
            this.lCreatePolicy = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.cbPolicies = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cbPolicies)).BeginInit();
            this.SuspendLayout();
            // 
            // lCreatePolicy
            // 
            resources.ApplyResources(this.lCreatePolicy, "lCreatePolicy");
            this.lCreatePolicy.Name = "lCreatePolicy";
            this.lCreatePolicy.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.lCreatePolicy.OverrideNotVisited.ShortText.Color2 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.lCreatePolicy.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.lCreatePolicy.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(51, 153, 255);
            this.lCreatePolicy.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
            this.lCreatePolicy.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            this.lCreatePolicy.Values.ExtraText = resources.GetString("lCreatePolicy.Values.ExtraText");
            this.lCreatePolicy.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("lCreatePolicy.Values.ImageTransparentColor")));
            this.lCreatePolicy.Values.Text = resources.GetString("lCreatePolicy.Values.Text");
            this.lCreatePolicy.LinkClicked += new System.EventHandler(this.lCreatePolicy_LinkClicked);
            // 
            // cbPolicies
            // 
            resources.ApplyResources(this.cbPolicies, "cbPolicies");
            this.cbPolicies.DisplayMember = "Name";
            this.cbPolicies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPolicies.DropDownWidth = 121;
            this.cbPolicies.Name = "cbPolicies";
            this.cbPolicies.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.cbPolicies.StateActive.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.FromArgb(146, 181, 48);
            this.cbPolicies.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cbPolicies.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.StateNormal.ComboBox.Content.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.StateNormal.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.StateTracking.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbPolicies.ValueMember = "Id";
            this.cbPolicies.SelectedIndexChanged += new System.EventHandler(this.cbPolicies_SelectedIndexChanged);
            // 
            // l1
            // 
            resources.ApplyResources(this.l1, "l1");
            this.l1.Name = "l1";
            this.l1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            this.l1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.l1.Values.ExtraText = resources.GetString("l1.Values.ExtraText");
            this.l1.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("l1.Values.ImageTransparentColor")));
            this.l1.Values.Text = resources.GetString("l1.Values.Text");
            // 
            // PolicySelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lCreatePolicy);
            this.Controls.Add(this.cbPolicies);
            this.Controls.Add(this.l1);
            this.Name = "PolicySelector";
            ((System.ComponentModel.ISupportInitialize)(this.cbPolicies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lCreatePolicy;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPolicies;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l1;
    }
}
