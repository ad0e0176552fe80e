/*
 * Runs a six-page wizard that reads a SQL Server database through SMO and writes its documentation
 * into a Word document built from a template. The connection, the chosen object types, the output
 * folder and the template are kept in Profile objects, which are stored in a per-user file
 * rewritten on Next from the login and layout pages. radWizard1_SelectedPageChanging checks each
 * forward step and copies the page's input into the current profile, and
 * radWizard1_SelectedPageChanged fills pages from that profile. On the working page, ConnectToDB
 * and then CreateDocumentation run on the UI thread, with Application.DoEvents keeping the window
 * painted. Their messages collect in lstErrors, which the completion page shows. isWorking and
 * isClosingAllowed decide whether the form may close and whether Word must be shut down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using syraVo.Windows.GUI.Logging;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using updateSystemDotNet;

using View = Microsoft.SqlServer.Management.Smo.View;

namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc
{
  public partial class MainForm : RadForm
  {
    /// <summary>
    /// Log lines shown on the completion page. The list is created by SimpleLogClear, which runs
    /// when the working page is entered, and the SimpleLogAdd methods append to it after that.
    /// </summary>
    private List<string> lstErrors;

    /// <summary>
    /// Exposes the live list, not a copy, so changes made by callers show up in the next
    /// SaveProfiles.
    /// </summary>
    public List<Profile> Profiles { get { return lstProfiles; } }
    
    /// <summary>
    /// The three SMO handles are set by ConnectToDB and set back to null when it fails.
    /// CreateDocumentation and the counting helpers read DB, so they depend on a successful
    /// ConnectToDB.
    /// </summary>
    private ServerConnection SrvCon { get; set; }
    private Server SqlSrv { get; set; }
    private Database DB { get; set; }

    private Splash frmSplash = null;
    /// <summary>
    /// True only while the working page is generating. FormClosing closes Word only in that state,
    /// and the Cancel handler asks for confirmation only in that state.
    /// </summary>
    private bool isWorking = false;
    /// <summary>
    /// Cleared by the Cancel handler when the user answers No during generation. FormClosing then
    /// cancels the close. A Windows shutdown or Task Manager close sets it back to true.
    /// </summary>
    private bool isClosingAllowed = true;
    
    private List<Profile> lstProfiles = new List<Profile>();
    /// <summary>
    /// The profile the wizard is editing. It is normally an element of lstProfiles, either picked
    /// in cboProfile_SelectedIndexChanged or added by CreateNewProfile, so edits made to it are
    /// written out by SaveProfiles.
    /// </summary>
    private Profile profile = new Profile();

    public MainForm()
    {
      // The splash is shown before InitializeComponent. The UI thread stays busy until the form
      // has loaded, so each DoEvents lets the splash paint. MainForm_Load closes it.
      frmSplash = new Splash();
      frmSplash.Show();
      Application.DoEvents();
      frmSplash.BringToFront();
      Application.DoEvents();
      frmSplash.Refresh();
      Application.DoEvents();

      this.InitializeComponent();
      // The caption is built from the assembly's product name and version. " [Trial]" is appended
      // only when the license type is Trial.
      this.Text = Application.ProductName + " ver. " + Application.ProductVersion;
      if (syraVo.Common.Licensing.GetLicense() == syraVo.Common.Licensing.LicenseType.Trial)
        this.Text += " [Trial]";
      // These assignments replace the update controller values set in InitializeComponent, so they
      // are the values in effect.
      updController.updateUrl = "http://www.vendor.example/updates/wsSqlSrvDocTrial";
      updController.projectId = "YOUR_UPDATE_PROJECT_ID";   
      updController.publicKey = "YOUR_UPDATE_PUBLIC_KEY";
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
      try
      {
        // Update check failures are swallowed so the wizard still starts without network access.
        // The splash is closed in both branches before any interactive update dialog can appear,
        // and in the catch when the check fails.
        try
        {
          // If checkForUpdates returns true, the controller's interactive update flow starts with
          // this form as owner. If it returns false, the wizard just continues. An exception here
          // only closes the splash.
          if (updController.checkForUpdates() == true)
          {
            if (frmSplash != null)
            {
              frmSplash.Close();
              frmSplash = null;
            }

            updController.updateInteractive(this);
          }
          else
          {
            if (frmSplash != null)
            {
              frmSplash.Close();
              frmSplash = null;
            }
          }
        }
        catch
        {
          if (frmSplash != null)
          {
            frmSplash.Close();
            frmSplash = null;
          }
        }

        Profile p = new Profile();
        
        // The built-in template list is filled first. The layout page later matches the saved
        // template file name against these items.
        LoadWordTemplates();
        LoadProfiles();

        // Node tooltips are set by key. "nodeDB" and its six child keys must match the Name values
        // given to the tree nodes in InitializeComponent.
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].ToolTipText = "All custom tables (sys-tables are excluded)";
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].ToolTipText = "Server and Database related informations";
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].ToolTipText = "All custom views (sys-views are excluded)";
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].ToolTipText = "All custom Stored Procedures";
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].ToolTipText = "All custom User Defined Functions";
        this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].ToolTipText = "Information about Database Users";         
      }
      catch (Exception ex)
	    {
		    Logger.ShowException(ex);
	    }
    }

    private void btnFinishedBrowseDocLocation_Click(object sender, EventArgs e)
    {
      try
      {
        // Opens the output folder saved in the profile with the shell's default handler. Any
        // failure is reported through Logger.
        System.Diagnostics.Process.Start(profile.SaveWordDocPath);
      }
      catch (Exception ex)
	    {
		    Logger.ShowException(ex);
	    }
    }

    private void btnFinishedOpenDoc_Click(object sender, EventArgs e)
    {
      try
      {
        string fqFileName = "";
        // The file name is derived exactly as CreateDocumentation saves it: a template name ending
        // in "x" gives .docx, any other gives .doc. For example, "Report.dotx" with database Sales
        // gives "<folder>\Sales.docx", and "Report.dot" gives "<folder>\Sales.doc". Both places
        // must stay in step.
        if (profile.WordDocTemplateName.ToLower().EndsWith("x"))
          fqFileName = profile.SaveWordDocPath + "\\" + profile.Database + ".docx";
        else
          fqFileName = profile.SaveWordDocPath + "\\" + profile.Database + ".doc";

        System.Diagnostics.Process.Start(fqFileName);
      }
      catch (Exception ex)
	    {
		    Logger.ShowException(ex);
	    }
    }

    private void radWizard1_Finish(object sender, EventArgs e)
    {      
      // Both flags are reset before Close so that FormClosing neither cancels the close nor closes
      // Word again.
      isWorking = false;
      isClosingAllowed = true;
      this.Close();
    }

    private void radWizard1_Cancel(object sender, EventArgs e)
    {      
      try
      {
        // Outside generation the form closes without asking. During generation, answering No
        // leaves isClosingAllowed false, so FormClosing cancels the Close below.
        if (isWorking == true )
        {
          this.isClosingAllowed = false;
          if ( RadMessageBox.Show("Do you really want to exit?", "Exit", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes )
            this.isClosingAllowed = true;
        }
        this.Close();
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A Windows shutdown or Task Manager close always overrides a pending No. Every other close
      // reason keeps the flag as it is.
      switch (e.CloseReason)
      {
        case CloseReason.WindowsShutDown:
        case CloseReason.TaskManagerClosing:
          this.isClosingAllowed = true;
          break;
      }
      
      if ( this.isClosingAllowed == false )
        e.Cancel = true;

      // Word is closed only when a close is actually allowed in the middle of generation. In the
      // normal path, CreateDocumentation closes Word itself.
      if (this.isClosingAllowed == true && this.isWorking == true)
      {
        WordFunctions.CloseWord();
      }
    }

    public void SimpleLogAdd(string pErrorMessage)
    {
      // lstErrors must already exist, which SimpleLogClear ensures on entry to the working page.
      lstErrors.Add(pErrorMessage);
    }

    public void SimpleLogAddLF(string pErrorMessage)
    {
      // Adds the message followed by an empty entry. The completion page joins entries with
      // newlines, so the empty entry shows up as a blank line.
      lstErrors.Add(pErrorMessage);
      lstErrors.Add("");
    }

    public void SimpleLogClear()
    {
      // A fresh list is created each time, so a second run from the same session starts with an
      // empty log.
      lstErrors = new List<string>();
    }

    private String FileNameProfiles
    {
      get
      {        
        // The profile list is kept per Windows user in the local application data folder that
        // Manager returns, under a fixed file name.
        return syraVo.Common.Functions.Manager.GetLocalUserAppDir("") + "\\SqlSrvProfiles.dat";
      }
    }

    private void radWizard1_Help(object sender, EventArgs e)
    {
      string url = "http://www.vendor.example/";

      // A page-specific anchor is appended to the help address for the four inner pages. The
      // welcome and completion pages open the bare address.
      if (radWizard1.SelectedPage == wizardPage1)
        url = url + "#/wssqlsrvdoc-wizard-step-1-login-sql-server/";
      else
      if (radWizard1.SelectedPage == wizardPage1b)
        url = url + "#/wssqlsrvdoc-wizard-step-2-select-db-objects/";
      else
      if (radWizard1.SelectedPage == wizardPage2)
        url = url + "#/wssqlsrvdocwizard-step-3-layout/";
      else
      if (radWizard1.SelectedPage == wizardPage3)
        url = url + "#/wssqlsrvdoc-wizard-step-4-processing/";

      OpenUrl(url);
    }

    private void radLabel12_Click(object sender, EventArgs e)
    {
      OpenUrl("http://www.vendor.example");
    }

    private void OpenUrl(string pUrl)
    {
      try
      {
        // The URL is passed as the command-line argument of the browser executable named in
        // FileName. A failure to start it is shown through Logger and goes no further.
        System.Diagnostics.Process p = new System.Diagnostics.Process();
        p.EnableRaisingEvents = true;
        p.StartInfo.Arguments = pUrl;
        p.StartInfo.FileName = "iexplore.exe";
        p.Start();
      }
      catch (Exception ex)
	    {
		    Logger.ShowException(ex);
	    }
    }
    
    #region "Page Handler"

    private void radWizard1_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
    {
      if (e.SelectedPage != null)
      {        
        // Cancel is enabled again on every page change. Only the completion branch below disables
        // it.
        this.radWizard1.CancelButton.Enabled = true;

        // The working page is recognised by its title ("Working...") rather than by reference.
        // Renaming that title would stop generation from starting.
        if (e.SelectedPage.Title.ToLower().StartsWith("working"))
        {
          // Generation runs inside this handler on the UI thread. The Back and Next buttons are
          // disabled and DoEvents is called so the waiting bar animates. Cancel stays enabled so
          // that radWizard1_Cancel can ask to quit.
          this.SimpleLogClear();
          this.isWorking = true;
          this.radWaitingBar1.StartWaiting();
          Application.DoEvents();
          this.radWizard1.BackButton.Enabled = false;
          this.radWizard1.NextButton.Enabled = false;
          Application.DoEvents();
          this.SimpleLogAddLF(DateTime.Now + " --> starting.");
          // CreateDocumentation runs only after a successful connection. After a failure, the log
          // holds the connection error and the wizard still moves on to the completion page.
          if (ConnectToDB())
            CreateDocumentation();                  
          this.SimpleLogAdd(DateTime.Now + " --> finished.");
          this.isWorking = false;
          this.isClosingAllowed = true;
          this.radWizard1.BackButton.Enabled = true;
          this.radWizard1.NextButton.Enabled = true;
          // Setting SelectedPage from inside this handler raises the page events again. The
          // completion branch below then fills the error log.
          this.radWizard1.SelectedPage = wizardCompletionPage1;
        }
        else
        if (e.SelectedPage == wizardCompletionPage1)
        {
          // Cancel is disabled so that Finish is the way out of the completion page. The log text
          // is rebuilt from lstErrors with one line for each entry.
          this.radWizard1.CancelButton.Enabled = false;

          this.txtFinishedErrorLog.Clear();
          foreach (string error in lstErrors)
            this.txtFinishedErrorLog.Text += error + Environment.NewLine;          
        }
        else
        if (e.SelectedPage == wizardPage1b)
        {
          // Refreshes the object-selection tree from the profile every time that page is shown.
          SelectDatabaseObjects();
        }
        else
        if (e.SelectedPage == wizardPage2)
        {
          if (this.profile != null)
          {
            // The layout page is filled from the profile, and the radio buttons are set to match.
            // For a built-in template, only the file name is put into the combo's text. The
            // matching item is selected later by the check in radWizard1_SelectedPageChanging.
            this.txtDocDir.Text = this.profile.SaveWordDocPath;
            if ( this.profile.IsInternalWordTemplate == true )
            {
              this.radBtnTemplate1.IsChecked = true;
              this.radBtnTemplate2.IsChecked = false;
              this.txtCustomTemplate.Text = "";
              this.cboBuildInTemplate.Text = Path.GetFileName(this.profile.WordDocTemplateName);
              this.txtCustomTemplate.Enabled = false;
              this.btnBrowseTemplate.Enabled = false;
              this.cboBuildInTemplate.Enabled = true;
            }
            else
            {
              this.radBtnTemplate1.IsChecked = false;
              this.radBtnTemplate2.IsChecked = true;
              this.txtCustomTemplate.Text = this.profile.WordDocTemplateName;
              this.cboBuildInTemplate.SelectedItem = null;
              this.cboBuildInTemplate.Text = "";
              this.txtCustomTemplate.Enabled = true;
              this.btnBrowseTemplate.Enabled = true;
              this.cboBuildInTemplate.Enabled = false;
            }
          }
        }        
      }
    }

    private void radWizard1_SelectedPageChanging(object sender, SelectedPageChangingEventArgs e)
    {
      // Error icons from an earlier attempt are removed before the checks for this step run.
      this.errorProvider1.Clear();

      // Leaving the login page needs a profile name and server and login data that pass
      // IsInvalidSqlServer, which includes a live test connection.
      if ( e.SelectedPage == wizardPage1 && e.NextPage == wizardPage1b )
      {
        if ( String.IsNullOrEmpty(this.cboProfile.Text) == true )
        {
          System.Media.SystemSounds.Beep.Play();
          this.errorProvider1.SetError(this.cboProfile, "Please select an existing profile or create a new one by entering a unique name");
          e.Cancel = true;
        }
        else         
          e.Cancel = this.IsInvalidSqlServer();                    

        if ( e.Cancel == false )
        {
          // An unknown name creates and stores a new profile. A known name overwrites the fields
          // of this.profile, the one loaded by cboProfile_SelectedIndexChanged, and the whole list
          // is then saved.
          if (this.cboProfile.Items.Contains(this.cboProfile.Text.Trim()) == false)
          {
            this.CreateNewProfile();
          }
          else
          {
            this.profile.Name = this.cboProfile.Text.Trim();
            this.profile.SqlServer = this.txtServer.Text.Trim();
            this.profile.Database = this.txtDatabase.Text.Trim();
            // IntegratedSecurity follows the Windows radio button. A user name and password are
            // kept only for SQL Server logins and are otherwise blanked.
            this.profile.IntegratedSecurity = this.radBtnLogin1.IsChecked;
            if (this.radBtnLogin2.IsChecked == true)
            {
              this.profile.UserID = this.txtUsrName.Text.Trim();
              this.profile.Password = this.txtPwd.Text;
            }
            else
            {
              this.profile.UserID = "";
              this.profile.Password = "";
            }

            this.SaveProfiles();
          }
        }
      }
      else
      if (e.SelectedPage == wizardPage1b && e.NextPage == wizardPage2)
      {
        // At least one of the six object types must be checked. Otherwise the move is cancelled,
        // because the document would have no content.
        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].Checked == false
          && this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].Checked == false
          && this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].Checked == false
          && this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].Checked == false
          && this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].Checked == false
          && this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].Checked == false
          ) 
        {
          System.Media.SystemSounds.Beep.Play();
          RadMessageBox.Show("The generated documentation would be empty.\r\nPlease make shure that you select at least one type of object to document.",
            "Nothing to document", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
          e.Cancel = true;
        }
        else
        {
          // The checked states are copied into the profile here but are saved only when the layout
          // page is passed. CreateDocumentation itself reads the tree, not these flags.
          this.profile.DbObjectsStats = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].Checked;
          this.profile.DbObjectsTables = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].Checked;
          this.profile.DbObjectsViews = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].Checked;
          this.profile.DbObjectSPs = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].Checked;
          this.profile.DbObjectsUFDs = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].Checked;
          this.profile.DbObjectsUsers = this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].Checked;
        }
      }
      else
      if (e.SelectedPage == wizardPage2 && e.NextPage == wizardPage3)
      {        
        // The output folder must be non-empty and must exist. The template checks that follow
        // apply only when the folder check passes, because they sit in the same else-if chain.
        if (String.IsNullOrEmpty(this.txtDocDir.Text.Trim()) == true)
        {
          System.Media.SystemSounds.Beep.Play();
          this.errorProvider1.SetError(this.btnBrowseDocDir, "Please specify the folder where the generated documentation should be saved to.");
          e.Cancel = true;
        }
        else
        if (System.IO.Directory.Exists(this.txtDocDir.Text.Trim()) == false)
        {    
          System.Media.SystemSounds.Beep.Play();
          this.errorProvider1.SetError(this.btnBrowseDocDir, "Specified folder not found, please choose an existing folder.");
          e.Cancel = true;
        }        
        else
        if (this.radBtnTemplate1.IsChecked == true)
        {
          // When the combo shows text set from the profile but has no selected item, the item with
          // the same text is selected. That makes SelectedItem.Value, the full template path,
          // available when it is saved below. Empty text, or a template no longer in the folder,
          // leaves no item selected and asks for one.
          if (this.cboBuildInTemplate.SelectedItem == null)
          {
            foreach (RadListDataItem i in this.cboBuildInTemplate.Items)
              if (i.Text == this.cboBuildInTemplate.Text)
              {
                i.Selected = true;
                break;
              }

            if (this.cboBuildInTemplate.SelectedItem == null)
            {
              System.Media.SystemSounds.Beep.Play();
              this.errorProvider1.SetError(this.cboBuildInTemplate, "Please select one of the build in templates.");
              e.Cancel = true;
            }
          }
        }
        else
        if (this.radBtnTemplate2.IsChecked == true)
        {
          // A custom template needs a path, and that path must point to an existing file.
          if (String.IsNullOrEmpty(this.txtCustomTemplate.Text.Trim()) == true)
          {
            System.Media.SystemSounds.Beep.Play();
            this.errorProvider1.SetError(this.btnBrowseTemplate, "Please select your custom Word Document from disk.");
            e.Cancel = true;
          }
          else
          if (File.Exists(this.txtCustomTemplate.Text.Trim()) == false)
          {
            System.Media.SystemSounds.Beep.Play();
            this.errorProvider1.SetError(this.btnBrowseTemplate, "Specified Word Document was not found, please choose an existing one.");
            e.Cancel = true;
          }
        }

        // The profile is updated and saved only when all checks passed. For a built-in template,
        // the item's Value, which holds the full path set in LoadWordTemplates, is stored instead
        // of the displayed file name.
        if ( e.Cancel == false )
        {
          this.profile.SaveWordDocPath = this.txtDocDir.Text.Trim();
          if (this.radBtnTemplate1.IsChecked == true)
          {
            this.profile.IsInternalWordTemplate = true;
            this.profile.WordDocTemplateName = this.cboBuildInTemplate.SelectedItem.Value.ToString();
          }
          else
          if (this.radBtnTemplate2.IsChecked == true)
          {            
            this.profile.IsInternalWordTemplate = false;
            this.profile.WordDocTemplateName = this.txtCustomTemplate.Text.Trim();
          }

          this.SaveProfiles();
        }
      }
      else
      if (e.SelectedPage == wizardPage3 && e.NextPage == wizardPage2)
      {
        // do not allow going back once processing started
        if (isWorking == true)
          e.Cancel = true;
      }
      else
      if (e.SelectedPage == wizardCompletionPage1 && e.NextPage == wizardPage3)
      {
        // do not allow back to the work page from the completion page
        e.Cancel = true;
        // Going Back from the completion page is turned into a jump to the login page, so a new
        // run starts from the connection settings.
        radWizard1.SelectedPage = wizardPage1;
      }
    }

    #endregion "Page Handler"

    #region "Profile Handler"

    private void CreateNewProfile()
    {
      try
      {
        // A new Profile replaces the current one and is appended to the list and the dropdown, so a
        // later Next with the same name updates it. The document path and template start empty,
        // so the layout page opens blank.
        this.profile = new Profile();
        // The new profile copies the login page fields using the same rules as the branch that
        // updates an existing profile.
        this.profile.Name = this.cboProfile.Text.Trim();
        this.profile.SqlServer = this.txtServer.Text.Trim();
        this.profile.Database = this.txtDatabase.Text.Trim();
        this.profile.IntegratedSecurity = this.radBtnLogin1.IsChecked;
        if (this.radBtnLogin2.IsChecked == true)
        {
          this.profile.UserID = this.txtUsrName.Text.Trim();
          this.profile.Password = this.txtPwd.Text;
        }
        else
        {
          this.profile.UserID = "";
          this.profile.Password = "";
        }
        this.profile.SaveWordDocPath = "";
        this.profile.WordDocTemplateName = "";        
        
        // It is added to the in-memory list, the dropdown and the file in one step. A later Next
        // with the same name takes the update path instead.
        this.lstProfiles.Add(this.profile);
        this.cboProfile.Items.Add(this.profile.Name);
        this.SaveProfiles();
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }

    private bool IsInvalidSqlServer()
    {
      // Returns true when the input is invalid. Only the first failing field gets an error icon.
      // The live connection test runs only when every field check passes.
      bool isInvalid = false;
      this.errorProvider1.Clear();

      if (String.IsNullOrEmpty(this.txtServer.Text.Trim()) == true)
      {
        System.Media.SystemSounds.Beep.Play();
        this.errorProvider1.SetError(this.txtServer, "SQL Server field can not be empty.");
        isInvalid = true;
      }
      else
      if (String.IsNullOrEmpty(this.txtDatabase.Text.Trim()) == true)
      {
        System.Media.SystemSounds.Beep.Play();
        this.errorProvider1.SetError(this.txtDatabase, "Database field can not be empty.");
        isInvalid = true;
      }
      else
      if (this.radBtnLogin2.IsChecked == true)
      {
        if (String.IsNullOrEmpty(this.txtUsrName.Text.Trim()) == true)
        {
          System.Media.SystemSounds.Beep.Play();
          this.errorProvider1.SetError(this.txtUsrName, "User/Login Name can not be empty.");
          isInvalid = true;
        }
        else
        if (String.IsNullOrEmpty(this.txtPwd.Text) == true)
        {
          System.Media.SystemSounds.Beep.Play();
          this.errorProvider1.SetError(this.txtPwd, "Password can not be empty.");
          isInvalid = true;
        }
      }

      if (isInvalid == false)
        isInvalid = IsInvalidLogonInformation();

      return isInvalid;
    }

    private bool IsInvalidLogonInformation()
    {
      bool isInvalid = false;
      // The connection string is built from the page fields as they are now, not from the profile,
      // because the profile is updated only after this check passes.
      SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
      SqlConnection conn;

      try
      {
        cb.IntegratedSecurity = this.radBtnLogin1.IsChecked;
        cb.InitialCatalog = this.txtDatabase.Text.Trim();
        cb.DataSource = this.txtServer.Text.Trim();
        if (this.radBtnLogin2.IsChecked == true)
        {
          cb.UserID = this.txtUsrName.Text.Trim();
          cb.Password = this.txtPwd.Text;
        }

        // Opening and closing a connection is the actual credential test. Any failure shows the
        // same message box and returns true without the exception text.
        try
        {
          conn = new System.Data.SqlClient.SqlConnection(cb.ConnectionString);
          conn.Open();
          conn.Close();
        }
        catch
        {
          RadMessageBox.Show("Please check your provided logon information." +
            Environment.NewLine + Environment.NewLine +
            "Something seems to be wrong because trying to establish a connection" + Environment.NewLine +
            "with the provided credentials failed.",
            "Unable to connect to SQL Server Instance", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
          isInvalid = true;
        }

        return isInvalid;
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
        isInvalid = true;
      }

      return isInvalid;
    }

    private void LoadWordTemplates()
    {
      try
      {
        // Every file in the Templates folder next to the executable becomes an item. The item text
        // is the file name and the item value is the full path. A missing folder is reported as a
        // corrupt installation, and the list stays empty.
        string wordTemplatsFolder = syraVo.Common.Functions.Manager.GetExeDir() + "\\Templates";
        
        if (Directory.Exists(wordTemplatsFolder) == true)
        {      
          string[] wordTemplates;
          wordTemplates = Directory.GetFiles(wordTemplatsFolder);
          foreach (string fqFileName in wordTemplates)
          {
            RadListDataItem wordFile = new RadListDataItem(Path.GetFileName(fqFileName), fqFileName);
            this.cboBuildInTemplate.Items.Add(wordFile);
          }
        }
        else
          throw new DirectoryNotFoundException("Installation corrupt: Folder for internal MS Word Templates not found.");
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }

    private void LoadProfiles()
    {
      try
      {
        // The dropdown is cleared before the file is read. A missing or unreadable file therefore
        // leaves both the dropdown and lstProfiles empty, and no error is shown.
        this.cboProfile.Items.Clear();
        System.IO.Stream openFileStream = System.IO.File.Open(FileNameProfiles, System.IO.FileMode.Open);
        DataContractSerializer deserializer = new DataContractSerializer(typeof(List<Profile>));
        List<Profile> lstProfilesLoaded;
        using (openFileStream)
          lstProfilesLoaded = (List<Profile>)deserializer.ReadObject(openFileStream);

        // The loaded profiles are put into a new list, which replaces the field created by the
        // initializer.
        lstProfiles = new List<Profile>();
        lstProfiles.AddRange(lstProfilesLoaded);

        foreach (Profile p in lstProfiles)
          this.cboProfile.Items.Add(p.Name);
      }
      catch (Exception)
      {
        lstProfiles = new List<Profile>();
      }
    }

    private void SaveProfiles()
    {
      try
      {
        // FileMode.Create truncates any existing file, so the whole list is rewritten on each
        // save.
        System.IO.Stream openFileStream = System.IO.File.Open(FileNameProfiles, System.IO.FileMode.Create);
        DataContractSerializer serializer = new DataContractSerializer(typeof(List<Profile>));
        serializer.WriteObject(openFileStream, lstProfiles);
        openFileStream.Close();
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }

    private void cboProfile_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
      try
      {
        // The first profile whose Name equals the selected text becomes this.profile. If none
        // matches, the previous profile stays current.
        if (this.cboProfile.SelectedItem != null)
        {
          foreach (Profile p in lstProfiles)
            if (p.Name == this.cboProfile.SelectedItem.Text)
            {
              this.profile = p;
              break;
            }

          if ( this.profile != null )
          {
            this.txtServer.Text = this.profile.SqlServer;
            this.txtDatabase.Text = this.profile.Database;
            this.txtUsrName.Text = this.profile.UserID;
            this.txtPwd.Text = this.profile.Password;

            // The two radio buttons are set as opposites, so exactly one login mode is selected.
            // This also fires radBtnLogin1_ToggleStateChanged, which enables or disables the
            // credential boxes.
            this.radBtnLogin1.IsChecked = this.profile.IntegratedSecurity;            
            this.radBtnLogin2.IsChecked = !this.radBtnLogin1.IsChecked;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }

    #endregion "Profile Handler"

    #region "Page 2+3"

    private void btnBrowseDocDir_Click(object sender, EventArgs e)
    {
      if (this.dlgBrowseDir.ShowDialog(this) == DialogResult.OK)
        this.txtDocDir.Text = this.dlgBrowseDir.SelectedPath;
    }

    private void btnBrowseTemplate_Click(object sender, EventArgs e)
    {
      // The filter offers Word documents, Word templates, or any file. The chosen path is only
      // checked for existence when Next is pressed.
      this.dlgOpen.Filter = "MS Word Documents|*.doc;*.docx|MS Word Templates|*.dot;*.dotx;|All Files|*.*";
      this.dlgOpen.DefaultExt = "docx";      
      if (this.dlgOpen.ShowDialog(this) == DialogResult.OK)
      {        
        this.txtCustomTemplate.Text = this.dlgOpen.FileName;
      }
    }

    private void radBtnTemplate1_ToggleStateChanged(object sender, StateChangedEventArgs args)
    {
      // The On and Off states each set the combo's Enabled flag. Any other toggle state leaves it
      // unchanged.
      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
      {
        this.cboBuildInTemplate.Enabled = true;
      }

      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.Off)
      {
        this.cboBuildInTemplate.Enabled = false;
      }
    }

    private void radBtnTemplate2_ToggleStateChanged(object sender, StateChangedEventArgs args)
    {
      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
      {
        this.txtCustomTemplate.Enabled = true;
        this.btnBrowseTemplate.Enabled = true;
      }

      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.Off)
      {
        this.txtCustomTemplate.Enabled = false;
        this.btnBrowseTemplate.Enabled = false;
      }
    }

    /// <summary>
    /// Windows integrated security needs no credentials, so the user name and password boxes are
    /// disabled while it is selected.
    /// </summary>
    private void radBtnLogin1_ToggleStateChanged(object sender, StateChangedEventArgs args)
    {
      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
      {
        this.txtUsrName.Enabled = false;
        this.txtPwd.Enabled = false;
      }
      else
      if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.Off)
      {
        this.txtUsrName.Enabled = true;
        this.txtPwd.Enabled = true;
      }
    }
    
    #endregion "Page 2+3"
    
    #region "Page 4" (Data Selection)

    private string GetStatTxt(bool pDbBoolPropertyValue)
    {
      // Converts a database flag to "yes" or "no" for the property table.
      string retVal = pDbBoolPropertyValue ? "yes" : "no";
      return retVal;
    }

    private string GetColumNameOfReferencedKey(string pTableName, string pReferencedKey)
    {      
      // Finds the index named by a foreign key's ReferencedKey on the referenced table, matching
      // table and index names case-insensitively. A single-column key returns that column, for
      // example "CustomerId". A multi-column key returns the names joined with ", ", for example
      // "OrderId, LineNo", after the final separator is cut off. An index with no columns is
      // skipped.
      foreach (Table t in DB.Tables)
        if (t.Name.ToLower() == pTableName.ToLower())
          foreach (Index i in t.Indexes)
            if (i.Name.ToLower() == pReferencedKey.ToLower())
              if ( i.IndexedColumns.Count == 1 )
                return i.IndexedColumns[0].Name;
              else
              if ( i.IndexedColumns.Count > 1 )
              {
                string cols = "";
                foreach (IndexedColumn c in i.IndexedColumns)
                  cols = cols + c.Name + ", ";
                return cols.Substring(0,cols.Length-2);
              }
                        
      // "?" is returned when the table or the index is not found.
      return "?";
    }

    private void SelectDatabaseObjects()
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        this.radWizard1.BackButton.Enabled = false;
        this.radWizard1.NextButton.Enabled = false;
        Application.DoEvents();

        string sqlServer = profile.SqlServer;
        if (profile.SqlServer == ".") sqlServer = "(localhost)";
        if (profile.SqlServer == "127.0.0.1") sqlServer = "(localhost)";
        if (profile.SqlServer.ToLower() == "localhost") sqlServer = "(localhost)";        

        this.treeSelectObjects.Nodes["nodeDB"].Text = "Database [" + profile.Database + "] @ " + sqlServer;

        // When all six flags are false, as in a freshly created profile, all six node types are
        // checked. This differs from the designer defaults, which leave stored procedures and
        // functions unchecked.
        if (profile.DbObjectsStats == false
          && profile.DbObjectsTables == false
          && profile.DbObjectsViews == false
          && profile.DbObjectSPs == false
          && profile.DbObjectsUFDs == false
          && profile.DbObjectsUsers == false
          )
        {
          // use default selection
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].Checked = true;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].Checked = true;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].Checked = true;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].Checked = true;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].Checked = true;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].Checked = true;
        }
        else
        {
          // use existing selection
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].Checked = profile.DbObjectsStats;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].Checked = profile.DbObjectsTables;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].Checked = profile.DbObjectsViews;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].Checked = profile.DbObjectSPs;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].Checked = profile.DbObjectsUFDs;
          this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].Checked = profile.DbObjectsUsers;          
        }

        this.radWizard1.BackButton.Enabled = true;
        this.radWizard1.NextButton.Enabled = true;
        Cursor = Cursors.Default;
      }
      catch (Exception ex)
      {
        Logger.ShowException(ex);
      }
    }
    
    #endregion Page 4 (Data Selection)

    private bool ConnectToDB()
    {
      bool retVal = true;

      try
      {
        SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
        // The connection string is built from the saved profile. UsingSSL adds encryption, and
        // user name and password are used only when integrated security is off.
        cb.IntegratedSecurity = profile.IntegratedSecurity;
        cb.InitialCatalog = profile.Database;
        cb.DataSource = profile.SqlServer;

        if (profile.IntegratedSecurity == false)
        {
          cb.UserID = profile.UserID;
          cb.Password = profile.Password;
        }

        if ( profile.UsingSSL == true )
        {
          cb.Encrypt = true;
        }
        
        SqlConnection conn = new System.Data.SqlClient.SqlConnection(cb.ConnectionString);        
        // Opening and closing a connection checks the credentials before SMO is set up. SMO then
        // works through a ServerConnection that wraps this connection.
        conn.Open();
        conn.Close();

        SrvCon = new ServerConnection(conn);
        SqlSrv = new Server(SrvCon);
        // The database is looked up by the profile's name on the SMO Server, and every later SMO
        // call goes through DB.
        DB = SqlSrv.Databases[profile.Database];
      }
      catch (Exception ex)
      {
        // Errors are written to the log rather than shown, so they appear on the completion page.
        // All three SMO handles are reset to null.
        retVal = false;
        SimpleLogAdd("Unable to establish a connection via the provided credentials:");
        SimpleLogAdd(ex.Message);
        SimpleLogAdd("");
        
        SrvCon = null;
        SqlSrv = null;
        DB = null;
      }        

      return retVal;
    }

    /// <summary>
    /// The counters below skip system objects. The user counter instead counts users that have
    /// database access.
    /// </summary>
    private int GetNrOfTables()
    {
      int retVal = 0;
      foreach (Table t in DB.Tables)
        if (t.IsSystemObject == false ) retVal++;
      return retVal;
    }

    private int GetNrOfViews()
    {
      int retVal = 0;
      foreach (View v in DB.Views)
        if (v.IsSystemObject == false) retVal++;
      return retVal;
    }

    private int GetNrOfSPs()
    {
      int retVal = 0;
      foreach (StoredProcedure sp in DB.StoredProcedures)
        if (sp.IsSystemObject == false) retVal++;
      return retVal;
    }

    private int GetNrOfUDFs()
    {
      int retVal = 0;
      foreach (UserDefinedFunction udf in DB.UserDefinedFunctions)
        if (udf.IsSystemObject == false) retVal++;
      return retVal;
    }

    private int GetNrOfUsersWithDbAccess()
    {
      int retVal = 0;
      foreach (User u in DB.Users)
        if (u.HasDBAccess == true) retVal++;
      return retVal;
    }

    private int GetNrOfUsersWithSystemUsers()
    {
      // Counts every user in the database, whether or not it has database access.
      return DB.Users.Count;
    }
    
    private void CreateDocumentation()
    {
      // colCount is the width of every per-table column grid and the size of its header row
      // arrFields.
      int colCount = 10;
      string txt = "";
      string[] arrDescr;
      List<string[]> lstParas;      
      string propertyKey;
      string[] arrColumn;
      string dependsSQL;

      try
      {
        // Start Word and create a new document.
        this.SimpleLogAdd("Trying to open MS Word application.");
        this.Cursor = Cursors.WaitCursor;
        // Word is started with the template from the profile. Spell checking is turned off for the
        // insertions that follow. Every later failure goes to the catch, which closes Word again.
        WordFunctions.GenerateWordDoc(profile.WordDocTemplateName);
        Application.DoEvents();
        WordFunctions.SetSpellChecking(false);         
        this.SimpleLogAddLF("Initialized MS Word application sucessfully.");
        Application.DoEvents();

        // add static parts
        string[] arrFields = new string[colCount];
        arrFields[0] = "Field";
        arrFields[1] = "Identity";
        arrFields[2] = "Is PK";
        arrFields[3] = "Is FK";
        arrFields[4] = "Type";
        arrFields[5] = "Precision";
        arrFields[6] = "Max.Length";
        arrFields[7] = "Nullable";
        arrFields[8] = "Default";
        arrFields[9] = "Description";

        WordFunctions.InsertDbName("Database [" + DB.Name + "]");
        WordFunctions.InsertDbParagraph("Documentation created on " + DateTime.Now.ToShortDateString() + " @ " + DateTime.Now.ToShortTimeString());
        WordFunctions.InsertDbParagraph("");
        Application.DoEvents();

        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeStatistics"].Checked == true)
        {
          this.SimpleLogAddLF("Creating statistics on selected database.");
          Application.DoEvents();

          // start with DB Statistics
          WordFunctions.InsertDbParagraph("{$DB_PROPS}");
          lstParas = new List<string[]>();
          txt = "";

          Application.DoEvents();
          // Major versions 7 to 11 map to product names. Anything else is described and gets the
          // raw version string, for example a major of 13 gives "higher than SQL Server 2012
          // (13.0...)".
          switch (DB.Parent.VersionMajor)
          {
            case 7: txt = txt + "SQL Server 7"; break;
            case 8: txt = txt + "SQL Server 2000"; break;
            case 9: txt = txt + "SQL Server 2005"; break;
            case 10: txt = txt + "SQL Server 2008"; break;
            case 11: txt = txt + "SQL Server 2012"; break;

            default: if ( DB.Parent.VersionMajor > 11 ) txt = txt + "higher than SQL Server 2012 (" + DB.Parent.VersionString + ")";
                     else 
                     if ( DB.Parent.VersionMajor < 7 ) txt = txt + "very, very old SQL Server version (" + DB.Parent.VersionString + ")";
                     else
                       txt = txt + "unknown (" + DB.Parent.VersionString + ")";
                     break;
          }  
          Application.DoEvents();

          lstParas.Add(new string[2] { "SQL Server Host", DB.Parent.Name });
          // The network name and the physical NetBIOS name are listed only when they differ from
          // the host name.
          if (DB.Parent.Name != DB.Parent.NetName)
            lstParas.Add(new string[2] { "SQL Server Netname", DB.Parent.NetName });          
          if (DB.Parent.Name != DB.Parent.ComputerNamePhysicalNetBIOS)
            lstParas.Add(new string[2] { "SQL Server NetBIOS name", DB.Parent.ComputerNamePhysicalNetBIOS });
          lstParas.Add(new string[2] { "SQL Server Version", txt });
          lstParas.Add(new string[2] { "SQL Server OS Version", DB.Parent.Information.OSVersion + " [platform " + DB.Parent.Information.Platform + "]" });
          lstParas.Add(new string[2] { "SQL Server machine total CPUs", DB.Parent.Information.Processors.ToString() });          
          // Information.PhysicalMemory is reported in megabytes and multiplied by 1024 to give KB.
          // For example, 8192 becomes "8388608 KB".
          lstParas.Add(new string[2] { "SQL Server machine total memory", (DB.Parent.Information.PhysicalMemory * 1024).ToString() + " KB" });
          lstParas.Add(new string[2] { "SQL Server currently used memory", DB.Parent.PhysicalMemoryUsageInKB.ToString() + " KB" });
          lstParas.Add(new string[2] { "AnsiNullsEnabled", GetStatTxt(DB.AnsiNullsEnabled) });
          lstParas.Add(new string[2] { "AnsiPaddingEnabled", GetStatTxt(DB.AnsiPaddingEnabled) });
          lstParas.Add(new string[2] { "AnsiWarningsEnabled", GetStatTxt(DB.AnsiWarningsEnabled) });
          lstParas.Add(new string[2] { "ArithmeticAbortEnabled", GetStatTxt(DB.ArithmeticAbortEnabled) });
          lstParas.Add(new string[2] { "AutoClose", GetStatTxt(DB.AutoClose) });
          lstParas.Add(new string[2] { "AutoShrink", GetStatTxt(DB.AutoShrink) });
          lstParas.Add(new string[2] { "AutoUpdateStatisticsAsync", GetStatTxt(DB.AutoUpdateStatisticsAsync) });
          lstParas.Add(new string[2] { "AutoUpdateStatisticsEnabled", GetStatTxt(DB.AutoUpdateStatisticsEnabled) });          
          Application.DoEvents();
          // Change tracking is read only when the major version is above 9. Encryption, further
          // down, has the same guard.
          if (DB.Parent.VersionMajor > 9)
            lstParas.Add(new string[2] { "ChangeTrackingEnabled", GetStatTxt(DB.ChangeTrackingEnabled) });
          lstParas.Add(new string[2] { "CaseSensitive", GetStatTxt(DB.CaseSensitive) });
          lstParas.Add(new string[2] { "CloseCursorsOnCommitEnabled", GetStatTxt(DB.CloseCursorsOnCommitEnabled) });
          lstParas.Add(new string[2] { "Collation", DB.Collation });
          lstParas.Add(new string[2] { "DB owner", DB.Owner });
          lstParas.Add(new string[2] { "DefaultFileGroup", DB.DefaultFileGroup });          
          Application.DoEvents();
          if (DB.Parent.VersionMajor > 9)
            lstParas.Add(new string[2] { "EncryptionEnabled", GetStatTxt(DB.EncryptionEnabled) });
          lstParas.Add(new string[2] { "IsFullTextEnabled", GetStatTxt(DB.IsFullTextEnabled) });
          lstParas.Add(new string[2] { "IsMailHost", GetStatTxt(DB.IsMailHost) });
          lstParas.Add(new string[2] { "IsMirroringEnabled", GetStatTxt(DB.IsMirroringEnabled) });
          // A backup date is listed only when it is set and differs from the creation date.
          // Otherwise "*never*" is written.
          if (DB.LastBackupDate > DateTime.MinValue && DB.LastBackupDate != DB.CreateDate)
            lstParas.Add(new string[2] { "Last Backup", DB.LastBackupDate.ToString() });
          else
            lstParas.Add(new string[2] { "Last Backup", "*never*" });
          lstParas.Add(new string[2] { "QuotedIdentifiersEnabled", GetStatTxt(DB.QuotedIdentifiersEnabled) });
          lstParas.Add(new string[2] { "RecursiveTriggersEnabled", GetStatTxt(DB.RecursiveTriggersEnabled) });
          lstParas.Add(new string[2] { "Trustworthy", GetStatTxt(DB.Trustworthy) });
          Application.DoEvents();
          
          // The header row is inserted at index 0 after all rows are collected, which makes it the
          // first row of the two-column table.
          lstParas.Insert(0, new string[2] { "Property", "Value" });
          Application.DoEvents();
          WordFunctions.InsertTable("{$DB_PROPS}", 2, lstParas, true, true, true);
          WordFunctions.InsertDbParagraph("");
                    
          WordFunctions.InsertDbParagraph("Number of Tables:\t\t\t\t" + this.GetNrOfTables());
          WordFunctions.InsertDbParagraph("Number of Views:\t\t\t\t" + this.GetNrOfViews());
          WordFunctions.InsertDbParagraph("Number of Stored Procedures:\t\t" + this.GetNrOfSPs());
          WordFunctions.InsertDbParagraph("Number of User Defined Functions:\t\t" + this.GetNrOfUDFs());
          WordFunctions.InsertDbParagraph("Number of Users:\t\t\t\t" + this.GetNrOfUsersWithDbAccess());

          this.SimpleLogAdd("DB Statistics created sucessfully.");
        }
        else
        {
          this.SimpleLogAdd("DB Statistics not created according to users choice.");
        }
                
        // now crawling the DB objects
        this.SimpleLogAddLF("Now crawling through all table objects on the database.");
        Application.DoEvents();
        // Two passes over DB.Tables are made. The first writes a heading and description for each
        // user table, and the second writes each column grid with the token "{$<table name>}".
        // Both passes skip the same system tables, so every grid has a heading that goes with it.
        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeTables"].Checked == true)
        {
          this.SimpleLogAdd("Creating documentation of table objects.");
          WordFunctions.InsertDbName("Tables");
          foreach (Table t in DB.Tables)
          {
            Application.DoEvents();    
            if (t.IsSystemObject == true) continue;            

            propertyKey = "";
            try
            {
              // A missing extended property makes the lookup throw. The empty catch leaves
              // propertyKey empty, so "Descr" is tried next.
              propertyKey = t.ExtendedProperties["Description"].Value.ToString();
            }
            catch { }

            if (String.IsNullOrEmpty(propertyKey) == true)
            {
              try
              {
                propertyKey = t.ExtendedProperties["Descr"].Value.ToString();
              }
              catch { }
            }
            Application.DoEvents();    
            WordFunctions.InsertTableHeading(t.Name, propertyKey);
            Application.DoEvents();    
          }

          foreach (Table t in DB.Tables)
          {
            Application.DoEvents();    
            if (t.IsSystemObject == true) continue;
                  
            // A new row list is created for each table. Each row holds colCount cells, and
            // arrFields is inserted as the header.
            lstParas = new List<string[]>();

            // crawl table fields
            foreach (Column c1 in t.Columns)
            {
              Application.DoEvents();    
              arrColumn = new string[colCount];
              arrColumn[0] = c1.Name;
              if (c1.Identity == true)
                arrColumn[1] = "X";
              else
                arrColumn[1] = "";
              if (c1.InPrimaryKey == true)
                arrColumn[2] = "X";
              else
                arrColumn[2] = "";
              Application.DoEvents();    
              // A foreign-key column starts as "X". It is replaced by "[RefTable].[RefColumn]",
              // for example "[Customer].[CustomerId]", using the first foreign key whose first
              // column has this column's name. A column that only appears in a later position of a
              // composite key keeps the "X".
              if (c1.IsForeignKey == true)
              {
                arrColumn[3] = "X";
                foreach (ForeignKey fk1 in t.ForeignKeys)
                {
                  Application.DoEvents();    
                  if (fk1.Columns[0].Name.ToLower() == c1.Name.ToLower())
                  {
                    arrColumn[3] = "[" + fk1.ReferencedTable + "].[" + this.GetColumNameOfReferencedKey(fk1.ReferencedTable, fk1.ReferencedKey) + "]";
                    break;
                  }
                }
              }
              else
                arrColumn[3] = "";
              arrColumn[4] = c1.DataType.Name;
              arrColumn[5] = c1.DataType.NumericPrecision.ToString();
              arrColumn[6] = c1.DataType.MaximumLength.ToString();
              Application.DoEvents();    
              if (c1.Nullable == true)
                arrColumn[7] = "X";
              else
                arrColumn[7] = "";
              arrColumn[8] = c1.Default;

              Application.DoEvents();    
              propertyKey = "";
              try
              {
                // Column descriptions are taken from the first non-empty of three extended
                // properties, tried in order: MS_Description, then Description, then Descr.
                propertyKey = c1.ExtendedProperties["MS_Description"].Value.ToString();
              }
              catch { }

              if (String.IsNullOrEmpty(propertyKey) == true)
              {
                try
                {
                  propertyKey = c1.ExtendedProperties["Description"].Value.ToString();
                }
                catch { }

                if (String.IsNullOrEmpty(propertyKey) == true)
                {
                  try
                  {
                    propertyKey = c1.ExtendedProperties["Descr"].Value.ToString();
                  }
                  catch { }
                }
              }
              arrColumn[9] = propertyKey;

              lstParas.Add(arrColumn);          
            }

            Application.DoEvents();    
            lstParas.Insert(0,arrFields);

            WordFunctions.InsertTable("{$" + t.Name + "}", colCount, lstParas, true, true ,true);
          }
          this.SimpleLogAddLF("Crawling through all table objects - done.");
          Application.DoEvents();
        }
        else
        {
          this.SimpleLogAddLF("Skipped documentation of tables according to users choice.");          
          Application.DoEvents();
        }

        // crawl for views
        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeViews"].Checked == true)
        {
          this.SimpleLogAdd("Creating documentation of view objects.");
          WordFunctions.InsertDbName("Views");          
          foreach (View v1 in DB.Views)
          {
            Application.DoEvents();
            if (v1.IsSystemObject == true) continue;

            propertyKey = "";
            try
            {
              propertyKey = v1.ExtendedProperties["Description"].Value.ToString();
            }
            catch {}

            if (String.IsNullOrEmpty(propertyKey) == true)
            {
              try
              {
                propertyKey = v1.ExtendedProperties["Descr"].Value.ToString();
              }
              catch { }
            }
            Application.DoEvents();
            WordFunctions.InsertViewHeading(v1.Name, propertyKey);
            Application.DoEvents();

            // get the tables on that the view is build on
            try
            {
              // sp_depends is called with "schema.view". Single quotes are doubled, so view
              // O'Brien in dbo becomes 'dbo.O''Brien'. Column 0 of its first result set holds the
              // names of the objects the view uses.
              dependsSQL = "sp_depends '" + v1.Schema.Replace("'", "''") + "." + v1.Name.Replace("'", "''") + "'";
              DataSet ds = DB.ExecuteWithResults(dependsSQL);
              if (ds.Tables[0].Rows.Count > 0)
              {
                List<string> lstTables = new List<string>();
                // One row comes back for each referenced column, so the names are de-duplicated
                // while their order is kept.
                foreach (DataRow r in ds.Tables[0].Rows)
                  if (!lstTables.Contains(r[0].ToString()))
                    lstTables.Add(r[0].ToString());

                Application.DoEvents();
                if (lstTables.Count > 0)
                {
                  WordFunctions.InsertDbParagraph("Tables that build up this View:");
                  foreach (string tblName1 in lstTables)
                    WordFunctions.InsertDbStyleList(tblName1);
                }
              }
            }
            catch (Exception ex)
            {
              this.SimpleLogAdd("Error while trying to get table objects for View " + v1.Name + ":");
              this.SimpleLogAddLF(ex.Message);
            }
          }
        }
        else
        {
          this.SimpleLogAddLF("Skipped documentation of views according to users choice.");
          Application.DoEvents();
        }

        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeSP"].Checked == true)
        {
          this.SimpleLogAdd("Creating documentation of stored procedure objects.");
          WordFunctions.InsertDbName("Stored Procedures");          
          foreach (StoredProcedure sp in DB.StoredProcedures)
          {
            Application.DoEvents();
            if (sp.IsSystemObject == true) continue;

            // ScriptHeader(false) returns the procedure header. A trailing "AS" is cut off so only
            // the signature is printed, for example "CREATE PROCEDURE dbo.p @id int AS" becomes
            // "CREATE PROCEDURE dbo.p @id int".
            txt = sp.ScriptHeader(false).Trim();            
            if ( txt.ToUpper().EndsWith("AS") == true )
              txt = txt.Substring(0,txt.Length-2).Trim();

            WordFunctions.InsertDatabaseSubHeading(sp.Name, "Stored Procedure");
            WordFunctions.InsertDbParagraphSmaller("");
            WordFunctions.InsertDbParagraphSmaller(txt);
          }
        }
        else
        {
          this.SimpleLogAddLF("Skipped documentation of stored procedures according to users choice.");
          Application.DoEvents();
        }

        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUDF"].Checked == true)
        {
          this.SimpleLogAdd("Creating documentation of UDF objects.");
          WordFunctions.InsertDbName("User Defined Functions");          
          foreach (UserDefinedFunction udf in DB.UserDefinedFunctions)
          {
            Application.DoEvents();
            if (udf.IsSystemObject == true) continue;

            // Functions are printed in full: the header followed by the body text.
            txt = udf.ScriptHeader(false) + udf.TextBody;
            WordFunctions.InsertDatabaseSubHeading(udf.Name, "User Defined Function");
            WordFunctions.InsertDbParagraphSmaller("");
            WordFunctions.InsertDbParagraphSmaller(txt.Trim());
          }
        }
        else
        {
          this.SimpleLogAddLF("Skipped documentation of user defined functions according to users choice.");
          Application.DoEvents();
        }

        if (this.treeSelectObjects.Nodes["nodeDB"].Nodes["nodeUsers"].Checked == true)
        {
          this.SimpleLogAdd("Creating documentation of users/DB sign ons.");
          WordFunctions.InsertDbName("Users and DB Logins granted DB access");          
          lstParas = new List<string[]>();

          foreach (User u in DB.Users)
          {
            Application.DoEvents();
            // Only users with database access are listed. Each one gets six cells, and the last
            // cell holds the roles the user is a member of.
            if (u.HasDBAccess == true)
            {
              arrDescr = new string[6];
              arrDescr[0] = u.Name;
              arrDescr[1] = u.DefaultSchema;
              arrDescr[2] = u.Login;
              arrDescr[3] = (u.LoginType).ToString();
              arrDescr[4] = (u.UserType).ToString();
              arrDescr[5] = "";
              foreach (DatabaseRole r in DB.Roles)
              {
                if (u.IsMember(r.Name) == true)
                  arrDescr[5] = arrDescr[5] + r.Name + System.Environment.NewLine;
                Application.DoEvents();
              }

              // Role names are joined with Environment.NewLine, so the trailing line break is
              // removed. "db_owner\r\ndb_datareader\r\n" becomes "db_owner\r\ndb_datareader".
              // A user in no role keeps an empty string.
              if (arrDescr[5].Length > 1)
                arrDescr[5] = arrDescr[5].Substring(0, arrDescr[5].Length - System.Environment.NewLine.Length);

              lstParas.Add(arrDescr);
            }
          }
          // The header row, the placeholder paragraph and the table are added only when at least
          // one user qualifies. With no qualifying user, the section heading stands alone.
          if (lstParas.Count > 0)
          {
            arrDescr = new string[6];
            arrDescr[0] = "Name";
            arrDescr[1] = "Def. Schema";
            arrDescr[2] = "Login Name";
            arrDescr[3] = "Login Type";
            arrDescr[4] = "User Type";
            arrDescr[5] = "Role Member";
            lstParas.Insert(0, arrDescr);            
            WordFunctions.InsertDbParagraph("{$DbUserList}");
            WordFunctions.InsertTable("{$DbUserList}", 6, lstParas, true, true, true);
          }
        }
        else
        {
          this.SimpleLogAddLF("Skipped documentation of users/DB sign ons according to users choice.");
          Application.DoEvents();
        }

        this.Cursor = Cursors.Default;

        // finish and clean up
        if (profile.WordDocTemplateName.ToLower().EndsWith("x"))
          WordFunctions.SaveWordDoc(profile.SaveWordDocPath + "\\" + profile.Database + ".docx");
        else
          WordFunctions.SaveWordDoc(profile.SaveWordDocPath + "\\" + profile.Database + ".doc");

        this.SimpleLogAddLF("Closing the running instance of MS Word.");
        Application.DoEvents();
        // Word is closed after the save. On the normal path this is the only place that closes it.
        WordFunctions.CloseWord();
      }
      catch (Exception ex)
      {
        // Any failure resets the cursor, logs and shows the message, and closes Word. The wizard
        // then still moves on to the completion page.
        this.Cursor = Cursors.Default;
        this.SimpleLogAdd("Error occured: " + ex.Message);
        Logger.ShowException(ex);
        WordFunctions.CloseWord();
      }
    }    
  }
}
