/*
 * A wizard page collects the SQL Server instance, database and authentication for the backup
 * server and hands them to the setup host through ICustomDialog. On upgrade, the constructor
 * preloads settings from the registry serializer and locks out a new SQL install. When the host
 * asks for validation, the current settings are checked and then written as properties and
 * settings. A validation failure is shown in a message box instead of being thrown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.BRSetup.Sources;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.BRSetup.Dialogs
{
   public class SqlDialog : Form, ICustomDialog
   {
      private readonly VmDialogEngineParameter m_dialogEngineParam;
      private readonly VmPropertyHandler m_propertyHandler;

      public SqlDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
      {
         m_dialogEngineParam = dialogEngineParam;
         m_propertyHandler   = propertyHandler;
         InitializeComponent();

         // These repeat or override the designer's values: the parent handle replaces the null set
         // in InitializeComponent, and all three are assigned before Initialize is called.
         sqlSettingsPage.DefaultDatabaseName = BRSetupConstants.Defaults.DbName;
         sqlSettingsPage.DefaultInstanceName = BRSetupConstants.Defaults.SqlInstanceName;
         sqlSettingsPage.ModalDialogParent   = m_dialogEngineParam.WizardController.MainFormHandle;
	      sqlSettingsPage.Initialize();

	      if (m_dialogEngineParam.SetupConfiguration.Upgrade)
	      {
		      ISqlSettingsSerializer sqlSerializer = new SqlSettingsRegistrySerializer();
		      sqlSettingsPage.SetLoadedSettings(sqlSerializer.Deserialize());

		      // On upgrade the page shows the registry-loaded settings, and the designer's true is
		      // turned off so a new SQL install cannot be chosen.
		      sqlSettingsPage.IsNewSqlInstallEnabled = false;
	      }
      }

      #region ICustomDialog

      public WizardPage GetWizardPage()
      {
         return wizardPageSQL;
      }

      public bool IsDialogEnabled()
      {
         // Returns false whenever either Modify or Repair is set, and true otherwise, upgrade
         // included.
         return !m_dialogEngineParam.SetupConfiguration.Modify && !m_dialogEngineParam.SetupConfiguration.Repair;
      }

      private bool ProcessInstanceProperties(SqlSettings sqlSettings)
      {
         m_dialogEngineParam.SettingsHandler.Add(BRSetupConstants.Settings.InstallNewSql, sqlSettings.IsNewSqlInstallation);
         m_propertyHandler.Add(BRSetupConstants.Properties.VbrSqlDB, sqlSettings.Database);
         m_propertyHandler.Add(BRSetupConstants.Properties.VbrSqlSrv, sqlSettings.Instance);

         // This short-circuits: with a new SQL installation the host's custom check is skipped and
         // true is returned; otherwise the host's check of this page decides. The values above are
         // written either way.
         return sqlSettings.IsNewSqlInstallation || m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageSQL);
      }

      private void ProcessAuthProperties(SqlSettings sqlSettings)
      {
         // The bool is stored as "1" or "0". The user and password below are stored even when SQL
         // auth is off.
         m_propertyHandler.Add(BRSetupConstants.Properties.VbrSqlAuth, sqlSettings.IsSqlAuth
                                                                                ? BRSetupConstants.SqlAuthEnabled
                                                                                : BRSetupConstants.SqlAuthDisabled);
         m_propertyHandler.Add(BRSetupConstants.Properties.VbrSqlUser, sqlSettings.SqlUser);
         m_propertyHandler.Add(BRSetupConstants.Properties.VbrSqlPwd, sqlSettings.SqlPassword);
      }

      /// <summary>
      /// Validation runs first, so nothing is written if it throws; auth properties are written
      /// before the instance ones. Only SQLValidationException is caught and shown, returning
      /// false, while other exceptions propagate.
      /// </summary>
      public bool IsDialogPropertiesValid()
      {
         try
         {
            SqlSettings sqlSettings = sqlSettingsPage.GetCurrentSettings();
	         SQLValidator.ValidateSqlSettings(sqlSettings);

            ProcessAuthProperties(sqlSettings);
            return ProcessInstanceProperties(sqlSettings);
         }
         catch (SQLValidationException exception)
         {
            MessageBox.Show(exception.Message, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK,
                             MessageBoxIcon.Hand);
            return false;
         }
      }

      public void DialogAction()
      {
      }

      public string GetCustomDialog(int nProductIndex)
      {
         string strNextDialog = string.Empty;

         // Only product index 1 gets a dialog name; any other index, such as 0, returns an empty
         // string.
         if (Component.VBR == nProductIndex)
         {
            strNextDialog = "VBR_SQLSettings";
         }

         return strNextDialog;
      }

      /// <summary>
      /// The dialog holds no data: this returns a new empty list each time, and SetDialogData
      /// ignores its input.
      /// </summary>
      public List<object> GetDialogData()
      {
         return new List<object>();
      }

      public void SetDialogData(List<object> lstData)
      {
      }

      #endregion

      #region Designer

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
	      this.wizard1 = new WizardControl();
	      this.wizardPageSQL = new WizardPage();
	      this.sqlSettingsPage = new SqlSettingsPage();
	      this.wizard1.SuspendLayout();
	      this.wizardPageSQL.SuspendLayout();
	      this.SuspendLayout();

	      this.wizard1.Controls.Add(this.wizardPageSQL);
	      this.wizard1.Location = new System.Drawing.Point(0, 0);
	      this.wizard1.Name = "wizard1";
	      this.wizard1.Size = new System.Drawing.Size(539, 349);
	      this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
	      this.wizard1.TabIndex = 0;
	      this.wizard1.WizardPages.AddRange(new Common.Controls.WizardPage[] { this.wizardPageSQL });

	      this.wizardPageSQL.Controls.Add(this.sqlSettingsPage);
	      this.wizardPageSQL.Description = "Choose SQL Server instance to create Cyleno Backup & Replication databases on.";
	      this.wizardPageSQL.HeaderColor = System.Drawing.Color.FromArgb(0, 95, 75);
	      this.wizardPageSQL.HeaderFontColor = System.Drawing.Color.White;
	      this.wizardPageSQL.HelpURL = "https://docs.example/helpbackup95topicid=373";
	      this.wizardPageSQL.Location = new System.Drawing.Point(0, 0);
	      this.wizardPageSQL.Name = "wizardPageSQL";
	      this.wizardPageSQL.Size = new System.Drawing.Size(539, 301);
	      this.wizardPageSQL.TabIndex = 11;
	      this.wizardPageSQL.Title = "SQL Server Instance";

	      this.sqlSettingsPage.DatabaseLabelText = "&Cyleno Backup && Replication database:";
	      this.sqlSettingsPage.DefaultDatabaseName = BRSetupConstants.Defaults.DbName;
	      this.sqlSettingsPage.DefaultInstanceName = BRSetupConstants.Defaults.SqlInstanceName;
	      this.sqlSettingsPage.ExistingInstanceCaption = "";
	      this.sqlSettingsPage.IsDatabaseBrowseAllowed = false;
	      this.sqlSettingsPage.IsMixedAuthInstallAllowed = true;
	      this.sqlSettingsPage.IsNewSqlInstallEnabled = true;
	      this.sqlSettingsPage.IsNewSqlInstallSupported = true;
	      this.sqlSettingsPage.Location = new System.Drawing.Point(33, 66);
	      this.sqlSettingsPage.ModalDialogParent = null;
	      this.sqlSettingsPage.ModalDialogsCaption = global::Cyleno.Setup.BRSetup.Properties.Resources.IDS_MB_CAPTION;
	      this.sqlSettingsPage.Name = "sqlSettingsPage";
	      this.sqlSettingsPage.Size = new System.Drawing.Size(500, 231);
	      this.sqlSettingsPage.SuiteIcon = global::Cyleno.Setup.BRSetup.Properties.Resources.SuiteIcon;
	      this.sqlSettingsPage.TabIndex = 0;
	      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	      this.ClientSize = new System.Drawing.Size(539, 349);
	      this.Controls.Add(this.wizard1);
	      this.Name = "SqlDialog";
	      this.Text = "VmBRDialog_Sql";
	      this.wizard1.ResumeLayout(false);
	      this.wizardPageSQL.ResumeLayout(false);
	      this.ResumeLayout(false);
	   }
	
	   private IContainer components;
	   private WizardControl wizard1;
	   private WizardPage wizardPageSQL;
	   private SqlSettingsPage sqlSettingsPage;
	   #endregion

   }
}
