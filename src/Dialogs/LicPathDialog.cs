/*
 * Shows a wizard page where the user picks a license file for the VBR component and passes the
 * choice to the installer. The constructor uses an installer handle to pull a license path out of
 * the registry, or, if none comes back, to check whether a license is already registered, and
 * shows one of two labels to match. IsDialogPropertiesValid later checks each new path once
 * through installer actions, may offer a license update, and writes the results through the
 * property handler. GetDialogData and SetDialogData carry the single path string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.MsiLibrary;
using Cyleno.Setup.BRSetup.Properties;

namespace Cyleno.Setup.BRSetup.Dialogs
{
    public partial class LicPathDialog : Form, ICustomDialog
    {
        private readonly VmDialogEngineParameter m_dialogEngineParam;
        private readonly VmPropertyHandler m_propertyHandler;
        /// <summary>
        /// Starts as "0" and becomes "1" once the registry extraction action has run; it is handed
        /// to the property handler as REGISTRYLICENSEEXTRACTED.
        /// </summary>
        private string REGISTRYLICENSEEXTRACTED = "0";
        /// <summary>
        /// Maps each license path to whether it has already been checked, so OneShotLicCheck can
        /// skip repeat checks.
        /// </summary>
        private Dictionary<string, bool> m_updfiles = new Dictionary<string, bool>();
        private bool m_LicenseExtracted;

        public LicPathDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;

            // The handle is disposed when this block ends, so every installer action and property
            // read for the page setup happens inside it.
            using (var hInstall = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle(Component.VBR))
            {
                if (IsLicUpdateEnabled())
                {
                    hInstall.SetProperty("VM_BACKUP_WIZARD", 1);

                    string licFilePath = string.Empty;
                    // Extraction runs the registry action, then reads the path it left in
                    // LICENSEFILEPATH and copies it into VBR_LICENSE_FILE for later installer
                    // steps.
                    if (!m_LicenseExtracted)
                    {
                        hInstall.DoAction("VmaLicenseExtractRegistry64");
                        REGISTRYLICENSEEXTRACTED = "1";
                        licFilePath = hInstall.GetProperty("LICENSEFILEPATH");
                        hInstall.SetProperty("VBR_LICENSE_FILE", licFilePath);
                    }
                    // A non-empty path is shown in the disabled text box; an empty one falls
                    // through to the plain registry check below.
                    if (licFilePath.Length > 0)
                    {
                        tbLicFilePath.Text = licFilePath;
                        m_LicenseExtracted = true;
                    }
                    else
                    {
                        hInstall.DoAction("VmaLicenseCheckRegistry64");
                        // The check action's LICENSEISFOUNDONREGISTRY result, compared to "1"
                        // ignoring case, decides which label is visible and which flag goes into
                        // the settings.
                        if (string.Compare(hInstall.GetProperty("LICENSEISFOUNDONREGISTRY"), "1", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            lblFreeModeInfo.Visible = false;
                            lblLicFound.Visible = true;
                            m_dialogEngineParam.SettingsHandler.Add("LicenseIsFoundInRegistry", "1");
                        }
                        else
                        {
                            lblFreeModeInfo.Visible = true;
                            lblLicFound.Visible = false;
                            m_dialogEngineParam.SettingsHandler.Add("LicenseIsFoundInRegistry", "0");
                        }
                    }
                }
                else
                {
                    hInstall.DoAction("VmaLicenseCheckRegistry64");
                    if (string.Compare(hInstall.GetProperty("LICENSEISFOUNDONREGISTRY"), "1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        lblFreeModeInfo.Visible = false;
                        lblLicFound.Visible = true;
                        m_dialogEngineParam.SettingsHandler.Add("LicenseIsFoundInRegistry", "1");
                    }
                    else
                    {
                        lblFreeModeInfo.Visible = true;
                        lblLicFound.Visible = false;
                        m_dialogEngineParam.SettingsHandler.Add("LicenseIsFoundInRegistry", "0");
                    }
                }
            }
        }

        public WizardPage GetWizardPage()
        {
            return wizardPage;
        }

        /// <summary>
        /// The page takes part only in a fresh install, not a modify or repair, and only when the
        /// VBR component is selected.
        /// </summary>
        public bool IsDialogEnabled()
        {
            return !m_dialogEngineParam.SetupConfiguration.Modify && !m_dialogEngineParam.SetupConfiguration.Repair && m_dialogEngineParam.SetupConfiguration[Component.VBR];
        }

        /// <summary>
        /// Success means VmaLicenseCheckFile64 returned 0. VM_SUPP_EXP is set to 1 just for that
        /// action and cleared afterwards, and a null handle gives false without running anything.
        /// </summary>
        private bool CommonCheck(ref VmMsiInstall msi, string licfile)
        {
            bool checkResult = false;
            if (msi != null)
            {
                msi.SetProperty("VM_SUPP_EXP", 1);
                msi.SetProperty("LICENSEFILEPATH", licfile);
                checkResult = (msi.DoAction("VmaLicenseCheckFile64") == 0);
                msi.SetProperty("VM_SUPP_EXP", "");
            }
            return checkResult;
        }

        /// <summary>
        /// Returns true only the first time a given path is seen. Example: "a.lic" gives true, a
        /// second "a.lic" gives false, and "b.lic" gives true again.
        /// </summary>
        bool OneShotLicCheck(string lic)
        {
            if (!m_updfiles.ContainsKey(lic))
                m_updfiles.Add(lic, false);
            bool ret = !m_updfiles[lic];
            m_updfiles[lic] = true;
            return ret;
        }

        public bool IsDialogPropertiesValid()
        {
            if (IsLicUpdateEnabled())
            {
                // This handle is disposed by hand below rather than by a using block.
                VmMsiInstall hInstall = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle(Component.VBR);
                if (tbLicFilePath.Text.Length > 0)
                {
                    string licfile = tbLicFilePath.Text;
                    if (OneShotLicCheck(licfile))
                    {
                        if (CommonCheck(ref hInstall, licfile))
                        {
                            // The update prompt appears only when the file check passed and the
                            // V10 property came back empty.
                            if (hInstall.GetProperty("V10").Length == 0)
                            {
                                if (DialogResult.Yes == MessageBox.Show(Resources.IDS_Q_LICENSEUPDATE, Resources.IDS_MB_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {

                                    // On success VmaUpdate leaves a new path in LICENSEFILEPATH,
                                    // which replaces the text box value and VBR_LICENSE_FILE. On
                                    // failure its UPDATE_ERROR text is put into the error message.
                                    if (hInstall.DoAction("VmaUpdate") == 0)
                                    {
                                        string newfilelic = hInstall.GetProperty("LICENSEFILEPATH");
                                        tbLicFilePath.Text = newfilelic;
                                        hInstall.SetProperty("VBR_LICENSE_FILE", newfilelic);
                                    }
                                    else
                                    {
                                        string erroractmess = hInstall.GetProperty("UPDATE_ERROR");
                                        erroractmess = string.Format(Resources.IDS_FAILED_UPDATE_LICENSE, erroractmess);
                                        MessageBox.Show(erroractmess, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                    }
                }
                hInstall.Dispose();
                hInstall = null;
            }
            
            // These values are written whether or not a check or update ran or succeeded. The
            // return depends only on the executor's check of the page.
            m_propertyHandler.Add("VbrLicFile", tbLicFilePath.Text);
            m_propertyHandler.Add("REGISTRYLICENSEEXTRACTED", REGISTRYLICENSEEXTRACTED);
            bool retValue = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPage);
            if (!retValue)
            {
                // A rejected page clears the path, so the user has to pick a file again.
                tbLicFilePath.Text = string.Empty;
            }
            return retValue;
        }

        public void DialogAction()
        {
        }

        /// <summary>
        /// Names the custom dialog only for the VBR product index and returns an empty string for
        /// any other index.
        /// </summary>
        public string GetCustomDialog(int nProductIndex)
        {
            string ret = string.Empty;
            if (Component.VBR == nProductIndex)
            {
                ret = "VBR_License";
            }
            return ret;
        }


        /// <summary>
        /// The path box is disabled, so this button is the user's way to set a path. Cancelling the
        /// picker leaves the current text as it was.
        /// </summary>
        private void btnLicFileBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "License files (*.lic)|*.lic";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tbLicFilePath.Text = openFileDialog.FileName;
            }
        }

        public List<object> GetDialogData()
        {
            return new List<object>()
            {
                tbLicFilePath.Text
            };
        }

        /// <summary>
        /// An empty list is ignored. Otherwise the first entry becomes the path.
        /// </summary>
        public void SetDialogData(List<object> lstData)
        {
            if (lstData.Count > 0)
            {
                tbLicFilePath.Text = lstData[0].ToString();
            }
        }

        /// <summary>
        /// Opens LocalMachine in the 64-bit view on a 64-bit OS, otherwise the 32-bit view, then
        /// walks Software, Cyleno and LicenseUpdate, stopping at the first key that is missing.
        /// Exceptions from the walk are caught, and the method then returns true.
        /// </summary>
        private static bool IsLicUpdateEnabled()
        {
            try
            {
                var view = Environment.Is64BitOperatingSystem ? Microsoft.Win32.RegistryView.Registry64 : Microsoft.Win32.RegistryView.Registry32;
                var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, view);
                key = key.OpenSubKey("Software");
                if (key != null)
                {
                    key = key.OpenSubKey("Cyleno");
                    if (key != null)
                    {
                        key.OpenSubKey("LicenseUpdate");
                    }
                }
            }
            catch (Exception)
            {
            }
            return true;
        }
    }
}
