namespace UI.Forms
{
    partial class AboutBox
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.lblInstalled = new System.Windows.Forms.Label();
            this.lvInstalled = new System.Windows.Forms.ListView();
            this.lvchFiller = new System.Windows.Forms.ColumnHeader();
            this.lvchName = new System.Windows.Forms.ColumnHeader();
            this.lvchVersion = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblProdModuleDetails = new System.Windows.Forms.Label();
            this.lblPLDetValManage = new System.Windows.Forms.Label();
            this.lblPLDetManage = new System.Windows.Forms.Label();
            this.lblPLDetValLicense = new System.Windows.Forms.Label();
            this.lblPLDetLicense = new System.Windows.Forms.Label();
            this.lblPLDetValInstallPath = new System.Windows.Forms.Label();
            this.lblPLDetInstallPath = new System.Windows.Forms.Label();
            this.lblPLDetValInstallDate = new System.Windows.Forms.Label();
            this.lblPLDetInstallDate = new System.Windows.Forms.Label();
            this.lblPLDetValCompany = new System.Windows.Forms.Label();
            this.lblPLDetCompany = new System.Windows.Forms.Label();
            this.lblPLDetValName = new System.Windows.Forms.Label();
            this.lblPLDetName = new System.Windows.Forms.Label();
	        this.btnCopyInfo = new UI.Controls.PelvetroButton();
            this.lblCopyright = new System.Windows.Forms.Label();
	        this.btnLicAgreement = new UI.Controls.PelvetroButton();
            this.pbProdIcon = new System.Windows.Forms.PictureBox();
            this.btnPurchase = new UI.Controls.PelvetroButton();
            this.btnSupport = new UI.Controls.PelvetroButton();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnLiveUpdate = new UI.Controls.PelvetroButton();
            this.pbProdName = new System.Windows.Forms.PictureBox();
            this.btnOk = new UI.Controls.PelvetroButton();
            this.buttonContainerPanel = new System.Windows.Forms.Panel();
            this.lblPLDetValBuild = new System.Windows.Forms.Label();
            this.lblPLDetBuildNumber = new System.Windows.Forms.Label();
            this.pbProdLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.llThirdPartyLicense = new System.Windows.Forms.LinkLabel();
            this.llWebLinkPatent = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbProdIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProdName)).BeginInit();
            this.buttonContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProdLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInstalled
            // 
            this.lblInstalled.AutoSize = true;
            this.lblInstalled.BackColor = System.Drawing.Color.Transparent;
            this.lblInstalled.Location = new System.Drawing.Point(116, 129);
            this.lblInstalled.Name = "lblInstalled";
            this.lblInstalled.Size = new System.Drawing.Size(160, 13);
            this.lblInstalled.TabIndex = 3;
            this.lblInstalled.Text = "Installed products and Modules :";
            // 
            // lvInstalled
            // 
            this.lvInstalled.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvInstalled.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvchFiller,
            this.lvchName,
            this.lvchVersion});
            this.lvInstalled.FullRowSelect = true;
            this.lvInstalled.HideSelection = false;
            this.lvInstalled.LargeImageList = this.imageList;
            this.lvInstalled.Location = new System.Drawing.Point(116, 188);
            this.lvInstalled.Name = "lvInstalled";
            this.lvInstalled.Size = new System.Drawing.Size(569, 64);
            this.lvInstalled.SmallImageList = this.imageList;
            this.lvInstalled.TabIndex = 5;
            this.lvInstalled.UseCompatibleStateImageBehavior = false;
            this.lvInstalled.View = System.Windows.Forms.View.Details;
            this.lvInstalled.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // lvchFiller
            // 
            this.lvchFiller.Text = "";
            this.lvchFiller.Width = 20;
            // 
            // lvchName
            // 
            this.lvchName.Text = "lvchName";
            this.lvchName.Width = 390;
            // 
            // lvchVersion
            // 
            this.lvchVersion.Text = "lvchVersion";
            this.lvchVersion.Width = 140;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblProdModuleDetails
            // 
            this.lblProdModuleDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProdModuleDetails.AutoSize = true;
            this.lblProdModuleDetails.BackColor = System.Drawing.Color.Transparent;
            this.lblProdModuleDetails.Location = new System.Drawing.Point(117, 304);
            this.lblProdModuleDetails.Name = "lblProdModuleDetails";
            this.lblProdModuleDetails.Size = new System.Drawing.Size(123, 13);
            this.lblProdModuleDetails.TabIndex = 6;
            this.lblProdModuleDetails.Text = "Product Module Details :";
            // 
            // lblPLDetValManage
            // 
            this.lblPLDetValManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValManage.AutoSize = true;
            this.lblPLDetValManage.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValManage.Location = new System.Drawing.Point(178, 431);
            this.lblPLDetValManage.Name = "lblPLDetValManage";
            this.lblPLDetValManage.Size = new System.Drawing.Size(101, 13);
            this.lblPLDetValManage.TabIndex = 33;
            this.lblPLDetValManage.Text = "lblPLDetValManage";
            this.lblPLDetValManage.Visible = false;
            // 
            // lblPLDetManage
            // 
            this.lblPLDetManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetManage.AutoSize = true;
            this.lblPLDetManage.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetManage.Location = new System.Drawing.Point(117, 431);
            this.lblPLDetManage.Name = "lblPLDetManage";
            this.lblPLDetManage.Size = new System.Drawing.Size(86, 13);
            this.lblPLDetManage.TabIndex = 32;
            this.lblPLDetManage.Text = "lblPLDetManage";
            this.lblPLDetManage.Visible = false;
            // 
            // lblPLDetValLicense
            // 
            this.lblPLDetValLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValLicense.AutoSize = true;
            this.lblPLDetValLicense.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValLicense.Location = new System.Drawing.Point(178, 414);
            this.lblPLDetValLicense.Name = "lblPLDetValLicense";
            this.lblPLDetValLicense.Size = new System.Drawing.Size(99, 13);
            this.lblPLDetValLicense.TabIndex = 31;
            this.lblPLDetValLicense.Text = "lblPLDetValLicense";
            this.lblPLDetValLicense.Visible = false;
            // 
            // lblPLDetLicense
            // 
            this.lblPLDetLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetLicense.AutoSize = true;
            this.lblPLDetLicense.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetLicense.Location = new System.Drawing.Point(117, 414);
            this.lblPLDetLicense.Name = "lblPLDetLicense";
            this.lblPLDetLicense.Size = new System.Drawing.Size(84, 13);
            this.lblPLDetLicense.TabIndex = 30;
            this.lblPLDetLicense.Text = "lblPLDetLicense";
            this.lblPLDetLicense.Visible = false;
            // 
            // lblPLDetValInstallPath
            // 
            this.lblPLDetValInstallPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValInstallPath.AutoSize = true;
            this.lblPLDetValInstallPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValInstallPath.Location = new System.Drawing.Point(178, 397);
            this.lblPLDetValInstallPath.Name = "lblPLDetValInstallPath";
            this.lblPLDetValInstallPath.Size = new System.Drawing.Size(111, 13);
            this.lblPLDetValInstallPath.TabIndex = 29;
            this.lblPLDetValInstallPath.Text = "lblPLDetValInstallPath";
            // 
            // lblPLDetInstallPath
            // 
            this.lblPLDetInstallPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetInstallPath.AutoSize = true;
            this.lblPLDetInstallPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetInstallPath.Location = new System.Drawing.Point(117, 397);
            this.lblPLDetInstallPath.Name = "lblPLDetInstallPath";
            this.lblPLDetInstallPath.Size = new System.Drawing.Size(96, 13);
            this.lblPLDetInstallPath.TabIndex = 28;
            this.lblPLDetInstallPath.Text = "lblPLDetInstallPath";
            // 
            // lblPLDetValInstallDate
            // 
            this.lblPLDetValInstallDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValInstallDate.AutoSize = true;
            this.lblPLDetValInstallDate.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValInstallDate.Location = new System.Drawing.Point(178, 378);
            this.lblPLDetValInstallDate.Name = "lblPLDetValInstallDate";
            this.lblPLDetValInstallDate.Size = new System.Drawing.Size(112, 13);
            this.lblPLDetValInstallDate.TabIndex = 27;
            this.lblPLDetValInstallDate.Text = "lblPLDetValInstallDate";
            // 
            // lblPLDetInstallDate
            // 
            this.lblPLDetInstallDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetInstallDate.AutoSize = true;
            this.lblPLDetInstallDate.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetInstallDate.Location = new System.Drawing.Point(117, 378);
            this.lblPLDetInstallDate.Name = "lblPLDetInstallDate";
            this.lblPLDetInstallDate.Size = new System.Drawing.Size(97, 13);
            this.lblPLDetInstallDate.TabIndex = 26;
            this.lblPLDetInstallDate.Text = "lblPLDetInstallDate";
            // 
            // lblPLDetValCompany
            // 
            this.lblPLDetValCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValCompany.AutoSize = true;
            this.lblPLDetValCompany.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValCompany.Location = new System.Drawing.Point(178, 359);
            this.lblPLDetValCompany.Name = "lblPLDetValCompany";
            this.lblPLDetValCompany.Size = new System.Drawing.Size(106, 13);
            this.lblPLDetValCompany.TabIndex = 25;
            this.lblPLDetValCompany.Text = "lblPLDetValCompany";
            // 
            // lblPLDetCompany
            // 
            this.lblPLDetCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetCompany.AutoSize = true;
            this.lblPLDetCompany.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetCompany.Location = new System.Drawing.Point(117, 359);
            this.lblPLDetCompany.Name = "lblPLDetCompany";
            this.lblPLDetCompany.Size = new System.Drawing.Size(91, 13);
            this.lblPLDetCompany.TabIndex = 24;
            this.lblPLDetCompany.Text = "lblPLDetCompany";
            // 
            // lblPLDetValName
            // 
            this.lblPLDetValName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValName.AutoSize = true;
            this.lblPLDetValName.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValName.Location = new System.Drawing.Point(178, 321);
            this.lblPLDetValName.Name = "lblPLDetValName";
            this.lblPLDetValName.Size = new System.Drawing.Size(90, 13);
            this.lblPLDetValName.TabIndex = 23;
            this.lblPLDetValName.Text = "lblPLDetValName";
            // 
            // lblPLDetName
            // 
            this.lblPLDetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetName.AutoSize = true;
            this.lblPLDetName.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetName.Location = new System.Drawing.Point(117, 321);
            this.lblPLDetName.Name = "lblPLDetName";
            this.lblPLDetName.Size = new System.Drawing.Size(75, 13);
            this.lblPLDetName.TabIndex = 22;
            this.lblPLDetName.Text = "lblPLDetName";
            
			// btnCopyInfo
            // 
            this.btnCopyInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCopyInfo.AutoSize = true;
            this.btnCopyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCopyInfo.Location = new System.Drawing.Point(129, 6);

            this.btnCopyInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCopyInfo.Name = "btnCopyInfo";
            this.btnCopyInfo.Size = new System.Drawing.Size(75, 24);
            this.btnCopyInfo.TabIndex = 37;
            this.btnCopyInfo.Text = "Copy Info";

            this.btnCopyInfo.UseVisualStyleBackColor = false;
            this.btnCopyInfo.Click += new System.EventHandler(this.OnClickCopyInfoButton);
            
			// lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Location = new System.Drawing.Point(115, 458);
            this.lblCopyright.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(199, 13);
            this.lblCopyright.TabIndex = 34;
            this.lblCopyright.Text = "Copyright @ 2019 Example Corp";

			// btnLicAgreement
            // 
            this.btnLicAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnLicAgreement.AutoSize = true;
            this.btnLicAgreement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnLicAgreement.Location = new System.Drawing.Point(7, 6);

            this.btnLicAgreement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLicAgreement.Name = "btnLicAgreement";
            this.btnLicAgreement.Size = new System.Drawing.Size(112, 24);
            this.btnLicAgreement.TabIndex = 36;
            this.btnLicAgreement.Text = "License Agreement";

            this.btnLicAgreement.UseVisualStyleBackColor = false;
            this.btnLicAgreement.Click += new System.EventHandler(this.OnClickLicAgreementButton);
           
			// pbProdIcon
            // 
            this.pbProdIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbProdIcon.Location = new System.Drawing.Point(14, 48);
            this.pbProdIcon.Name = "pbProdIcon";
            this.pbProdIcon.Size = new System.Drawing.Size(64, 64);
            this.pbProdIcon.TabIndex = 35;
            this.pbProdIcon.TabStop = false;
            
			// btnPurchase
            // 
            this.btnPurchase.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPurchase.AutoSize = true;
            this.btnPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPurchase.Location = new System.Drawing.Point(208, 6);

            this.btnPurchase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(66, 24);
            this.btnPurchase.TabIndex = 38;
            this.btnPurchase.Text = "Purchase";

            this.btnPurchase.UseVisualStyleBackColor = false;
            this.btnPurchase.Click += new System.EventHandler(this.OnClickPurchaseButton);
			
			// btnSupport
            // 
            this.btnSupport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSupport.AutoSize = true;
            this.btnSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSupport.Location = new System.Drawing.Point(278, 6);

            this.btnSupport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(75, 24);
            this.btnSupport.TabIndex = 39;
            this.btnSupport.Text = "*Support";

            this.btnSupport.UseVisualStyleBackColor = false;
            this.btnSupport.Click += new System.EventHandler(this.OnClickSupportButton);
			
			// lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.Location = new System.Drawing.Point(115, 216);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(569, 50);
            this.lblWarning.TabIndex = 42;
            this.lblWarning.Text = "Warning";
            
			// btnLiveUpdate
            // 
            this.btnLiveUpdate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLiveUpdate.AutoSize = true;
            this.btnLiveUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnLiveUpdate.Location = new System.Drawing.Point(357, 6);

            this.btnLiveUpdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLiveUpdate.Name = "btnLiveUpdate";
            this.btnLiveUpdate.Size = new System.Drawing.Size(77, 24);
            this.btnLiveUpdate.TabIndex = 41;
            this.btnLiveUpdate.Text = "Live Update";

            this.btnLiveUpdate.UseVisualStyleBackColor = false;
            this.btnLiveUpdate.Click += new System.EventHandler(this.OnClickLiveUpdateButton);
          
			// pbProdName
            // 
            this.pbProdName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProdName.BackColor = System.Drawing.Color.Transparent;
            this.pbProdName.Location = new System.Drawing.Point(108, 80);
            this.pbProdName.Name = "pbProdName";
            this.pbProdName.Size = new System.Drawing.Size(540, 26);
            this.pbProdName.TabIndex = 43;
            this.pbProdName.TabStop = false;
            
			// btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOk.Location = new System.Drawing.Point(491, 6);

            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 40;
            this.btnOk.Text = "*OK";

            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.OnClickOkButton);
            
			// buttonContainerPanel
            // 
            this.buttonContainerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonContainerPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonContainerPanel.Controls.Add(this.btnCopyInfo);
            this.buttonContainerPanel.Controls.Add(this.btnLicAgreement);
            this.buttonContainerPanel.Controls.Add(this.btnPurchase);
            this.buttonContainerPanel.Controls.Add(this.btnLiveUpdate);
            this.buttonContainerPanel.Controls.Add(this.btnSupport);
            this.buttonContainerPanel.Controls.Add(this.btnOk);
            this.buttonContainerPanel.Location = new System.Drawing.Point(107, 478);
            this.buttonContainerPanel.Name = "buttonContainerPanel";
            this.buttonContainerPanel.Size = new System.Drawing.Size(569, 33);
            this.buttonContainerPanel.TabIndex = 44;

            // lblPLDetValBuild
            // 
            this.lblPLDetValBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetValBuild.AutoSize = true;
            this.lblPLDetValBuild.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetValBuild.Location = new System.Drawing.Point(179, 340);
            this.lblPLDetValBuild.Name = "lblPLDetValBuild";
            this.lblPLDetValBuild.Size = new System.Drawing.Size(85, 13);
            this.lblPLDetValBuild.TabIndex = 46;
            this.lblPLDetValBuild.Text = "lblPLDetValBuild";

            // lblPLDetBuildNumber
            // 
            this.lblPLDetBuildNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPLDetBuildNumber.AutoSize = true;
            this.lblPLDetBuildNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblPLDetBuildNumber.Location = new System.Drawing.Point(117, 340);
            this.lblPLDetBuildNumber.Name = "lblPLDetBuildNumber";
            this.lblPLDetBuildNumber.Size = new System.Drawing.Size(107, 13);
            this.lblPLDetBuildNumber.TabIndex = 45;
            this.lblPLDetBuildNumber.Text = "lblPLDetBuildNumber";

            // pbProdLogo
            // 
            this.pbProdLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbProdLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbProdLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbProdLogo.Location = new System.Drawing.Point(72, 0);
            this.pbProdLogo.Name = "pbProdLogo";
            this.pbProdLogo.Size = new System.Drawing.Size(128, 32);
            this.pbProdLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbProdLogo.TabIndex = 47;
            this.pbProdLogo.TabStop = false;
            this.pbProdLogo.Visible = false;
            this.pbProdLogo.Click += new System.EventHandler(this.pbProdLogo_Click);

            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.pbProdLogo);
            this.panel1.Location = new System.Drawing.Point(482, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 32);
            this.panel1.TabIndex = 48;
        
            // llThirdPartyLicense
            // 
            this.llThirdPartyLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.llThirdPartyLicense.BackColor = System.Drawing.Color.Transparent;
            this.llThirdPartyLicense.LinkArea = new System.Windows.Forms.LinkArea(166, 54);
            this.llThirdPartyLicense.Location = new System.Drawing.Point(118, 258);
            this.llThirdPartyLicense.Name = "llThirdPartyLicense";
            this.llThirdPartyLicense.Size = new System.Drawing.Size(569, 46);
            this.llThirdPartyLicense.TabIndex = 49;
            this.llThirdPartyLicense.TabStop = true;
            this.llThirdPartyLicense.Text = resources.GetString("llThirdPartyLicense.Text");
            this.llThirdPartyLicense.UseCompatibleTextRendering = true;
            this.llThirdPartyLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llThirdPartyLicense_LinkClicked);
                    
			// llWebLinkPatent
            // 
            this.llWebLinkPatent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.llWebLinkPatent.BackColor = System.Drawing.Color.Transparent;
            this.llWebLinkPatent.LinkArea = new System.Windows.Forms.LinkArea(68, 36);
            this.llWebLinkPatent.Location = new System.Drawing.Point(115, 149);
            this.llWebLinkPatent.Name = "llWebLinkPatent";
            this.llWebLinkPatent.Size = new System.Drawing.Size(569, 30);
            this.llWebLinkPatent.TabIndex = 50;
            this.llWebLinkPatent.TabStop = true;
            this.llWebLinkPatent.Text = "This product is protected by one or more U.S. patents identified at http://go.vend.example/patentmarking.";
            this.llWebLinkPatent.UseCompatibleTextRendering = true;
            this.llWebLinkPatent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWebLinkPatent_LinkClicked);
        
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = UI.Properties.Resources.AboutBoxBackGround;
            this.ClientSize = new System.Drawing.Size(694, 512);
            this.Controls.Add(this.llWebLinkPatent);
            this.Controls.Add(this.llThirdPartyLicense);
            this.Controls.Add(this.lblPLDetValBuild);
            this.Controls.Add(this.lblPLDetBuildNumber);
            this.Controls.Add(this.buttonContainerPanel);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblPLDetValManage);
            this.Controls.Add(this.lblPLDetManage);
            this.Controls.Add(this.lblPLDetValLicense);
            this.Controls.Add(this.lblPLDetLicense);
            this.Controls.Add(this.lblPLDetValInstallPath);
            this.Controls.Add(this.lblPLDetInstallPath);
            this.Controls.Add(this.lblPLDetValInstallDate);
            this.Controls.Add(this.lblPLDetInstallDate);
            this.Controls.Add(this.lblPLDetValCompany);
            this.Controls.Add(this.lblPLDetCompany);
            this.Controls.Add(this.lblPLDetValName);
            this.Controls.Add(this.lblPLDetName);
            this.Controls.Add(this.lblProdModuleDetails);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.pbProdName);
            this.Controls.Add(this.pbProdIcon);
            this.Controls.Add(this.lvInstalled);
            this.Controls.Add(this.lblInstalled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 540);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 490);
            this.Name = "AboutBox";
            ((System.ComponentModel.ISupportInitialize)(this.pbProdIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProdName)).EndInit();
            this.buttonContainerPanel.ResumeLayout(false);
            this.buttonContainerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProdLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.PictureBox HeaderImageBackground
        {
            get
            {
                return null;
            }
            set { }
        }

        private System.Windows.Forms.Label lblInstalled;
        private System.Windows.Forms.ListView lvInstalled;
        private System.Windows.Forms.ColumnHeader lvchFiller;
        private System.Windows.Forms.ColumnHeader lvchName;
        private System.Windows.Forms.ColumnHeader lvchVersion;
        private System.Windows.Forms.Label lblProdModuleDetails;
        private System.Windows.Forms.Label lblPLDetValManage;
        private System.Windows.Forms.Label lblPLDetManage;
        private System.Windows.Forms.Label lblPLDetValLicense;
        private System.Windows.Forms.Label lblPLDetLicense;
        private System.Windows.Forms.Label lblPLDetValInstallPath;
        private System.Windows.Forms.Label lblPLDetInstallPath;
        private System.Windows.Forms.Label lblPLDetValInstallDate;
        private System.Windows.Forms.Label lblPLDetInstallDate;
        private System.Windows.Forms.Label lblPLDetValCompany;
        private System.Windows.Forms.Label lblPLDetCompany;
        private System.Windows.Forms.Label lblPLDetValName;
        private System.Windows.Forms.Label lblPLDetName;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.PictureBox pbProdIcon;
        private UI.Controls.PelvetroButton btnLicAgreement;
        private UI.Controls.PelvetroButton btnCopyInfo;
        private UI.Controls.PelvetroButton btnPurchase;
        private UI.Controls.PelvetroButton btnSupport;
        private UI.Controls.PelvetroButton btnOk;
        private UI.Controls.PelvetroButton btnLiveUpdate;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.PictureBox pbProdName;
		private System.Windows.Forms.Panel buttonContainerPanel;
        private System.Windows.Forms.Label lblPLDetValBuild;
        private System.Windows.Forms.Label lblPLDetBuildNumber;
        private System.Windows.Forms.PictureBox pbProdLogo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel llThirdPartyLicense;
        private System.Windows.Forms.LinkLabel llWebLinkPatent;
    }
}
