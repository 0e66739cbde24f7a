/*
 * Presents a wizard page for choosing the account that the backup and catalog services run under:
 * the local system account, or a named user with a password. When the page is shown, the host
 * calls DialogAction. On upgrade or repair, that method reads the installed service's startup
 * account and preselects it, then updates the Next button. On leaving the page,
 * IsDialogPropertiesValid writes the account type, user and password for both services into the
 * property handler. A custom user must first resolve through an account lookup and then pass the
 * executor's check. GetDialogData and SetDialogData carry the username and password as a two-item
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup.Dialogs
{
    public class CredentialDialog : Form, ICustomDialog
    {
        /// <summary>
        /// Supplies the wizard controller, which holds the Next button and the main window handle,
        /// along with the setup configuration and the custom dialog executor.
        /// </summary>
        private readonly VmDialogEngineParameter m_dialogEngineParam;
        /// <summary>
        /// Receives the service account properties that are written when the page is left.
        /// </summary>
        private readonly VmPropertyHandler       m_propertyHandler;

        private IContainer       components;
        private WizardControl    wizard1;
        private WizardPage       wizardPageCredUI;
        private PictureBox       pbCredentials;
        private Label            lblCredHeader;
        private Panel            panelAccount;
        private RadioButton      rbCustomAccount;
        private RadioButton      rbLocalSystem;
        private Panel            panelCustomAccount;
        private CredentialsInput m_credentialsInput;

        public CredentialDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;

            // Needs both the control created by InitializeComponent and the engine parameter
            // stored above, so it must run after both.
            m_credentialsInput.ParentHandle = m_dialogEngineParam.WizardController.MainFormHandle.Handle;

            PopulateUserAccounts();
        }

        private void m_credentialsInput_UsernameChanged(object sender, EventArgs e)
        {
            DetermineNextButtonState();
        }

        /// <summary>
        /// Next is always enabled for local system. For a custom account it is enabled only when
        /// the username is non-empty: "" disables it, while any typed name enables it. The password
        /// is not checked here.
        /// </summary>
        void DetermineNextButtonState()
        {
            if (rbLocalSystem.Checked)
            {
                m_dialogEngineParam.WizardController.SetNextButtonState(true);
            }
            else
            {
                m_dialogEngineParam.WizardController.SetNextButtonState(m_credentialsInput.Username.Length > 0);
            }
        }

        private void PopulateUserAccounts()
        {
            m_credentialsInput.PopulateUseranmes(UserAccountRetriever.GetValidResolvedAccounts());
        }

        /// <summary>
        /// An invalid account leaves the page unchanged, and so does any account type other than
        /// the two handled cases. For an existing custom account, the local system option is
        /// disabled and that account's name is added to or selected in the username list.
        /// </summary>
        void ProcessExistingServiceAccount(UserAccount account)
        {
            if (account.IsValid)
            {
                switch (account.AccountType)
                {
                    case AccountType.LocalSystem:
                        rbLocalSystem.Checked = true;
                        break;
                    case AccountType.Custom:
                        rbLocalSystem.Enabled = false;
                        rbCustomAccount.Checked = true;
                        m_credentialsInput.AddUsernameOrSelectExisting(account.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Falls back to the old service name only when the current name yields no valid account.
        /// The result may still be invalid, and ProcessExistingServiceAccount then ignores it.
        /// </summary>
        UserAccount RetrieveExistingServiceAccount()
        {
            var vbrAccount = ServiceManager.GetServiceStartupName(BRSetupConstants.BackupServiceName);

            if (!vbrAccount.IsValid)
            {
                vbrAccount = ServiceManager.GetServiceStartupName(BRSetupConstants.OldBackupServiceName);
            }             
            
            return vbrAccount;
        }

        #region ICustomDialogs Members

        /// <summary>
        /// Gets an instance of the custom dialog
        /// </summary>
        /// <returns>The wizard page of the custom dialog.</returns>
        public WizardPage GetWizardPage()
        {
            return wizardPageCredUI;
        }

        /// <summary>
        /// Determins whether the custom dialog is enabled or not.
        /// Checks if product Cyleno Backup and Replication or Enterprise Manager has been selected and determines if the dialog is enabled or not.
        /// </summary>
        /// <returns>A bool, true if the custom dialog is enabled.</returns>
        public bool IsDialogEnabled()
        {
            // True when either of the first two setup configuration entries is set.
            return m_dialogEngineParam.SetupConfiguration[0] ||
                   m_dialogEngineParam.SetupConfiguration[1];
        }

        /// <summary>
        /// If the lookup returns null or empty, it shows an error naming the typed user and returns
        /// false without writing properties. Otherwise it replaces the typed name with the resolved
        /// one, writes the same user and password for both services, and returns the executor's
        /// check result. The properties stay written even when that check fails.
        /// </summary>
        private bool ProcessCustomAccount()
        {
            var isAccountProcessed = false;

            var resolvedAccount = VmAccountHelper.LookupAccount(m_credentialsInput.Username);

            if (!string.IsNullOrEmpty(resolvedAccount))
            {
                m_credentialsInput.Username = resolvedAccount;

                m_propertyHandler.Add(PropertyNames.VbrSrvAccountType,     BRSetupConstants.AccountTypeCustom);
                m_propertyHandler.Add(PropertyNames.CatalogSrvAccountType, BRSetupConstants.AccountTypeCustom);
                m_propertyHandler.Add(PropertyNames.VbrServiceUser,        m_credentialsInput.Username);
                m_propertyHandler.Add(PropertyNames.VbrServicePwd,         m_credentialsInput.Password);
                m_propertyHandler.Add(PropertyNames.CatalogServiceUser,    m_credentialsInput.Username);
                m_propertyHandler.Add(PropertyNames.CatalogServicePwd,     m_credentialsInput.Password);

                isAccountProcessed = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageCredUI);
            }
            else
            {
                MessageBox.Show(
                    string.Format(Resources.IDS_ACCOUNT_LOOKUP_FAILED, m_credentialsInput.Username), 
                    Resources.IDS_MB_CAPTION, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }

            return isAccountProcessed;
        }

        /// <summary>
        /// Writes the same six property names as ProcessCustomAccount, so either branch leaves a
        /// full set, with user and password empty.
        /// </summary>
        private void ProcessLocalSystemAccount()
        {
            // LocalSystem account
            m_propertyHandler.Add(PropertyNames.VbrSrvAccountType,     BRSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add(PropertyNames.CatalogSrvAccountType, BRSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add(PropertyNames.VbrServiceUser,        string.Empty);
            m_propertyHandler.Add(PropertyNames.VbrServicePwd,         string.Empty);
            m_propertyHandler.Add(PropertyNames.CatalogServiceUser,    string.Empty);
            m_propertyHandler.Add(PropertyNames.CatalogServicePwd,     string.Empty);
        }
        
        /// <summary>
        /// Detemines whether the dialog Properties are valid or not.
        /// </summary>
        public bool IsDialogPropertiesValid()
        {
            // Only the custom branch can fail: through the lookup error or the executor's check.
            if(rbLocalSystem.Checked)
            {
                ProcessLocalSystemAccount();
                return true;
            }

            return ProcessCustomAccount();
        }

        /// <summary>
        /// Restores the existing service account on upgrade or repair and updates the Next button.
        /// </summary>
        public void DialogAction()
        {
            // A fresh install skips the restore and keeps the designer default, where local system
            // is checked.
            if(m_dialogEngineParam.SetupConfiguration.Upgrade ||
               m_dialogEngineParam.SetupConfiguration.Repair)
            {
                ProcessExistingServiceAccount(RetrieveExistingServiceAccount());
            }

            // Runs after any restore so that the button matches the preselected account.
            DetermineNextButtonState();
        }

        /// <summary>
        /// Returns the name of the custom dialog associated with the product
        /// </summary>
        /// <param name="nProductIndex">The index of the product</param>
        /// <returns>The custom dialog name</returns>
        public string GetCustomDialog(int nProductIndex)
        {
            // Only Component.VBR maps to a dialog name; every other index returns an empty string.
            switch (nProductIndex)
            {
                case Component.VBR:
                    return "VBR_CredUI";

                default:
                    return string.Empty;
            }
        }

        public List<object> GetDialogData()
        {
            // Index 0 holds the username and index 1 the password, which is the order
            // SetDialogData reads.
            return new List<object> { m_credentialsInput.Username, m_credentialsInput.Password };
        }

        public void SetDialogData(List<object> lstData)
        {
            // An empty list leaves both fields unchanged.
            if (lstData.Count > 0)
            {
                m_credentialsInput.Username = lstData[0].ToString();
                m_credentialsInput.Password = lstData[1].ToString();
            }
        }

        #endregion

        /// <summary>
        /// Only rbLocalSystem is wired to this handler. The two radio buttons share panelAccount,
        /// so checking either one changes this button and raises the event. The custom panel is
        /// enabled only while the custom option is selected.
        /// </summary>
        private void rbLocalSystem_CheckedChanged(object sender, EventArgs e)
        {
            panelCustomAccount.Enabled = rbCustomAccount.Checked;
            DetermineNextButtonState();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts with local system checked and the custom panel disabled, the same state
        /// rbLocalSystem_CheckedChanged would produce. It also wires the radio button and
        /// username-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CredentialDialog));
            this.wizard1 = new WizardControl();
            this.wizardPageCredUI = new WizardPage();
            this.panelAccount = new Panel();
            this.rbCustomAccount = new RadioButton();
            this.rbLocalSystem = new RadioButton();
            this.panelCustomAccount = new Panel();
            this.m_credentialsInput = new CredentialsInput();
            this.lblCredHeader = new Label();
            this.pbCredentials = new PictureBox();
            this.wizard1.SuspendLayout();
            this.wizardPageCredUI.SuspendLayout();
            this.panelAccount.SuspendLayout();
            this.panelCustomAccount.SuspendLayout();
            ((ISupportInitialize)(this.pbCredentials)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.CausesValidation = false;
            this.wizard1.Controls.Add(this.wizardPageCredUI);
            this.wizard1.Location = new Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new Size(539, 349);
            this.wizard1.SizeWizard = new Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new WizardPage[] {
            this.wizardPageCredUI});
            // 
            // wizardPageCredUI
            // 
            this.wizardPageCredUI.CausesValidation = false;
            this.wizardPageCredUI.Controls.Add(this.panelAccount);
            this.wizardPageCredUI.Description = "Specify the account for Cyleno Backup & Replication service.";
            this.wizardPageCredUI.HeaderColor = Color.FromArgb(0, 95, 75);
            this.wizardPageCredUI.HeaderFontColor = Color.White;
            this.wizardPageCredUI.HelpURL = "https://www.product.example/helpbackup95topicid=374";
            this.wizardPageCredUI.Location = new Point(0, 0);
            this.wizardPageCredUI.Name = "wizardPageCredUI";
            this.wizardPageCredUI.Size = new Size(539, 301);
            this.wizardPageCredUI.TabIndex = 11;
            this.wizardPageCredUI.Title = "Service Account";
            // 
            // panelAccount
            // 
            this.panelAccount.Controls.Add(this.rbCustomAccount);
            this.panelAccount.Controls.Add(this.rbLocalSystem);
            this.panelAccount.Controls.Add(this.panelCustomAccount);
            this.panelAccount.Location = new Point(12, 71);
            this.panelAccount.Name = "panelAccount";
            this.panelAccount.Size = new Size(515, 201);
            this.panelAccount.TabIndex = 21;
            // 
            // rbCustomAccount
            // 
            this.rbCustomAccount.AutoSize = true;
            this.rbCustomAccount.Location = new Point(9, 35);
            this.rbCustomAccount.Name = "rbCustomAccount";
            this.rbCustomAccount.Size = new Size(156, 17);
            this.rbCustomAccount.TabIndex = 11;
            this.rbCustomAccount.Text = "&The following user account:";
            this.rbCustomAccount.UseVisualStyleBackColor = true;
            // 
            // rbLocalSystem
            // 
            this.rbLocalSystem.AutoSize = true;
            this.rbLocalSystem.Checked = true;
            this.rbLocalSystem.Location = new Point(9, 12);
            this.rbLocalSystem.Name = "rbLocalSystem";
            this.rbLocalSystem.Size = new Size(224, 17);
            this.rbLocalSystem.TabIndex = 10;
            this.rbLocalSystem.TabStop = true;
            this.rbLocalSystem.Text = "&LOCAL SYSTEM account (recommended)";
            this.rbLocalSystem.UseVisualStyleBackColor = true;
            this.rbLocalSystem.CheckedChanged += new EventHandler(this.rbLocalSystem_CheckedChanged);
            // 
            // panelCustomAccount
            // 
            this.panelCustomAccount.Controls.Add(this.m_credentialsInput);
            this.panelCustomAccount.Controls.Add(this.lblCredHeader);
            this.panelCustomAccount.Controls.Add(this.pbCredentials);
            this.panelCustomAccount.Enabled = false;
            this.panelCustomAccount.Location = new Point(28, 58);
            this.panelCustomAccount.Name = "panelCustomAccount";
            this.panelCustomAccount.Size = new Size(477, 130);
            this.panelCustomAccount.TabIndex = 12;
            // 
            // m_credentialsInput
            // 
            this.m_credentialsInput.AutoSize = true;
            this.m_credentialsInput.Location = new Point(6, 54);
            this.m_credentialsInput.Name = "m_credentialsInput";
            this.m_credentialsInput.Password = "";
            this.m_credentialsInput.Size = new Size(441, 56);
            this.m_credentialsInput.TabIndex = 21;
            this.m_credentialsInput.Username = "";
            this.m_credentialsInput.UsernameChanged += new EventHandler(this.m_credentialsInput_UsernameChanged);
            // 
            // lblCredHeader
            // 
            this.lblCredHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblCredHeader.Location = new Point(70, 4);
            this.lblCredHeader.Name = "lblCredHeader";
            this.lblCredHeader.Size = new Size(394, 32);
            this.lblCredHeader.TabIndex = 14;
            this.lblCredHeader.Text = "Type in the user name in the DOMAIN\\USERNAME format. The specified user account must have local administrator privileges on this server.";
            this.lblCredHeader.UseMnemonic = false;
            // 
            // pbCredentials
            // 
            this.pbCredentials.Image = ((Image)(resources.GetObject("pbCredentials.Image")));
            this.pbCredentials.Location = new Point(6, 0);
            this.pbCredentials.Name = "pbCredentials";
            this.pbCredentials.Size = new Size(48, 48);
            this.pbCredentials.TabIndex = 20;
            this.pbCredentials.TabStop = false;
            // 
            // CredentialDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "CredentialDialog";
            this.Text = "VmBRDialog_Credential";
            this.wizard1.ResumeLayout(false);
            this.wizardPageCredUI.ResumeLayout(false);
            this.panelAccount.ResumeLayout(false);
            this.panelAccount.PerformLayout();
            this.panelCustomAccount.ResumeLayout(false);
            this.panelCustomAccount.PerformLayout();
            ((ISupportInitialize)(this.pbCredentials)).EndInit();
            this.ResumeLayout(false);
        }
    }
};
