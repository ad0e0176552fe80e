namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc
{
  partial class MainForm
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      Telerik.WinControls.UI.RadTreeNode radTreeNode1 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode2 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode3 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode4 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode5 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode6 = new Telerik.WinControls.UI.RadTreeNode();
      Telerik.WinControls.UI.RadTreeNode radTreeNode7 = new Telerik.WinControls.UI.RadTreeNode();
      this.office2010BlueTheme1 = new Telerik.WinControls.Themes.Office2010BlueTheme();
      this.radWizard1 = new Telerik.WinControls.UI.RadWizard();
      this.wizardCompletionPage1 = new Telerik.WinControls.UI.WizardCompletionPage();
      this.panel3 = new System.Windows.Forms.Panel();
      this.txtFinishedErrorLog = new Telerik.WinControls.UI.RadTextBox();
      this.btnFinishedBrowseDocLocation = new Telerik.WinControls.UI.RadButton();
      this.btnFinishedOpenDoc = new Telerik.WinControls.UI.RadButton();
      this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
      this.lblFinishedStatus = new Telerik.WinControls.UI.RadLabel();
      this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
      this.cboProfile = new Telerik.WinControls.UI.RadDropDownList();
      this.txtPwd = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
      this.txtUsrName = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
      this.radBtnLogin2 = new Telerik.WinControls.UI.RadRadioButton();
      this.radBtnLogin1 = new Telerik.WinControls.UI.RadRadioButton();
      this.txtDatabase = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
      this.txtServer = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnBrowseDocDir = new Telerik.WinControls.UI.RadButton();
      this.txtDocDir = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
      this.btnBrowseTemplate = new Telerik.WinControls.UI.RadButton();
      this.txtCustomTemplate = new Telerik.WinControls.UI.RadTextBox();
      this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
      this.radBtnTemplate2 = new Telerik.WinControls.UI.RadRadioButton();
      this.radBtnTemplate1 = new Telerik.WinControls.UI.RadRadioButton();
      this.cboBuildInTemplate = new Telerik.WinControls.UI.RadDropDownList();
      this.panel5 = new System.Windows.Forms.Panel();
      this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
      this.panel6 = new System.Windows.Forms.Panel();
      this.treeSelectObjects = new Telerik.WinControls.UI.RadTreeView();
      this.imageListWizPg1bTreeView = new System.Windows.Forms.ImageList(this.components);
      this.wizardWelcomePage1 = new Telerik.WinControls.UI.WizardWelcomePage();
      this.wizardPage1 = new Telerik.WinControls.UI.WizardPage();
      this.wizardPage1b = new Telerik.WinControls.UI.WizardPage();
      this.wizardPage2 = new Telerik.WinControls.UI.WizardPage();
      this.wizardPage3 = new Telerik.WinControls.UI.WizardPage();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.dlgBrowseDir = new System.Windows.Forms.FolderBrowserDialog();
      this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
      this.updController = new updateSystemDotNet.updateController();
      ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).BeginInit();
      this.radWizard1.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFinishedErrorLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinishedBrowseDocLocation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinishedOpenDoc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblFinishedStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboProfile)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUsrName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnLogin2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnLogin1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowseDocDir)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDocDir)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowseTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCustomTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnTemplate2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboBuildInTemplate)).BeginInit();
      this.panel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
      this.panel6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeSelectObjects)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // radWizard1
      // 
      this.radWizard1.CompletionPage = this.wizardCompletionPage1;
      this.radWizard1.Controls.Add(this.panel2);
      this.radWizard1.Controls.Add(this.panel1);
      this.radWizard1.Controls.Add(this.panel3);
      this.radWizard1.Controls.Add(this.panel4);
      this.radWizard1.Controls.Add(this.panel5);
      this.radWizard1.Controls.Add(this.panel6);
      this.radWizard1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radWizard1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radWizard1.Location = new System.Drawing.Point(0, 0);
      this.radWizard1.Name = "radWizard1";
      this.radWizard1.PageHeaderIcon = global::syraVo.Windows.GUI.Wizard.SqlSrvDoc.Properties.Resources.start;
      this.radWizard1.Pages.Add(this.wizardWelcomePage1);
      this.radWizard1.Pages.Add(this.wizardPage1);
      this.radWizard1.Pages.Add(this.wizardPage1b);
      this.radWizard1.Pages.Add(this.wizardPage2);
      this.radWizard1.Pages.Add(this.wizardPage3);
      this.radWizard1.Pages.Add(this.wizardCompletionPage1);
      this.radWizard1.Size = new System.Drawing.Size(525, 505);
      this.radWizard1.TabIndex = 0;
      this.radWizard1.Text = "radWizard1";
      this.radWizard1.ThemeName = "Office2010Blue";
      this.radWizard1.WelcomeImage = global::syraVo.Windows.GUI.Wizard.SqlSrvDoc.Properties.Resources.database_server;
      this.radWizard1.WelcomePage = this.wizardWelcomePage1;
      this.radWizard1.Finish += new System.EventHandler(this.radWizard1_Finish);
      this.radWizard1.Cancel += new System.EventHandler(this.radWizard1_Cancel);
      this.radWizard1.Help += new System.EventHandler(this.radWizard1_Help);
      this.radWizard1.SelectedPageChanging += new Telerik.WinControls.UI.SelectedPageChangingEventHandler(this.radWizard1_SelectedPageChanging);
      this.radWizard1.SelectedPageChanged += new Telerik.WinControls.UI.SelectedPageChangedEventHandler(this.radWizard1_SelectedPageChanged);
      // 
      // wizardCompletionPage1
      // 
      this.wizardCompletionPage1.CompletionImage = ((System.Drawing.Image)(resources.GetObject("wizardCompletionPage1.CompletionImage")));
      this.wizardCompletionPage1.ContentArea = this.panel3;
      this.wizardCompletionPage1.CustomizePageHeader = true;
      this.wizardCompletionPage1.Header = "The MS SQL Server Document Wizard has completed its work.";
      this.wizardCompletionPage1.HeaderVisibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardCompletionPage1.Icon = ((System.Drawing.Image)(resources.GetObject("wizardCompletionPage1.Icon")));
      this.wizardCompletionPage1.Name = "wizardCompletionPage1";
      this.wizardCompletionPage1.Title = "Finished";
      this.wizardCompletionPage1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.White;
      this.panel3.Controls.Add(this.txtFinishedErrorLog);
      this.panel3.Controls.Add(this.btnFinishedBrowseDocLocation);
      this.panel3.Controls.Add(this.btnFinishedOpenDoc);
      this.panel3.Controls.Add(this.radLabel11);
      this.panel3.Controls.Add(this.radLabel10);
      this.panel3.Controls.Add(this.radLabel9);
      this.panel3.Controls.Add(this.lblFinishedStatus);
      this.panel3.Controls.Add(this.radLabel8);
      this.panel3.Location = new System.Drawing.Point(130, 81);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(395, 376);
      this.panel3.TabIndex = 2;
      // 
      // txtFinishedErrorLog
      // 
      this.txtFinishedErrorLog.AutoSize = false;
      this.txtFinishedErrorLog.Location = new System.Drawing.Point(23, 152);
      this.txtFinishedErrorLog.Multiline = true;
      this.txtFinishedErrorLog.Name = "txtFinishedErrorLog";
      this.txtFinishedErrorLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtFinishedErrorLog.Size = new System.Drawing.Size(347, 132);
      this.txtFinishedErrorLog.TabIndex = 7;
      this.txtFinishedErrorLog.TabStop = false;
      // 
      // btnFinishedBrowseDocLocation
      // 
      this.btnFinishedBrowseDocLocation.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnFinishedBrowseDocLocation.Location = new System.Drawing.Point(23, 312);
      this.btnFinishedBrowseDocLocation.Name = "btnFinishedBrowseDocLocation";
      this.btnFinishedBrowseDocLocation.Size = new System.Drawing.Size(110, 30);
      this.btnFinishedBrowseDocLocation.TabIndex = 6;
      this.btnFinishedBrowseDocLocation.Text = "Browse";
      this.btnFinishedBrowseDocLocation.Click += new System.EventHandler(this.btnFinishedBrowseDocLocation_Click);
      // 
      // btnFinishedOpenDoc
      // 
      this.btnFinishedOpenDoc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnFinishedOpenDoc.Location = new System.Drawing.Point(260, 312);
      this.btnFinishedOpenDoc.Name = "btnFinishedOpenDoc";
      this.btnFinishedOpenDoc.Size = new System.Drawing.Size(110, 30);
      this.btnFinishedOpenDoc.TabIndex = 5;
      this.btnFinishedOpenDoc.Text = "View Doc";
      this.btnFinishedOpenDoc.Click += new System.EventHandler(this.btnFinishedOpenDoc_Click);
      // 
      // radLabel11
      // 
      this.radLabel11.AutoSize = true;
      this.radLabel11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel11.Location = new System.Drawing.Point(23, 107);
      this.radLabel11.Name = "radLabel11";
      this.radLabel11.Size = new System.Drawing.Size(140, 21);
      this.radLabel11.TabIndex = 4;
      this.radLabel11.Text = "or continue your work.";
      // 
      // radLabel10
      // 
      this.radLabel10.AutoSize = true;
      this.radLabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel10.Location = new System.Drawing.Point(23, 87);
      this.radLabel10.Name = "radLabel10";
      this.radLabel10.Size = new System.Drawing.Size(324, 21);
      this.radLabel10.TabIndex = 3;
      this.radLabel10.Text = "its location, go back to create another documentation";
      // 
      // radLabel9
      // 
      this.radLabel9.AutoSize = true;
      this.radLabel9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel9.Location = new System.Drawing.Point(23, 67);
      this.radLabel9.Name = "radLabel9";
      this.radLabel9.Size = new System.Drawing.Size(347, 21);
      this.radLabel9.TabIndex = 2;
      this.radLabel9.Text = "You now may view the generated documentation, browse";
      // 
      // lblFinishedStatus
      // 
      this.lblFinishedStatus.AutoSize = true;
      this.lblFinishedStatus.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFinishedStatus.Location = new System.Drawing.Point(238, 27);
      this.lblFinishedStatus.Name = "lblFinishedStatus";
      this.lblFinishedStatus.Size = new System.Drawing.Size(72, 21);
      this.lblFinishedStatus.TabIndex = 1;
      this.lblFinishedStatus.Text = "sucessfully.";
      // 
      // radLabel8
      // 
      this.radLabel8.AutoSize = true;
      this.radLabel8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel8.Location = new System.Drawing.Point(23, 27);
      this.radLabel8.Name = "radLabel8";
      this.radLabel8.Size = new System.Drawing.Size(213, 21);
      this.radLabel8.TabIndex = 0;
      this.radLabel8.Text = "The Wizard has completed its work";
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.White;
      this.panel2.Controls.Add(this.radLabel5);
      this.panel2.Controls.Add(this.cboProfile);
      this.panel2.Controls.Add(this.txtPwd);
      this.panel2.Controls.Add(this.radLabel4);
      this.panel2.Controls.Add(this.txtUsrName);
      this.panel2.Controls.Add(this.radLabel3);
      this.panel2.Controls.Add(this.radBtnLogin2);
      this.panel2.Controls.Add(this.radBtnLogin1);
      this.panel2.Controls.Add(this.txtDatabase);
      this.panel2.Controls.Add(this.radLabel2);
      this.panel2.Controls.Add(this.txtServer);
      this.panel2.Controls.Add(this.radLabel1);
      this.panel2.Location = new System.Drawing.Point(0, 81);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(525, 376);
      this.panel2.TabIndex = 1;
      // 
      // radLabel5
      // 
      this.radLabel5.AutoSize = true;
      this.radLabel5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel5.Location = new System.Drawing.Point(23, 27);
      this.radLabel5.Name = "radLabel5";
      this.radLabel5.Size = new System.Drawing.Size(47, 21);
      this.radLabel5.TabIndex = 11;
      this.radLabel5.Text = "Profile:";
      this.toolTip1.SetToolTip(this.radLabel5, "The profile to work with.\r\n\r\nEither select an existing profile from the dropdown\r\nor enter a unique name to create a new one.");
      // 
      // cboProfile
      // 
      this.cboProfile.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cboProfile.Location = new System.Drawing.Point(76, 25);
      this.cboProfile.Name = "cboProfile";
      this.cboProfile.Size = new System.Drawing.Size(427, 23);
      this.cboProfile.TabIndex = 10;
      this.cboProfile.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboProfile_SelectedIndexChanged);
      // 
      // txtPwd
      // 
      this.txtPwd.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtPwd.Location = new System.Drawing.Point(312, 299);
      this.txtPwd.Name = "txtPwd";
      this.txtPwd.PasswordChar = '*';
      this.txtPwd.Size = new System.Drawing.Size(191, 23);
      this.txtPwd.TabIndex = 9;
      this.txtPwd.TabStop = false;
      // 
      // radLabel4
      // 
      this.radLabel4.AutoSize = true;
      this.radLabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel4.Location = new System.Drawing.Point(312, 275);
      this.radLabel4.Name = "radLabel4";
      this.radLabel4.Size = new System.Drawing.Size(65, 21);
      this.radLabel4.TabIndex = 8;
      this.radLabel4.Text = "Password:";
      this.toolTip1.SetToolTip(this.radLabel4, "The password to logon.\r\nA login with this name must exist on the SQL Srv.");
      // 
      // txtUsrName
      // 
      this.txtUsrName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtUsrName.Location = new System.Drawing.Point(110, 299);
      this.txtUsrName.Name = "txtUsrName";
      this.txtUsrName.Size = new System.Drawing.Size(191, 23);
      this.txtUsrName.TabIndex = 7;
      this.txtUsrName.TabStop = false;
      // 
      // radLabel3
      // 
      this.radLabel3.AutoSize = true;
      this.radLabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel3.Location = new System.Drawing.Point(110, 275);
      this.radLabel3.Name = "radLabel3";
      this.radLabel3.Size = new System.Drawing.Size(75, 21);
      this.radLabel3.TabIndex = 6;
      this.radLabel3.Text = "User Name:";
      this.toolTip1.SetToolTip(this.radLabel3, "The user name to logon.\r\nA login with this name must exist on the SQL Srv.");
      // 
      // radBtnLogin2
      // 
      this.radBtnLogin2.AutoSize = true;
      this.radBtnLogin2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radBtnLogin2.Location = new System.Drawing.Point(23, 248);
      this.radBtnLogin2.Name = "radBtnLogin2";
      this.radBtnLogin2.Size = new System.Drawing.Size(152, 21);
      this.radBtnLogin2.TabIndex = 5;
      this.radBtnLogin2.Text = "SQL Server User Login";
      this.toolTip1.SetToolTip(this.radBtnLogin2, "Logon via User and Password.");
      // 
      // radBtnLogin1
      // 
      this.radBtnLogin1.AutoSize = true;
      this.radBtnLogin1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radBtnLogin1.Location = new System.Drawing.Point(23, 224);
      this.radBtnLogin1.Name = "radBtnLogin1";
      this.radBtnLogin1.Size = new System.Drawing.Size(191, 21);
      this.radBtnLogin1.TabIndex = 4;
      this.radBtnLogin1.TabStop = true;
      this.radBtnLogin1.Text = "Windows Integrated Security";
      this.radBtnLogin1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.toolTip1.SetToolTip(this.radBtnLogin1, "Logon using Windows Integrated Security.\r\n\r\nNo password required.\r\nThe current loged in Windows User must have SQL Srv permissions.");
      this.radBtnLogin1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radBtnLogin1_ToggleStateChanged);
      // 
      // txtDatabase
      // 
      this.txtDatabase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDatabase.Location = new System.Drawing.Point(23, 167);
      this.txtDatabase.Name = "txtDatabase";
      this.txtDatabase.Size = new System.Drawing.Size(480, 23);
      this.txtDatabase.TabIndex = 3;
      this.txtDatabase.TabStop = false;
      // 
      // radLabel2
      // 
      this.radLabel2.AutoSize = true;
      this.radLabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel2.Location = new System.Drawing.Point(23, 143);
      this.radLabel2.Name = "radLabel2";
      this.radLabel2.Size = new System.Drawing.Size(65, 21);
      this.radLabel2.TabIndex = 2;
      this.radLabel2.Text = "Database:";
      this.toolTip1.SetToolTip(this.radLabel2, "Enter the name of the database.\r\nThe documentation will be created for this database.");
      // 
      // txtServer
      // 
      this.txtServer.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtServer.Location = new System.Drawing.Point(23, 102);
      this.txtServer.Name = "txtServer";
      this.txtServer.Size = new System.Drawing.Size(480, 23);
      this.txtServer.TabIndex = 1;
      this.txtServer.TabStop = false;
      // 
      // radLabel1
      // 
      this.radLabel1.AutoSize = true;
      this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel1.Location = new System.Drawing.Point(23, 78);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Size = new System.Drawing.Size(74, 21);
      this.radLabel1.TabIndex = 0;
      this.radLabel1.Text = "SQL Server:";
      this.toolTip1.SetToolTip(this.radLabel1, "The name or IP adress of the SQL Server (or Instance).\r\n\r\nExamples:\r\n.\r\n(local)\r\nSERVER\r\nSERVER\\INSTANCE\r\n192.168.1.180");
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.White;
      this.panel1.Controls.Add(this.radLabel20);
      this.panel1.Controls.Add(this.radLabel19);
      this.panel1.Controls.Add(this.radLabel18);
      this.panel1.Controls.Add(this.radLabel17);
      this.panel1.Controls.Add(this.radLabel16);
      this.panel1.Controls.Add(this.radLabel15);
      this.panel1.Controls.Add(this.radLabel14);
      this.panel1.Controls.Add(this.radLabel13);
      this.panel1.Controls.Add(this.radLabel12);
      this.panel1.Location = new System.Drawing.Point(130, 81);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(395, 376);
      this.panel1.TabIndex = 0;
      // 
      // radLabel20
      // 
      this.radLabel20.AutoSize = true;
      this.radLabel20.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel20.Location = new System.Drawing.Point(23, 201);
      this.radLabel20.Name = "radLabel20";
      this.radLabel20.Size = new System.Drawing.Size(207, 21);
      this.radLabel20.TabIndex = 8;
      this.radLabel20.Text = "provided help or visit our website.";
      // 
      // radLabel19
      // 
      this.radLabel19.AutoSize = true;
      this.radLabel19.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel19.Location = new System.Drawing.Point(23, 181);
      this.radLabel19.Name = "radLabel19";
      this.radLabel19.Size = new System.Drawing.Size(324, 21);
      this.radLabel19.TabIndex = 7;
      this.radLabel19.Text = "to be used with this wizard, please feel free to use the";
      // 
      // radLabel18
      // 
      this.radLabel18.AutoSize = true;
      this.radLabel18.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel18.Location = new System.Drawing.Point(23, 161);
      this.radLabel18.Name = "radLabel18";
      this.radLabel18.Size = new System.Drawing.Size(292, 21);
      this.radLabel18.TabIndex = 6;
      this.radLabel18.Text = "If you don't know how to prepare your database";
      // 
      // radLabel17
      // 
      this.radLabel17.AutoSize = true;
      this.radLabel17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel17.Location = new System.Drawing.Point(23, 124);
      this.radLabel17.Name = "radLabel17";
      this.radLabel17.Size = new System.Drawing.Size(153, 21);
      this.radLabel17.TabIndex = 5;
      this.radLabel17.Text = "installed on your system.";
      // 
      // radLabel16
      // 
      this.radLabel16.AutoSize = true;
      this.radLabel16.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel16.Location = new System.Drawing.Point(23, 104);
      this.radLabel16.Name = "radLabel16";
      this.radLabel16.Size = new System.Drawing.Size(290, 21);
      this.radLabel16.TabIndex = 4;
      this.radLabel16.Text = "Therefore, MS Word 2003 or higher needs to be";
      // 
      // radLabel15
      // 
      this.radLabel15.AutoSize = true;
      this.radLabel15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel15.Location = new System.Drawing.Point(23, 67);
      this.radLabel15.Name = "radLabel15";
      this.radLabel15.Size = new System.Drawing.Size(213, 21);
      this.radLabel15.TabIndex = 3;
      this.radLabel15.Text = "as a standard MS Word Document.";
      // 
      // radLabel14
      // 
      this.radLabel14.AutoSize = true;
      this.radLabel14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel14.Location = new System.Drawing.Point(23, 47);
      this.radLabel14.Name = "radLabel14";
      this.radLabel14.Size = new System.Drawing.Size(350, 21);
      this.radLabel14.TabIndex = 2;
      this.radLabel14.Text = "of creating a documentation of a MS SQL Server Database";
      // 
      // radLabel13
      // 
      this.radLabel13.AutoSize = true;
      this.radLabel13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel13.Location = new System.Drawing.Point(23, 27);
      this.radLabel13.Name = "radLabel13";
      this.radLabel13.Size = new System.Drawing.Size(281, 21);
      this.radLabel13.TabIndex = 1;
      this.radLabel13.Text = "This wizard will guide you through the process";
      // 
      // radLabel12
      // 
      this.radLabel12.AutoSize = true;
      this.radLabel12.Cursor = System.Windows.Forms.Cursors.Hand;
      this.radLabel12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel12.ForeColor = System.Drawing.Color.Blue;
      this.radLabel12.Location = new System.Drawing.Point(19, 327);
      this.radLabel12.Name = "radLabel12";
      this.radLabel12.Size = new System.Drawing.Size(131, 19);
      this.radLabel12.TabIndex = 0;
      this.radLabel12.Text = "http://www.vendor.example";
      this.radLabel12.Click += new System.EventHandler(this.radLabel12_Click);
      // 
      // panel4
      // 
      this.panel4.BackColor = System.Drawing.Color.White;
      this.panel4.Controls.Add(this.btnBrowseDocDir);
      this.panel4.Controls.Add(this.txtDocDir);
      this.panel4.Controls.Add(this.radLabel7);
      this.panel4.Controls.Add(this.btnBrowseTemplate);
      this.panel4.Controls.Add(this.txtCustomTemplate);
      this.panel4.Controls.Add(this.radLabel6);
      this.panel4.Controls.Add(this.radBtnTemplate2);
      this.panel4.Controls.Add(this.radBtnTemplate1);
      this.panel4.Controls.Add(this.cboBuildInTemplate);
      this.panel4.Location = new System.Drawing.Point(0, 81);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(525, 376);
      this.panel4.TabIndex = 3;
      // 
      // btnBrowseDocDir
      // 
      this.btnBrowseDocDir.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnBrowseDocDir.Image = global::syraVo.Windows.GUI.Wizard.SqlSrvDoc.Properties.Resources._00023;
      this.btnBrowseDocDir.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnBrowseDocDir.Location = new System.Drawing.Point(460, 54);
      this.btnBrowseDocDir.Name = "btnBrowseDocDir";
      this.btnBrowseDocDir.Size = new System.Drawing.Size(40, 24);
      this.btnBrowseDocDir.TabIndex = 21;
      this.btnBrowseDocDir.Click += new System.EventHandler(this.btnBrowseDocDir_Click);
      // 
      // txtDocDir
      // 
      this.txtDocDir.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDocDir.Location = new System.Drawing.Point(23, 54);
      this.txtDocDir.Name = "txtDocDir";
      this.txtDocDir.Size = new System.Drawing.Size(431, 23);
      this.txtDocDir.TabIndex = 20;
      this.txtDocDir.TabStop = false;
      // 
      // radLabel7
      // 
      this.radLabel7.AutoSize = true;
      this.radLabel7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel7.Location = new System.Drawing.Point(23, 27);
      this.radLabel7.Name = "radLabel7";
      this.radLabel7.Size = new System.Drawing.Size(285, 21);
      this.radLabel7.TabIndex = 19;
      this.radLabel7.Text = "Save generated Word Document to this Folder:";
      // 
      // btnBrowseTemplate
      // 
      this.btnBrowseTemplate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnBrowseTemplate.Image = global::syraVo.Windows.GUI.Wizard.SqlSrvDoc.Properties.Resources._00023;
      this.btnBrowseTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnBrowseTemplate.Location = new System.Drawing.Point(460, 265);
      this.btnBrowseTemplate.Name = "btnBrowseTemplate";
      this.btnBrowseTemplate.Size = new System.Drawing.Size(40, 24);
      this.btnBrowseTemplate.TabIndex = 18;
      this.btnBrowseTemplate.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
      // 
      // txtCustomTemplate
      // 
      this.txtCustomTemplate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtCustomTemplate.Location = new System.Drawing.Point(46, 266);
      this.txtCustomTemplate.Name = "txtCustomTemplate";
      this.txtCustomTemplate.Size = new System.Drawing.Size(411, 23);
      this.txtCustomTemplate.TabIndex = 17;
      this.txtCustomTemplate.TabStop = false;
      // 
      // radLabel6
      // 
      this.radLabel6.AutoSize = true;
      this.radLabel6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radLabel6.Location = new System.Drawing.Point(46, 242);
      this.radLabel6.Name = "radLabel6";
      this.radLabel6.Size = new System.Drawing.Size(222, 21);
      this.radLabel6.TabIndex = 16;
      this.radLabel6.Text = "Select MS Word Template from disk:";
      // 
      // radBtnTemplate2
      // 
      this.radBtnTemplate2.AutoSize = true;
      this.radBtnTemplate2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radBtnTemplate2.Location = new System.Drawing.Point(23, 208);
      this.radBtnTemplate2.Name = "radBtnTemplate2";
      this.radBtnTemplate2.Size = new System.Drawing.Size(185, 21);
      this.radBtnTemplate2.TabIndex = 15;
      this.radBtnTemplate2.Text = "Use custom Word Template";
      this.radBtnTemplate2.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radBtnTemplate2_ToggleStateChanged);
      // 
      // radBtnTemplate1
      // 
      this.radBtnTemplate1.AutoSize = true;
      this.radBtnTemplate1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radBtnTemplate1.Location = new System.Drawing.Point(23, 120);
      this.radBtnTemplate1.Name = "radBtnTemplate1";
      this.radBtnTemplate1.Size = new System.Drawing.Size(189, 21);
      this.radBtnTemplate1.TabIndex = 14;
      this.radBtnTemplate1.TabStop = true;
      this.radBtnTemplate1.Text = "Use build in Word Template:";
      this.radBtnTemplate1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
      this.radBtnTemplate1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radBtnTemplate1_ToggleStateChanged);
      // 
      // cboBuildInTemplate
      // 
      this.cboBuildInTemplate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboBuildInTemplate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cboBuildInTemplate.Location = new System.Drawing.Point(46, 147);
      this.cboBuildInTemplate.Name = "cboBuildInTemplate";
      this.cboBuildInTemplate.Size = new System.Drawing.Size(454, 23);
      this.cboBuildInTemplate.TabIndex = 13;
      // 
      // panel5
      // 
      this.panel5.BackColor = System.Drawing.Color.White;
      this.panel5.Controls.Add(this.radWaitingBar1);
      this.panel5.Location = new System.Drawing.Point(0, 81);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(525, 376);
      this.panel5.TabIndex = 4;
      // 
      // radWaitingBar1
      // 
      this.radWaitingBar1.Location = new System.Drawing.Point(73, 143);
      this.radWaitingBar1.Name = "radWaitingBar1";
      this.radWaitingBar1.Size = new System.Drawing.Size(364, 49);
      this.radWaitingBar1.TabIndex = 1;
      this.radWaitingBar1.Text = "radWaitingBar1";
      this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Dash;
      // 
      // panel6
      // 
      this.panel6.BackColor = System.Drawing.Color.White;
      this.panel6.Controls.Add(this.treeSelectObjects);
      this.panel6.Location = new System.Drawing.Point(0, 81);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(525, 376);
      this.panel6.TabIndex = 5;
      // 
      // treeSelectObjects
      // 
      this.treeSelectObjects.AllowPlusMinusAnimation = true;
      this.treeSelectObjects.BackColor = System.Drawing.Color.White;
      this.treeSelectObjects.CheckBoxes = true;
      this.treeSelectObjects.Cursor = System.Windows.Forms.Cursors.Default;
      this.treeSelectObjects.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.treeSelectObjects.ForeColor = System.Drawing.Color.Black;
      this.treeSelectObjects.ImageList = this.imageListWizPg1bTreeView;
      this.treeSelectObjects.Location = new System.Drawing.Point(12, 13);
      this.treeSelectObjects.Name = "treeSelectObjects";
      radTreeNode1.CheckState = Telerik.WinControls.Enumerations.ToggleState.Indeterminate;
      radTreeNode1.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode1.Expanded = true;
      radTreeNode1.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode1.Image")));
      radTreeNode1.ImageKey = "1362642478_basic-data.png";
      radTreeNode1.Name = "nodeDB";
      radTreeNode2.Checked = true;
      radTreeNode2.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
      radTreeNode2.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode2.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode2.Image")));
      radTreeNode2.ImageKey = "statistics.png";
      radTreeNode2.Name = "nodeStatistics";
      radTreeNode2.Text = "Statistics";
      radTreeNode3.Checked = true;
      radTreeNode3.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
      radTreeNode3.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode3.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode3.Image")));
      radTreeNode3.ImageKey = "1362642171_table.png";
      radTreeNode3.Name = "nodeTables";
      radTreeNode3.Text = "Tables";
      radTreeNode4.Checked = true;
      radTreeNode4.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
      radTreeNode4.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode4.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode4.Image")));
      radTreeNode4.ImageKey = "1362642161_table_multiple.png";
      radTreeNode4.Name = "nodeViews";
      radTreeNode4.Text = "Views";
      radTreeNode5.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode5.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode5.Image")));
      radTreeNode5.ImageKey = "sp1.png";
      radTreeNode5.Name = "nodeSP";
      radTreeNode5.Text = "Stored Procedures";
      radTreeNode6.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode6.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode6.Image")));
      radTreeNode6.ImageKey = "";
      radTreeNode6.Name = "nodeUDF";
      radTreeNode6.Text = "User Defined Functions";
      radTreeNode7.Checked = true;
      radTreeNode7.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
      radTreeNode7.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
      radTreeNode7.Image = ((System.Drawing.Image)(resources.GetObject("radTreeNode7.Image")));
      radTreeNode7.ImageKey = "users.png";
      radTreeNode7.Name = "nodeUsers";
      radTreeNode7.Text = "Users";
      radTreeNode1.Nodes.AddRange(new Telerik.WinControls.UI.RadTreeNode[] {
            radTreeNode2,
            radTreeNode3,
            radTreeNode4,
            radTreeNode5,
            radTreeNode6,
            radTreeNode7});
      radTreeNode1.Text = "DataBase";
      radTreeNode1.ToolTipText = "Database statistics";
      this.treeSelectObjects.Nodes.AddRange(new Telerik.WinControls.UI.RadTreeNode[] {
            radTreeNode1});
      this.treeSelectObjects.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.treeSelectObjects.ShowNodeToolTips = true;
      this.treeSelectObjects.Size = new System.Drawing.Size(501, 346);
      this.treeSelectObjects.SpacingBetweenNodes = -1;
      this.treeSelectObjects.TabIndex = 0;
      this.treeSelectObjects.Text = "radTreeView1";
      // 
      // imageListWizPg1bTreeView
      // 
      this.imageListWizPg1bTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWizPg1bTreeView.ImageStream")));
      this.imageListWizPg1bTreeView.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListWizPg1bTreeView.Images.SetKeyName(0, "1362642171_table.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(1, "1362642161_table_multiple.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(2, "1362642478_basic-data.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(3, "users.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(4, "user.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(5, "sp1.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(6, "functions.png");
      this.imageListWizPg1bTreeView.Images.SetKeyName(7, "statistics.png");
      // 
      // wizardWelcomePage1
      // 
      this.wizardWelcomePage1.ContentArea = this.panel1;
      this.wizardWelcomePage1.CustomizePageHeader = true;
      this.wizardWelcomePage1.Header = "Welcome to the MS SQL Server Document Wizard from vendor.example!";
      this.wizardWelcomePage1.HeaderVisibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardWelcomePage1.Icon = ((System.Drawing.Image)(resources.GetObject("wizardWelcomePage1.Icon")));
      this.wizardWelcomePage1.Name = "wizardWelcomePage1";
      this.wizardWelcomePage1.Title = "Welcome";
      this.wizardWelcomePage1.TitleVisibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardWelcomePage1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardWelcomePage1.WelcomeImage = ((System.Drawing.Image)(resources.GetObject("wizardWelcomePage1.WelcomeImage")));
      // 
      // wizardPage1
      // 
      this.wizardPage1.ContentArea = this.panel2;
      this.wizardPage1.CustomizePageHeader = true;
      this.wizardPage1.Header = "Login to SQL Server Instance.";
      this.wizardPage1.HeaderVisibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardPage1.Icon = ((System.Drawing.Image)(resources.GetObject("wizardPage1.Icon")));
      this.wizardPage1.Name = "wizardPage1";
      this.wizardPage1.Title = "Login";
      this.wizardPage1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // wizardPage1b
      // 
      this.wizardPage1b.ContentArea = this.panel6;
      this.wizardPage1b.CustomizePageHeader = true;
      this.wizardPage1b.Header = "Here you can select the type of database objects to be documented.";
      this.wizardPage1b.Icon = ((System.Drawing.Image)(resources.GetObject("wizardPage1b.Icon")));
      this.wizardPage1b.Name = "wizardPage1b";
      this.wizardPage1b.Title = "Select the objects to document";
      this.wizardPage1b.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // wizardPage2
      // 
      this.wizardPage2.ContentArea = this.panel4;
      this.wizardPage2.CustomizePageHeader = true;
      this.wizardPage2.Header = "Select the MS Word Template to be used for document generation.";
      this.wizardPage2.HeaderVisibility = Telerik.WinControls.ElementVisibility.Visible;
      this.wizardPage2.Icon = ((System.Drawing.Image)(resources.GetObject("wizardPage2.Icon")));
      this.wizardPage2.Name = "wizardPage2";
      this.wizardPage2.Title = "Documentation Layout";
      this.wizardPage2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // wizardPage3
      // 
      this.wizardPage3.ContentArea = this.panel5;
      this.wizardPage3.CustomizePageHeader = true;
      this.wizardPage3.Header = "Generating documentation, please wait.";
      this.wizardPage3.Icon = ((System.Drawing.Image)(resources.GetObject("wizardPage3.Icon")));
      this.wizardPage3.Name = "wizardPage3";
      this.wizardPage3.Title = "Working...";
      this.wizardPage3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // toolTip1
      // 
      this.toolTip1.AutoPopDelay = 8000;
      this.toolTip1.InitialDelay = 500;
      this.toolTip1.IsBalloon = true;
      this.toolTip1.ReshowDelay = 100;
      this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.toolTip1.ToolTipTitle = "Information";
      // 
      // dlgBrowseDir
      // 
      this.dlgBrowseDir.Description = "Select the folder where the generated documentation should be saved to.";
      // 
      // dlgOpen
      // 
      this.dlgOpen.Title = "Select your custom MS Word Doc as a Template";
      // 
      // updController
      // 
      this.updController.alwaysRaiseUpdateFoundEvent = true;
      this.updController.applicationLocation = "";
      this.updController.autoCloseHostApplication = true;
      this.updController.autoCloseUpdateInstaller = true;
      this.updController.autoCopyCommandlineArguments = true;
      this.updController.Language = updateSystemDotNet.Languages.English;
      this.updController.projectId = "YOUR_UPDATE_PROJECT_ID";
      this.updController.proxyPassword = null;
      this.updController.proxyUrl = null;
      this.updController.proxyUsername = null;
      this.updController.publicKey = resources.GetString("updController.publicKey");
      this.updController.releaseFilter.checkForAlpha = false;
      this.updController.releaseFilter.checkForBeta = false;
      this.updController.releaseFilter.checkForFinal = true;
      this.updController.releaseInfo.Version = "";
      this.updController.requestElevation = true;
      this.updController.restartApplication = true;
      this.updController.retrieveHostVersion = true;
      this.updController.updateUrl = "http://www.vendor.example/updates/wsSqlSrvDocTrial";
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(525, 505);
      this.Controls.Add(this.radWizard1);
      this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MainForm";
      this.RootElement.ApplyShapeToControl = true;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "wsSqlServerDoc";
      this.ThemeName = "Office2010Blue";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Load += new System.EventHandler(this.MainForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).EndInit();
      this.radWizard1.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFinishedErrorLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinishedBrowseDocLocation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnFinishedOpenDoc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblFinishedStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboProfile)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUsrName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnLogin2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnLogin1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowseDocDir)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDocDir)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBrowseTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCustomTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnTemplate2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radBtnTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboBuildInTemplate)).EndInit();
      this.panel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
      this.panel6.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeSelectObjects)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    private Telerik.WinControls.UI.RadWizard radWizard1;
    private Telerik.WinControls.UI.WizardCompletionPage wizardCompletionPage1;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private Telerik.WinControls.UI.WizardWelcomePage wizardWelcomePage1;
    private Telerik.WinControls.UI.WizardPage wizardPage1;
    private Telerik.WinControls.Themes.Office2010BlueTheme office2010BlueTheme1;
    private Telerik.WinControls.UI.RadLabel radLabel1;
    private Telerik.WinControls.UI.RadTextBox txtServer;
    private Telerik.WinControls.UI.RadTextBox txtPwd;
    private Telerik.WinControls.UI.RadLabel radLabel4;
    private Telerik.WinControls.UI.RadTextBox txtUsrName;
    private Telerik.WinControls.UI.RadLabel radLabel3;
    private Telerik.WinControls.UI.RadRadioButton radBtnLogin2;
    private Telerik.WinControls.UI.RadRadioButton radBtnLogin1;
    private Telerik.WinControls.UI.RadTextBox txtDatabase;
    private Telerik.WinControls.UI.RadLabel radLabel2;
    private Telerik.WinControls.UI.RadLabel radLabel5;
    private Telerik.WinControls.UI.RadDropDownList cboProfile;
    private System.Windows.Forms.Panel panel4;
    private Telerik.WinControls.UI.WizardPage wizardPage2;
    private Telerik.WinControls.UI.RadDropDownList cboBuildInTemplate;
    private Telerik.WinControls.UI.RadRadioButton radBtnTemplate2;
    private Telerik.WinControls.UI.RadRadioButton radBtnTemplate1;
    private Telerik.WinControls.UI.RadButton btnBrowseTemplate;
    private Telerik.WinControls.UI.RadTextBox txtCustomTemplate;
    private Telerik.WinControls.UI.RadLabel radLabel6;
    private Telerik.WinControls.UI.RadButton btnBrowseDocDir;
    private Telerik.WinControls.UI.RadTextBox txtDocDir;
    private Telerik.WinControls.UI.RadLabel radLabel7;
    private Telerik.WinControls.UI.RadLabel lblFinishedStatus;
    private Telerik.WinControls.UI.RadLabel radLabel8;
    private Telerik.WinControls.UI.RadButton btnFinishedBrowseDocLocation;
    private Telerik.WinControls.UI.RadButton btnFinishedOpenDoc;
    private Telerik.WinControls.UI.RadLabel radLabel11;
    private Telerik.WinControls.UI.RadLabel radLabel10;
    private Telerik.WinControls.UI.RadLabel radLabel9;
    private Telerik.WinControls.UI.RadTextBox txtFinishedErrorLog;
    private Telerik.WinControls.UI.RadLabel radLabel12;
    private Telerik.WinControls.UI.RadLabel radLabel20;
    private Telerik.WinControls.UI.RadLabel radLabel19;
    private Telerik.WinControls.UI.RadLabel radLabel18;
    private Telerik.WinControls.UI.RadLabel radLabel17;
    private Telerik.WinControls.UI.RadLabel radLabel16;
    private Telerik.WinControls.UI.RadLabel radLabel15;
    private Telerik.WinControls.UI.RadLabel radLabel14;
    private Telerik.WinControls.UI.RadLabel radLabel13;
    private System.Windows.Forms.Panel panel5;
    private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
    private Telerik.WinControls.UI.WizardPage wizardPage3;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.FolderBrowserDialog dlgBrowseDir;
    private System.Windows.Forms.OpenFileDialog dlgOpen;
    private updateSystemDotNet.updateController updController;
    private System.Windows.Forms.Panel panel6;
    private Telerik.WinControls.UI.WizardPage wizardPage1b;
    private Telerik.WinControls.UI.RadTreeView treeSelectObjects;
    private System.Windows.Forms.ImageList imageListWizPg1bTreeView;
  }
}
