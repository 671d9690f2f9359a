namespace Fence.Pages
{
    partial class Register
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ComponentFactory.Krypton.Toolkit.KryptonPanel pContent;
        private Controls.FenceButton bRegister;
        private Controls.FenceButton bCancel;
        private System.Windows.Forms.ErrorProvider ep;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbOldUser;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbNewUser;
        private System.Windows.Forms.Panel pNewUser;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongPasswordConfirm;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongUserLastName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongUserName;
        private System.Windows.Forms.PictureBox pb2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l6;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPasswordConfirm;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShowPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPassword;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tUserEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tUserLastName;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tUserName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l1;
        private System.Windows.Forms.Panel pOldUser;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongUserNick;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tUserNick;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l100;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l12;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tInstance;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDefaultProfile;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l14;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbOldProfile;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l15;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongInstance;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pLogo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lSelectProfile;
        private System.Windows.Forms.PictureBox pbArrow;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l16;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l17;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tOldInstance;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongPwd;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongOldEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWrongOldInstance;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel linkRestorePassword;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l9;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel l13;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tOldEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tPwd;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShowPwd;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lProxySettings;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Register));
            pContent = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            lProxySettings = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            pNewUser = new System.Windows.Forms.Panel();
            l16 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongInstance = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            cbDefaultProfile = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            l14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tInstance = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            l12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongUserNick = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tUserNick = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            l100 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongPasswordConfirm = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongPassword = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongEmail = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongUserName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            pb2 = new System.Windows.Forms.PictureBox();
            l6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tPasswordConfirm = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            cbShowPassword = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            tPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            tUserEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            tUserLastName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            tUserName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            l5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongUserLastName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            pOldUser = new System.Windows.Forms.Panel();
            l17 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tOldInstance = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            lWrongPwd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongOldEmail = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lWrongOldInstance = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            linkRestorePassword = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            l7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            l13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tOldEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            tPwd = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            cbShowPwd = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            lSelectProfile = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            pbArrow = new System.Windows.Forms.PictureBox();
            cbOldProfile = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            l15 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            rbOldUser = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            rbNewUser = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            bCancel = new Fence.Controls.FenceButton();
            bRegister = new Fence.Controls.FenceButton();
            ep = new System.Windows.Forms.ErrorProvider(components);
            pLogo = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)pContent).BeginInit();
            pContent.SuspendLayout();
            pNewUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbDefaultProfile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pb2).BeginInit();
            pOldUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbArrow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbOldProfile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ep).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pLogo).BeginInit();
            SuspendLayout();

            tStart.Enabled = true;
            // 
            // pContent
            // 
            resources.ApplyResources(pContent, "pContent");
            pContent.Controls.Add(lProxySettings);
            pContent.Controls.Add(pNewUser);
            pContent.Controls.Add(pOldUser);
            pContent.Controls.Add(rbOldUser);
            pContent.Controls.Add(rbNewUser);
            pContent.Controls.Add(bCancel);
            pContent.Controls.Add(bRegister);
            ep.SetError(pContent, resources.GetString("pContent.Error"));
            ep.SetIconAlignment(pContent, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pContent.IconAlignment"));
            ep.SetIconPadding(pContent, (int)resources.GetObject("pContent.IconPadding"));
            pContent.Name = "pContent";
            pContent.StateCommon.Color1 = System.Drawing.Color.White;
            pContent.StateCommon.Color2 = System.Drawing.Color.White;
            pContent.StateCommon.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            // 
            // lProxySettings
            // 
            resources.ApplyResources(lProxySettings, "lProxySettings");
            ep.SetError(lProxySettings, resources.GetString("lProxySettings.Error"));
            ep.SetIconAlignment(lProxySettings, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lProxySettings.IconAlignment"));
            ep.SetIconPadding(lProxySettings, (int)resources.GetObject("lProxySettings.IconPadding"));
            lProxySettings.Name = "lProxySettings";
            lProxySettings.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(45, 62, 123);
            lProxySettings.OverrideNotVisited.ShortText.Color2 = System.Drawing.Color.FromArgb(45, 62, 123);
            lProxySettings.OverrideNotVisited.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lProxySettings.OverrideNotVisited.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lProxySettings.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(45, 62, 123);
            lProxySettings.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(45, 62, 123);
            lProxySettings.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            lProxySettings.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lProxySettings.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lProxySettings.StateDisabled.ShortText.Color1 = System.Drawing.Color.Silver;
            lProxySettings.StateDisabled.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lProxySettings.StateDisabled.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lProxySettings.Values.ExtraText = resources.GetString("lProxySettings.Values.ExtraText");
            lProxySettings.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lProxySettings.Values.ImageTransparentColor");
            lProxySettings.Values.Text = resources.GetString("lProxySettings.Values.Text");
            lProxySettings.LinkClicked += lProxySettings_LinkClicked;
            // 
            // pNewUser
            // 
            resources.ApplyResources(pNewUser, "pNewUser");
            pNewUser.Controls.Add(l16);
            pNewUser.Controls.Add(lWrongInstance);
            pNewUser.Controls.Add(cbDefaultProfile);
            pNewUser.Controls.Add(l14);
            pNewUser.Controls.Add(tInstance);
            pNewUser.Controls.Add(l12);
            pNewUser.Controls.Add(lWrongUserNick);
            pNewUser.Controls.Add(tUserNick);
            pNewUser.Controls.Add(l100);
            pNewUser.Controls.Add(lWrongPasswordConfirm);
            pNewUser.Controls.Add(lWrongPassword);
            pNewUser.Controls.Add(lWrongEmail);
            pNewUser.Controls.Add(lWrongUserName);
            pNewUser.Controls.Add(pb2);
            pNewUser.Controls.Add(l6);
            pNewUser.Controls.Add(tPasswordConfirm);
            pNewUser.Controls.Add(cbShowPassword);
            pNewUser.Controls.Add(tPassword);
            pNewUser.Controls.Add(tUserEmail);
            pNewUser.Controls.Add(tUserLastName);
            pNewUser.Controls.Add(tUserName);
            pNewUser.Controls.Add(l5);
            pNewUser.Controls.Add(l4);
            pNewUser.Controls.Add(l3);
            pNewUser.Controls.Add(l2);
            pNewUser.Controls.Add(l1);
            pNewUser.Controls.Add(lWrongUserLastName);
            ep.SetError(pNewUser, resources.GetString("pNewUser.Error"));
            ep.SetIconAlignment(pNewUser, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pNewUser.IconAlignment"));
            ep.SetIconPadding(pNewUser, (int)resources.GetObject("pNewUser.IconPadding"));
            pNewUser.Name = "pNewUser";
            // 
            // l16
            // 
            resources.ApplyResources(l16, "l16");
            ep.SetError(l16, resources.GetString("l16.Error"));
            ep.SetIconAlignment(l16, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l16.IconAlignment"));
            ep.SetIconPadding(l16, (int)resources.GetObject("l16.IconPadding"));
            l16.Name = "l16";
            l16.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            l16.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            l16.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l16.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l16.Values.ExtraText = resources.GetString("l16.Values.ExtraText");
            l16.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l16.Values.ImageTransparentColor");
            l16.Values.Text = resources.GetString("l16.Values.Text");
            // 
            // lWrongInstance
            // 
            resources.ApplyResources(lWrongInstance, "lWrongInstance");
            ep.SetError(lWrongInstance, resources.GetString("lWrongInstance.Error"));
            ep.SetIconAlignment(lWrongInstance, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongInstance.IconAlignment"));
            ep.SetIconPadding(lWrongInstance, (int)resources.GetObject("lWrongInstance.IconPadding"));
            lWrongInstance.Name = "lWrongInstance";
            lWrongInstance.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongInstance.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongInstance.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongInstance.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongInstance.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongInstance.Values.ExtraText = resources.GetString("lWrongInstance.Values.ExtraText");
            lWrongInstance.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongInstance.Values.ImageTransparentColor");
            lWrongInstance.Values.Text = resources.GetString("lWrongInstance.Values.Text");
            // 
            // cbDefaultProfile
            // 
            resources.ApplyResources(cbDefaultProfile, "cbDefaultProfile");
            cbDefaultProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDefaultProfile.DropDownWidth = 224;
            ep.SetError(cbDefaultProfile, resources.GetString("cbDefaultProfile.Error"));
            ep.SetIconAlignment(cbDefaultProfile, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("cbDefaultProfile.IconAlignment"));
            ep.SetIconPadding(cbDefaultProfile, (int)resources.GetObject("cbDefaultProfile.IconPadding"));
            cbDefaultProfile.Name = "cbDefaultProfile";
            cbDefaultProfile.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            cbDefaultProfile.StateCommon.ComboBox.Border.Color1 = System.Drawing.Color.Black;
            cbDefaultProfile.StateCommon.ComboBox.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            cbDefaultProfile.StateCommon.ComboBox.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbDefaultProfile.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            cbDefaultProfile.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cbDefaultProfile.StateCommon.Item.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbDefaultProfile.StateCommon.Item.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            // 
            // l14
            // 
            resources.ApplyResources(l14, "l14");
            ep.SetError(l14, resources.GetString("l14.Error"));
            ep.SetIconAlignment(l14, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l14.IconAlignment"));
            ep.SetIconPadding(l14, (int)resources.GetObject("l14.IconPadding"));
            l14.Name = "l14";
            l14.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            l14.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l14.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l14.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l14.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l14.Values.ExtraText = resources.GetString("l14.Values.ExtraText");
            l14.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l14.Values.ImageTransparentColor");
            l14.Values.Text = resources.GetString("l14.Values.Text");
            // 
            // tInstance
            // 
            resources.ApplyResources(tInstance, "tInstance");
            ep.SetError(tInstance, resources.GetString("tInstance.Error"));
            ep.SetIconAlignment(tInstance, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tInstance.IconAlignment"));
            ep.SetIconPadding(tInstance, (int)resources.GetObject("tInstance.IconPadding"));
            tInstance.Name = "tInstance";
            tInstance.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tInstance.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tInstance.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tInstance.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tInstance.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tInstance.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // l12
            // 
            resources.ApplyResources(l12, "l12");
            ep.SetError(l12, resources.GetString("l12.Error"));
            ep.SetIconAlignment(l12, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l12.IconAlignment"));
            ep.SetIconPadding(l12, (int)resources.GetObject("l12.IconPadding"));
            l12.Name = "l12";
            l12.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            l12.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l12.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l12.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l12.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l12.Values.ExtraText = resources.GetString("l12.Values.ExtraText");
            l12.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l12.Values.ImageTransparentColor");
            l12.Values.Text = resources.GetString("l12.Values.Text");
            // 
            // lWrongUserNick
            // 
            resources.ApplyResources(lWrongUserNick, "lWrongUserNick");
            ep.SetError(lWrongUserNick, resources.GetString("lWrongUserNick.Error"));
            ep.SetIconAlignment(lWrongUserNick, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongUserNick.IconAlignment"));
            ep.SetIconPadding(lWrongUserNick, (int)resources.GetObject("lWrongUserNick.IconPadding"));
            lWrongUserNick.Name = "lWrongUserNick";
            lWrongUserNick.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserNick.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserNick.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongUserNick.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongUserNick.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongUserNick.Values.ExtraText = resources.GetString("lWrongUserNick.Values.ExtraText");
            lWrongUserNick.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongUserNick.Values.ImageTransparentColor");
            lWrongUserNick.Values.Text = resources.GetString("lWrongUserNick.Values.Text");
            // 
            // tUserNick
            // 
            resources.ApplyResources(tUserNick, "tUserNick");
            ep.SetError(tUserNick, resources.GetString("tUserNick.Error"));
            ep.SetIconAlignment(tUserNick, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tUserNick.IconAlignment"));
            ep.SetIconPadding(tUserNick, (int)resources.GetObject("tUserNick.IconPadding"));
            tUserNick.Name = "tUserNick";
            tUserNick.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tUserNick.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tUserNick.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tUserNick.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tUserNick.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tUserNick.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // l100
            // 
            resources.ApplyResources(l100, "l100");
            ep.SetError(l100, resources.GetString("l100.Error"));
            ep.SetIconAlignment(l100, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l100.IconAlignment"));
            ep.SetIconPadding(l100, (int)resources.GetObject("l100.IconPadding"));
            l100.Name = "l100";
            l100.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l100.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l100.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l100.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l100.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l100.Values.ExtraText = resources.GetString("l100.Values.ExtraText");
            l100.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l100.Values.ImageTransparentColor");
            l100.Values.Text = resources.GetString("l100.Values.Text");
            // 
            // lWrongPasswordConfirm
            // 
            resources.ApplyResources(lWrongPasswordConfirm, "lWrongPasswordConfirm");
            ep.SetError(lWrongPasswordConfirm, resources.GetString("lWrongPasswordConfirm.Error"));
            ep.SetIconAlignment(lWrongPasswordConfirm, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongPasswordConfirm.IconAlignment"));
            ep.SetIconPadding(lWrongPasswordConfirm, (int)resources.GetObject("lWrongPasswordConfirm.IconPadding"));
            lWrongPasswordConfirm.Name = "lWrongPasswordConfirm";
            lWrongPasswordConfirm.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPasswordConfirm.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPasswordConfirm.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongPasswordConfirm.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongPasswordConfirm.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongPasswordConfirm.Values.ExtraText = resources.GetString("lWrongPasswordConfirm.Values.ExtraText");
            lWrongPasswordConfirm.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongPasswordConfirm.Values.ImageTransparentColor");
            lWrongPasswordConfirm.Values.Text = resources.GetString("lWrongPasswordConfirm.Values.Text");
            // 
            // lWrongPassword
            // 
            resources.ApplyResources(lWrongPassword, "lWrongPassword");
            ep.SetError(lWrongPassword, resources.GetString("lWrongPassword.Error"));
            ep.SetIconAlignment(lWrongPassword, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongPassword.IconAlignment"));
            ep.SetIconPadding(lWrongPassword, (int)resources.GetObject("lWrongPassword.IconPadding"));
            lWrongPassword.Name = "lWrongPassword";
            lWrongPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPassword.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongPassword.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongPassword.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongPassword.Values.ExtraText = resources.GetString("lWrongPassword.Values.ExtraText");
            lWrongPassword.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongPassword.Values.ImageTransparentColor");
            lWrongPassword.Values.Text = resources.GetString("lWrongPassword.Values.Text");
            // 
            // lWrongEmail
            // 
            resources.ApplyResources(lWrongEmail, "lWrongEmail");
            ep.SetError(lWrongEmail, resources.GetString("lWrongEmail.Error"));
            ep.SetIconAlignment(lWrongEmail, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongEmail.IconAlignment"));
            ep.SetIconPadding(lWrongEmail, (int)resources.GetObject("lWrongEmail.IconPadding"));
            lWrongEmail.Name = "lWrongEmail";
            lWrongEmail.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongEmail.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongEmail.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongEmail.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongEmail.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongEmail.Values.ExtraText = resources.GetString("lWrongEmail.Values.ExtraText");
            lWrongEmail.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongEmail.Values.ImageTransparentColor");
            lWrongEmail.Values.Text = resources.GetString("lWrongEmail.Values.Text");
            // 
            // lWrongUserName
            // 
            resources.ApplyResources(lWrongUserName, "lWrongUserName");
            ep.SetError(lWrongUserName, resources.GetString("lWrongUserName.Error"));
            ep.SetIconAlignment(lWrongUserName, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongUserName.IconAlignment"));
            ep.SetIconPadding(lWrongUserName, (int)resources.GetObject("lWrongUserName.IconPadding"));
            lWrongUserName.Name = "lWrongUserName";
            lWrongUserName.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserName.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserName.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongUserName.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongUserName.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongUserName.Values.ExtraText = resources.GetString("lWrongUserName.Values.ExtraText");
            lWrongUserName.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongUserName.Values.ImageTransparentColor");
            lWrongUserName.Values.Text = resources.GetString("lWrongUserName.Values.Text");
            // 
            // pb2
            // 
            resources.ApplyResources(pb2, "pb2");
            pb2.BackgroundImage = Fence.Properties.Resources.I_OK_24;
            ep.SetError(pb2, resources.GetString("pb2.Error"));
            ep.SetIconAlignment(pb2, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pb2.IconAlignment"));
            ep.SetIconPadding(pb2, (int)resources.GetObject("pb2.IconPadding"));
            pb2.Name = "pb2";
            pb2.TabStop = false;
            // 
            // l6
            // 
            resources.ApplyResources(l6, "l6");
            ep.SetError(l6, resources.GetString("l6.Error"));
            ep.SetIconAlignment(l6, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l6.IconAlignment"));
            ep.SetIconPadding(l6, (int)resources.GetObject("l6.IconPadding"));
            l6.Name = "l6";
            l6.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            l6.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            l6.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l6.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l6.Values.ExtraText = resources.GetString("l6.Values.ExtraText");
            l6.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l6.Values.ImageTransparentColor");
            l6.Values.Text = resources.GetString("l6.Values.Text");
            // 
            // tPasswordConfirm
            // 
            resources.ApplyResources(tPasswordConfirm, "tPasswordConfirm");
            ep.SetError(tPasswordConfirm, resources.GetString("tPasswordConfirm.Error"));
            ep.SetIconAlignment(tPasswordConfirm, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tPasswordConfirm.IconAlignment"));
            ep.SetIconPadding(tPasswordConfirm, (int)resources.GetObject("tPasswordConfirm.IconPadding"));
            tPasswordConfirm.Name = "tPasswordConfirm";
            tPasswordConfirm.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tPasswordConfirm.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tPasswordConfirm.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tPasswordConfirm.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tPasswordConfirm.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tPasswordConfirm.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cbShowPassword
            // 
            resources.ApplyResources(cbShowPassword, "cbShowPassword");
            ep.SetError(cbShowPassword, resources.GetString("cbShowPassword.Error"));
            ep.SetIconAlignment(cbShowPassword, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("cbShowPassword.IconAlignment"));
            ep.SetIconPadding(cbShowPassword, (int)resources.GetObject("cbShowPassword.IconPadding"));
            cbShowPassword.Name = "cbShowPassword";
            cbShowPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            cbShowPassword.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            cbShowPassword.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            cbShowPassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            cbShowPassword.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbShowPassword.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            cbShowPassword.Values.ExtraText = resources.GetString("cbShowPassword.Values.ExtraText");
            cbShowPassword.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("cbShowPassword.Values.ImageTransparentColor");
            cbShowPassword.Values.Text = resources.GetString("cbShowPassword.Values.Text");
            cbShowPassword.CheckedChanged += cbShowPassword_CheckedChanged;
            // 
            // tPassword
            // 
            resources.ApplyResources(tPassword, "tPassword");
            ep.SetError(tPassword, resources.GetString("tPassword.Error"));
            ep.SetIconAlignment(tPassword, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tPassword.IconAlignment"));
            ep.SetIconPadding(tPassword, (int)resources.GetObject("tPassword.IconPadding"));
            tPassword.Name = "tPassword";
            tPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tPassword.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tPassword.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tPassword.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tPassword.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tPassword.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tUserEmail
            // 
            resources.ApplyResources(tUserEmail, "tUserEmail");
            ep.SetError(tUserEmail, resources.GetString("tUserEmail.Error"));
            ep.SetIconAlignment(tUserEmail, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tUserEmail.IconAlignment"));
            ep.SetIconPadding(tUserEmail, (int)resources.GetObject("tUserEmail.IconPadding"));
            tUserEmail.Name = "tUserEmail";
            tUserEmail.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tUserEmail.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tUserEmail.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tUserEmail.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tUserEmail.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tUserEmail.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tUserLastName
            // 
            resources.ApplyResources(tUserLastName, "tUserLastName");
            ep.SetError(tUserLastName, resources.GetString("tUserLastName.Error"));
            ep.SetIconAlignment(tUserLastName, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tUserLastName.IconAlignment"));
            ep.SetIconPadding(tUserLastName, (int)resources.GetObject("tUserLastName.IconPadding"));
            tUserLastName.Name = "tUserLastName";
            tUserLastName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tUserLastName.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tUserLastName.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tUserLastName.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tUserLastName.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tUserLastName.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tUserName
            // 
            resources.ApplyResources(tUserName, "tUserName");
            ep.SetError(tUserName, resources.GetString("tUserName.Error"));
            ep.SetIconAlignment(tUserName, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tUserName.IconAlignment"));
            ep.SetIconPadding(tUserName, (int)resources.GetObject("tUserName.IconPadding"));
            tUserName.Name = "tUserName";
            tUserName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tUserName.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tUserName.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tUserName.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tUserName.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tUserName.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // l5
            // 
            resources.ApplyResources(l5, "l5");
            ep.SetError(l5, resources.GetString("l5.Error"));
            ep.SetIconAlignment(l5, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l5.IconAlignment"));
            ep.SetIconPadding(l5, (int)resources.GetObject("l5.IconPadding"));
            l5.Name = "l5";
            l5.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            l5.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l5.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l5.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l5.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l5.Values.ExtraText = resources.GetString("l5.Values.ExtraText");
            l5.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l5.Values.ImageTransparentColor");
            l5.Values.Text = resources.GetString("l5.Values.Text");
            // 
            // l4
            // 
            resources.ApplyResources(l4, "l4");
            ep.SetError(l4, resources.GetString("l4.Error"));
            ep.SetIconAlignment(l4, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l4.IconAlignment"));
            ep.SetIconPadding(l4, (int)resources.GetObject("l4.IconPadding"));
            l4.Name = "l4";
            l4.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l4.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l4.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l4.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l4.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l4.Values.ExtraText = resources.GetString("l4.Values.ExtraText");
            l4.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l4.Values.ImageTransparentColor");
            l4.Values.Text = resources.GetString("l4.Values.Text");
            // 
            // l3
            // 
            resources.ApplyResources(l3, "l3");
            ep.SetError(l3, resources.GetString("l3.Error"));
            ep.SetIconAlignment(l3, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l3.IconAlignment"));
            ep.SetIconPadding(l3, (int)resources.GetObject("l3.IconPadding"));
            l3.Name = "l3";
            l3.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l3.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l3.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l3.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l3.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l3.Values.ExtraText = resources.GetString("l3.Values.ExtraText");
            l3.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l3.Values.ImageTransparentColor");
            l3.Values.Text = resources.GetString("l3.Values.Text");
            // 
            // l2
            // 
            resources.ApplyResources(l2, "l2");
            ep.SetError(l2, resources.GetString("l2.Error"));
            ep.SetIconAlignment(l2, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l2.IconAlignment"));
            ep.SetIconPadding(l2, (int)resources.GetObject("l2.IconPadding"));
            l2.Name = "l2";
            l2.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l2.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l2.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l2.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l2.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l2.Values.ExtraText = resources.GetString("l2.Values.ExtraText");
            l2.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l2.Values.ImageTransparentColor");
            l2.Values.Text = resources.GetString("l2.Values.Text");
            // 
            // l1
            // 
            resources.ApplyResources(l1, "l1");
            ep.SetError(l1, resources.GetString("l1.Error"));
            ep.SetIconAlignment(l1, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l1.IconAlignment"));
            ep.SetIconPadding(l1, (int)resources.GetObject("l1.IconPadding"));
            l1.Name = "l1";
            l1.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l1.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l1.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l1.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l1.Values.ExtraText = resources.GetString("l1.Values.ExtraText");
            l1.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l1.Values.ImageTransparentColor");
            l1.Values.Text = resources.GetString("l1.Values.Text");
            // 
            // lWrongUserLastName
            // 
            resources.ApplyResources(lWrongUserLastName, "lWrongUserLastName");
            ep.SetError(lWrongUserLastName, resources.GetString("lWrongUserLastName.Error"));
            ep.SetIconAlignment(lWrongUserLastName, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongUserLastName.IconAlignment"));
            ep.SetIconPadding(lWrongUserLastName, (int)resources.GetObject("lWrongUserLastName.IconPadding"));
            lWrongUserLastName.Name = "lWrongUserLastName";
            lWrongUserLastName.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserLastName.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongUserLastName.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongUserLastName.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongUserLastName.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongUserLastName.Values.ExtraText = resources.GetString("lWrongUserLastName.Values.ExtraText");
            lWrongUserLastName.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongUserLastName.Values.ImageTransparentColor");
            lWrongUserLastName.Values.Text = resources.GetString("lWrongUserLastName.Values.Text");
            // 
            // pOldUser
            // 
            resources.ApplyResources(pOldUser, "pOldUser");
            pOldUser.Controls.Add(l17);
            pOldUser.Controls.Add(tOldInstance);
            pOldUser.Controls.Add(lWrongPwd);
            pOldUser.Controls.Add(lWrongOldEmail);
            pOldUser.Controls.Add(lWrongOldInstance);
            pOldUser.Controls.Add(linkRestorePassword);
            pOldUser.Controls.Add(l7);
            pOldUser.Controls.Add(l8);
            pOldUser.Controls.Add(l9);
            pOldUser.Controls.Add(l13);
            pOldUser.Controls.Add(tOldEmail);
            pOldUser.Controls.Add(tPwd);
            pOldUser.Controls.Add(cbShowPwd);
            pOldUser.Controls.Add(lSelectProfile);
            pOldUser.Controls.Add(pbArrow);
            pOldUser.Controls.Add(cbOldProfile);
            pOldUser.Controls.Add(l15);
            ep.SetError(pOldUser, resources.GetString("pOldUser.Error"));
            ep.SetIconAlignment(pOldUser, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pOldUser.IconAlignment"));
            ep.SetIconPadding(pOldUser, (int)resources.GetObject("pOldUser.IconPadding"));
            pOldUser.Name = "pOldUser";
            // 
            // l17
            // 
            resources.ApplyResources(l17, "l17");
            ep.SetError(l17, resources.GetString("l17.Error"));
            ep.SetIconAlignment(l17, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l17.IconAlignment"));
            ep.SetIconPadding(l17, (int)resources.GetObject("l17.IconPadding"));
            l17.Name = "l17";
            l17.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            l17.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            l17.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l17.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l17.Values.ExtraText = resources.GetString("l17.Values.ExtraText");
            l17.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l17.Values.ImageTransparentColor");
            l17.Values.Text = resources.GetString("l17.Values.Text");
            // 
            // tOldInstance
            // 
            resources.ApplyResources(tOldInstance, "tOldInstance");
            ep.SetError(tOldInstance, resources.GetString("tOldInstance.Error"));
            ep.SetIconAlignment(tOldInstance, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tOldInstance.IconAlignment"));
            ep.SetIconPadding(tOldInstance, (int)resources.GetObject("tOldInstance.IconPadding"));
            tOldInstance.Name = "tOldInstance";
            tOldInstance.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            tOldInstance.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tOldInstance.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tOldInstance.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tOldInstance.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tOldInstance.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lWrongPwd
            // 
            resources.ApplyResources(lWrongPwd, "lWrongPwd");
            ep.SetError(lWrongPwd, resources.GetString("lWrongPwd.Error"));
            ep.SetIconAlignment(lWrongPwd, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongPwd.IconAlignment"));
            ep.SetIconPadding(lWrongPwd, (int)resources.GetObject("lWrongPwd.IconPadding"));
            lWrongPwd.Name = "lWrongPwd";
            lWrongPwd.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPwd.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongPwd.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongPwd.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongPwd.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongPwd.Values.ExtraText = resources.GetString("lWrongPwd.Values.ExtraText");
            lWrongPwd.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongPwd.Values.ImageTransparentColor");
            lWrongPwd.Values.Text = resources.GetString("lWrongPwd.Values.Text");
            // 
            // lWrongOldEmail
            // 
            resources.ApplyResources(lWrongOldEmail, "lWrongOldEmail");
            ep.SetError(lWrongOldEmail, resources.GetString("lWrongOldEmail.Error"));
            ep.SetIconAlignment(lWrongOldEmail, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongOldEmail.IconAlignment"));
            ep.SetIconPadding(lWrongOldEmail, (int)resources.GetObject("lWrongOldEmail.IconPadding"));
            lWrongOldEmail.Name = "lWrongOldEmail";
            lWrongOldEmail.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongOldEmail.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongOldEmail.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongOldEmail.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongOldEmail.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongOldEmail.Values.ExtraText = resources.GetString("lWrongOldEmail.Values.ExtraText");
            lWrongOldEmail.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongOldEmail.Values.ImageTransparentColor");
            lWrongOldEmail.Values.Text = resources.GetString("lWrongOldEmail.Values.Text");
            // 
            // lWrongOldInstance
            // 
            resources.ApplyResources(lWrongOldInstance, "lWrongOldInstance");
            ep.SetError(lWrongOldInstance, resources.GetString("lWrongOldInstance.Error"));
            ep.SetIconAlignment(lWrongOldInstance, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lWrongOldInstance.IconAlignment"));
            ep.SetIconPadding(lWrongOldInstance, (int)resources.GetObject("lWrongOldInstance.IconPadding"));
            lWrongOldInstance.Name = "lWrongOldInstance";
            lWrongOldInstance.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongOldInstance.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(192, 0, 0);
            lWrongOldInstance.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lWrongOldInstance.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lWrongOldInstance.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lWrongOldInstance.Values.ExtraText = resources.GetString("lWrongOldInstance.Values.ExtraText");
            lWrongOldInstance.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lWrongOldInstance.Values.ImageTransparentColor");
            lWrongOldInstance.Values.Text = resources.GetString("lWrongOldInstance.Values.Text");
            // 
            // linkRestorePassword
            // 
            resources.ApplyResources(linkRestorePassword, "linkRestorePassword");
            ep.SetError(linkRestorePassword, resources.GetString("linkRestorePassword.Error"));
            ep.SetIconAlignment(linkRestorePassword, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("linkRestorePassword.IconAlignment"));
            ep.SetIconPadding(linkRestorePassword, (int)resources.GetObject("linkRestorePassword.IconPadding"));
            linkRestorePassword.Name = "linkRestorePassword";
            linkRestorePassword.OverrideNotVisited.ShortText.Color1 = System.Drawing.Color.FromArgb(45, 62, 123);
            linkRestorePassword.OverrideNotVisited.ShortText.Color2 = System.Drawing.Color.FromArgb(45, 62, 123);
            linkRestorePassword.OverrideNotVisited.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            linkRestorePassword.OverrideNotVisited.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            linkRestorePassword.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(45, 62, 123);
            linkRestorePassword.StateCommon.ShortText.Color2 = System.Drawing.Color.FromArgb(45, 62, 123);
            linkRestorePassword.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            linkRestorePassword.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            linkRestorePassword.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            linkRestorePassword.StateDisabled.ShortText.Color1 = System.Drawing.Color.Gray;
            linkRestorePassword.StateDisabled.ShortText.Color2 = System.Drawing.Color.Gray;
            linkRestorePassword.StateDisabled.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            linkRestorePassword.StateDisabled.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            linkRestorePassword.Values.ExtraText = resources.GetString("linkRestorePassword.Values.ExtraText");
            linkRestorePassword.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("linkRestorePassword.Values.ImageTransparentColor");
            linkRestorePassword.Values.Text = resources.GetString("linkRestorePassword.Values.Text");
            linkRestorePassword.LinkClicked += linkRestorePassword_LinkClicked;
            // 
            // l7
            // 
            resources.ApplyResources(l7, "l7");
            ep.SetError(l7, resources.GetString("l7.Error"));
            ep.SetIconAlignment(l7, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l7.IconAlignment"));
            ep.SetIconPadding(l7, (int)resources.GetObject("l7.IconPadding"));
            l7.Name = "l7";
            l7.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            l7.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            l7.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l7.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l7.Values.ExtraText = resources.GetString("l7.Values.ExtraText");
            l7.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l7.Values.ImageTransparentColor");
            l7.Values.Text = resources.GetString("l7.Values.Text");
            // 
            // l8
            // 
            resources.ApplyResources(l8, "l8");
            ep.SetError(l8, resources.GetString("l8.Error"));
            ep.SetIconAlignment(l8, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l8.IconAlignment"));
            ep.SetIconPadding(l8, (int)resources.GetObject("l8.IconPadding"));
            l8.Name = "l8";
            l8.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l8.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l8.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l8.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l8.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l8.Values.ExtraText = resources.GetString("l8.Values.ExtraText");
            l8.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l8.Values.ImageTransparentColor");
            l8.Values.Text = resources.GetString("l8.Values.Text");
            // 
            // l9
            // 
            resources.ApplyResources(l9, "l9");
            ep.SetError(l9, resources.GetString("l9.Error"));
            ep.SetIconAlignment(l9, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l9.IconAlignment"));
            ep.SetIconPadding(l9, (int)resources.GetObject("l9.IconPadding"));
            l9.Name = "l9";
            l9.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l9.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            l9.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l9.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l9.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l9.Values.ExtraText = resources.GetString("l9.Values.ExtraText");
            l9.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l9.Values.ImageTransparentColor");
            l9.Values.Text = resources.GetString("l9.Values.Text");
            // 
            // l13
            // 
            resources.ApplyResources(l13, "l13");
            ep.SetError(l13, resources.GetString("l13.Error"));
            ep.SetIconAlignment(l13, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l13.IconAlignment"));
            ep.SetIconPadding(l13, (int)resources.GetObject("l13.IconPadding"));
            l13.Name = "l13";
            l13.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            l13.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l13.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l13.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l13.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l13.Values.ExtraText = resources.GetString("l13.Values.ExtraText");
            l13.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l13.Values.ImageTransparentColor");
            l13.Values.Text = resources.GetString("l13.Values.Text");
            // 
            // tOldEmail
            // 
            resources.ApplyResources(tOldEmail, "tOldEmail");
            ep.SetError(tOldEmail, resources.GetString("tOldEmail.Error"));
            ep.SetIconAlignment(tOldEmail, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tOldEmail.IconAlignment"));
            ep.SetIconPadding(tOldEmail, (int)resources.GetObject("tOldEmail.IconPadding"));
            tOldEmail.Name = "tOldEmail";
            tOldEmail.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tOldEmail.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tOldEmail.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tOldEmail.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tOldEmail.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // tPwd
            // 
            resources.ApplyResources(tPwd, "tPwd");
            ep.SetError(tPwd, resources.GetString("tPwd.Error"));
            ep.SetIconAlignment(tPwd, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("tPwd.IconAlignment"));
            ep.SetIconPadding(tPwd, (int)resources.GetObject("tPwd.IconPadding"));
            tPwd.Name = "tPwd";
            tPwd.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            tPwd.StateCommon.Border.Color2 = System.Drawing.Color.Black;
            tPwd.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            tPwd.StateCommon.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            tPwd.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // 
            // cbShowPwd
            // 
            resources.ApplyResources(cbShowPwd, "cbShowPwd");
            ep.SetError(cbShowPwd, resources.GetString("cbShowPwd.Error"));
            ep.SetIconAlignment(cbShowPwd, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("cbShowPwd.IconAlignment"));
            ep.SetIconPadding(cbShowPwd, (int)resources.GetObject("cbShowPwd.IconPadding"));
            cbShowPwd.Name = "cbShowPwd";
            cbShowPwd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            cbShowPwd.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            cbShowPwd.StateCommon.ShortText.Color2 = System.Drawing.Color.Black;
            cbShowPwd.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            cbShowPwd.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbShowPwd.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            cbShowPwd.Values.ExtraText = resources.GetString("cbShowPwd.Values.ExtraText");
            cbShowPwd.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("cbShowPwd.Values.ImageTransparentColor");
            cbShowPwd.Values.Text = resources.GetString("cbShowPwd.Values.Text");
            cbShowPwd.CheckedChanged += cbShowPwd_CheckedChanged;
            // 
            // lSelectProfile
            // 
            resources.ApplyResources(lSelectProfile, "lSelectProfile");
            ep.SetError(lSelectProfile, resources.GetString("lSelectProfile.Error"));
            ep.SetIconAlignment(lSelectProfile, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("lSelectProfile.IconAlignment"));
            ep.SetIconPadding(lSelectProfile, (int)resources.GetObject("lSelectProfile.IconPadding"));
            lSelectProfile.Name = "lSelectProfile";
            lSelectProfile.StateCommon.ShortText.Color1 = System.Drawing.Color.Gray;
            lSelectProfile.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lSelectProfile.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            lSelectProfile.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            lSelectProfile.Values.ExtraText = resources.GetString("lSelectProfile.Values.ExtraText");
            lSelectProfile.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("lSelectProfile.Values.ImageTransparentColor");
            lSelectProfile.Values.Text = resources.GetString("lSelectProfile.Values.Text");
            // 
            // pbArrow
            // 
            resources.ApplyResources(pbArrow, "pbArrow");
            pbArrow.BackgroundImage = Fence.Properties.Resources.I_LEFT_ARROW;
            ep.SetError(pbArrow, resources.GetString("pbArrow.Error"));
            ep.SetIconAlignment(pbArrow, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pbArrow.IconAlignment"));
            ep.SetIconPadding(pbArrow, (int)resources.GetObject("pbArrow.IconPadding"));
            pbArrow.InitialImage = Fence.Properties.Resources.I_LEFT_ARROW;
            pbArrow.Name = "pbArrow";
            pbArrow.TabStop = false;
            // 
            // cbOldProfile
            // 
            resources.ApplyResources(cbOldProfile, "cbOldProfile");
            cbOldProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbOldProfile.DropDownWidth = 224;
            ep.SetError(cbOldProfile, resources.GetString("cbOldProfile.Error"));
            ep.SetIconAlignment(cbOldProfile, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("cbOldProfile.IconAlignment"));
            ep.SetIconPadding(cbOldProfile, (int)resources.GetObject("cbOldProfile.IconPadding"));
            cbOldProfile.Name = "cbOldProfile";
            cbOldProfile.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            cbOldProfile.StateCommon.ComboBox.Border.Color1 = System.Drawing.Color.Black;
            cbOldProfile.StateCommon.ComboBox.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            cbOldProfile.StateCommon.ComboBox.Border.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbOldProfile.StateCommon.Item.Content.ShortText.Color1 = System.Drawing.Color.Black;
            cbOldProfile.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cbOldProfile.StateCommon.Item.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            cbOldProfile.StateCommon.Item.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            // 
            // l15
            // 
            resources.ApplyResources(l15, "l15");
            ep.SetError(l15, resources.GetString("l15.Error"));
            ep.SetIconAlignment(l15, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("l15.IconAlignment"));
            ep.SetIconPadding(l15, (int)resources.GetObject("l15.IconPadding"));
            l15.Name = "l15";
            l15.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            l15.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            l15.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            l15.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            l15.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            l15.Values.ExtraText = resources.GetString("l15.Values.ExtraText");
            l15.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("l15.Values.ImageTransparentColor");
            l15.Values.Text = resources.GetString("l15.Values.Text");
            // 
            // rbOldUser
            // 
            resources.ApplyResources(rbOldUser, "rbOldUser");
            ep.SetError(rbOldUser, resources.GetString("rbOldUser.Error"));
            ep.SetIconAlignment(rbOldUser, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("rbOldUser.IconAlignment"));
            ep.SetIconPadding(rbOldUser, (int)resources.GetObject("rbOldUser.IconPadding"));
            rbOldUser.Name = "rbOldUser";
            rbOldUser.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            rbOldUser.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbOldUser.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            rbOldUser.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            rbOldUser.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            rbOldUser.Values.ExtraText = resources.GetString("rbOldUser.Values.ExtraText");
            rbOldUser.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("rbOldUser.Values.ImageTransparentColor");
            rbOldUser.Values.Text = resources.GetString("rbOldUser.Values.Text");
            rbOldUser.CheckedChanged += rbUser_CheckedChanged;
            // 
            // rbNewUser
            // 
            resources.ApplyResources(rbNewUser, "rbNewUser");
            rbNewUser.Checked = true;
            ep.SetError(rbNewUser, resources.GetString("rbNewUser.Error"));
            ep.SetIconAlignment(rbNewUser, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("rbNewUser.IconAlignment"));
            ep.SetIconPadding(rbNewUser, (int)resources.GetObject("rbNewUser.IconPadding"));
            rbNewUser.Name = "rbNewUser";
            rbNewUser.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            rbNewUser.StateCommon.ShortText.Color1 = System.Drawing.Color.Black;
            rbNewUser.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            rbNewUser.StateCommon.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            rbNewUser.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            rbNewUser.Values.ExtraText = resources.GetString("rbNewUser.Values.ExtraText");
            rbNewUser.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("rbNewUser.Values.ImageTransparentColor");
            rbNewUser.Values.Text = resources.GetString("rbNewUser.Values.Text");
            rbNewUser.CheckedChanged += rbUser_CheckedChanged;
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ep.SetError(bCancel, resources.GetString("bCancel.Error"));
            ep.SetIconAlignment(bCancel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("bCancel.IconAlignment"));
            ep.SetIconPadding(bCancel, (int)resources.GetObject("bCancel.IconPadding"));
            bCancel.Name = "bCancel";
            bCancel.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            bCancel.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bCancel.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.OverrideDefault.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            bCancel.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bCancel.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.OverrideFocus.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bCancel.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bCancel.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bCancel.StateCommon.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StateCommon.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            bCancel.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bCancel.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StateDisabled.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            bCancel.StateDisabled.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StateDisabled.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            bCancel.StateNormal.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bCancel.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StateNormal.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StatePressed.Back.Color1 = System.Drawing.Color.White;
            bCancel.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bCancel.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StatePressed.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bCancel.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bCancel.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bCancel.StateTracking.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
            bCancel.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("bCancel.Values.ImageTransparentColor");
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += bCancel_Click;
            // 
            // bRegister
            // 
            resources.ApplyResources(bRegister, "bRegister");
            ep.SetError(bRegister, resources.GetString("bRegister.Error"));
            ep.SetIconAlignment(bRegister, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("bRegister.IconAlignment"));
            ep.SetIconPadding(bRegister, (int)resources.GetObject("bRegister.IconPadding"));
            bRegister.Name = "bRegister";
            bRegister.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            bRegister.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bRegister.OverrideDefault.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.OverrideDefault.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.OverrideFocus.Back.Color1 = System.Drawing.Color.White;
            bRegister.OverrideFocus.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bRegister.OverrideFocus.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.OverrideFocus.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            bRegister.StateCommon.Back.Color1 = System.Drawing.Color.White;
            bRegister.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bRegister.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 9F);
            bRegister.StateCommon.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StateCommon.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            bRegister.StateDisabled.Back.Color1 = System.Drawing.Color.White;
            bRegister.StateDisabled.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bRegister.StateDisabled.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.StateDisabled.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Silver;
            bRegister.StateDisabled.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StateDisabled.Content.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
            bRegister.StateNormal.Back.Color1 = System.Drawing.Color.White;
            bRegister.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(224, 224, 224);
            bRegister.StateNormal.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.StateNormal.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StatePressed.Back.Color1 = System.Drawing.Color.White;
            bRegister.StatePressed.Back.Color2 = System.Drawing.Color.FromArgb(255, 128, 0);
            bRegister.StatePressed.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.StatePressed.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.StateTracking.Back.Color1 = System.Drawing.Color.White;
            bRegister.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(178, 191, 233);
            bRegister.StateTracking.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.RoundedTopLeftWhite;
            bRegister.StateTracking.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            bRegister.Values.ExtraText = resources.GetString("bRegister.Values.ExtraText");
            bRegister.Values.ImageTransparentColor = (System.Drawing.Color)resources.GetObject("bRegister.Values.ImageTransparentColor");
            bRegister.Values.Text = resources.GetString("bRegister.Values.Text");
            bRegister.Click += bRegister_Click;
            // 
            // ep
            // 
            ep.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            ep.ContainerControl = this;
            resources.ApplyResources(ep, "ep");
            // 
            // pLogo
            // 
            resources.ApplyResources(pLogo, "pLogo");
            ep.SetError(pLogo, resources.GetString("pLogo.Error"));
            ep.SetIconAlignment(pLogo, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pLogo.IconAlignment"));
            ep.SetIconPadding(pLogo, (int)resources.GetObject("pLogo.IconPadding"));
            pLogo.Name = "pLogo";
            pLogo.StateCommon.Image = Fence.Properties.Resources.I_FORM_LOGO;
            pLogo.StateCommon.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
            // 
            // Register
            // 
            AcceptButton = bRegister;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = bCancel;
            Controls.Add(pContent);
            Controls.Add(pLogo);
            MaximizeBox = false;
            Name = "Register";
            ShowIcon = false;
            FormClosing += Register_FormClosing;
            FormClosed += Register_FormClosed;
            ((System.ComponentModel.ISupportInitialize)pContent).EndInit();
            pContent.ResumeLayout(false);
            pContent.PerformLayout();
            pNewUser.ResumeLayout(false);
            pNewUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbDefaultProfile).EndInit();
            ((System.ComponentModel.ISupportInitialize)pb2).EndInit();
            pOldUser.ResumeLayout(false);
            pOldUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbArrow).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbOldProfile).EndInit();
            ((System.ComponentModel.ISupportInitialize)ep).EndInit();
            ((System.ComponentModel.ISupportInitialize)pLogo).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
