using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.BRSetup.Sources;
using Cyleno.Setup.Common;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.MsiLibrary;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;
using SetupSettingNames = Cyleno.Setup.BRSetup.BRSetupConstants.Settings;

namespace Cyleno.Setup.BRSetup
{
    /// <summary>
    /// Cyleno backup and replication specialization of base dialog engine
    /// </summary>
    public class BRSetup : IDialogEngine
    {
        private VmDialogProcessor m_dialogProcessor;
        private readonly VmPropertyHandler m_propertyHandler;
        private VmDialogEngineParameter m_dialogEngineParam;

        /// <summary>
        /// BRSetup class constructor
        /// </summary>
        public BRSetup()
        {
            m_propertyHandler = new VmPropertyHandler();
        }

        #region IDialogEngine implemetation

        /// <summary>
        /// Initializes the dialog processor after the dialog engine creation
        /// </summary>
        /// <param name="dialogEngineParam">Dialog engine parameters</param>
        /// <param name="nProductCount">Setup products count</param>
        public void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount)
        {
            List<ICustomDialog> customDialogList = new List<ICustomDialog>();
            customDialogList.Add(new LicPathDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new DefaultConfigDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new CredentialDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new SqlDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new PortConfigDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new DirInfoDialog(dialogEngineParam, m_propertyHandler));
            customDialogList.Add(new ReadyToInstallDialog(dialogEngineParam, m_propertyHandler));

            // Keys are page positions in the wizard; indices 3 and 6 to 11 are left free for the
            // custom dialogs listed above, and 14 is the total page count passed to the processor
            // below.
            Dictionary<int, VmPredefinedDialog> predefinedDialogsList = new Dictionary<int, VmPredefinedDialog>()
            {
                { 0, VmPredefinedDialog.Welcome }, //Welcome dialog
                { 1, VmPredefinedDialog.License }, //LicenseAgreement dialog
                { 2, VmPredefinedDialog.CustomerInfo }, //CustomerInfo dialog
                { 4, VmPredefinedDialog.SetupType }, //SetupType dialog
                { 5, VmPredefinedDialog.DestinationFolder }, //DestinationFolder dialog
                { 12, VmPredefinedDialog.ModifyInstallation }, //ModifyInstallation dialog
                { 13, VmPredefinedDialog.VerifyRemove } //VerifyRemove dialog
            };

            // The page count here must cover the highest predefined index (13); adding a
            // predefined page past it means raising this number.
            m_dialogProcessor = new VmDialogProcessor(customDialogList, 14, nProductCount, predefinedDialogsList);
            m_dialogEngineParam = dialogEngineParam;
            // Turns on the custom setup path in shared settings, so the engine can show the custom
            // pages instead of only the predefined ones.
            dialogEngineParam.SettingsHandler.Add(SetupSettingNames.CustomSetupEnabled, true);
        }

        /// <summary>
        /// Gets list of available wizard pages
        /// </summary>
        /// <returns>List of available wizard pages</returns>
        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            return m_dialogProcessor.GetWizardPagesList();
        }

        /// <summary>
        /// Gets setup dialogs list
        /// </summary>
        /// <returns>Setup dialogs list</returns>
        public List<VmDialog> GetDialogList()
        {
            return m_dialogProcessor.GetDialogList();
        }

        /// <summary>
        /// Gets public property value by property name
        /// </summary>
        /// <param name="strPropertyAlias">Public property name</param>
        /// <returns>Property value</returns>
        public string GetPropertyValue(string strPropertyAlias)
        {
            return m_propertyHandler.Get(strPropertyAlias);
        }

        /// <summary>
        /// Gets setup prerequisite installation settings
        /// </summary>
        /// <param name="strParamName">Setup parameter name</param>
        /// <returns>Setup prerequisite installation settings</returns>
        public List<object> GetInstallStagePrereqParameter(string strParamName)
        {
            // Stays null for any parameter name other than the one matched below, so callers must
            // handle a null list.
            List<object> parameters = null;

            // The name is compared ignoring case under the current culture, so a name that differs
            // only in case still matches.
            if (string.Compare(strParamName,
                    BRSetupConstants.InstallStagePrereqParam.Sql2012Sp4Or2016Sp2,
                    StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // Order is positional: instance name, then whether the service account type is
                // "1", then the SQL auth flag, user and password.
                parameters = new List<object>
                {
                    BRSetupConstants.Defaults.SqlInstanceName,
                    string.Compare(m_propertyHandler.Get(PropertyNames.VbrSrvAccountType), BRSetupConstants.AccountTypeLocalSystem) == 0
                };

                // SQL authentication ("1") passes the SQL login; any other value falls back to the
                // service account credentials, which are empty when the default account
                // configurator ran.
                if (string.Compare(m_propertyHandler.Get(PropertyNames.VbrSqlAuth), BRSetupConstants.SqlAuthEnabled) == 0)
                {
                    parameters.Add(true);
                    parameters.Add(m_propertyHandler.Get(PropertyNames.VbrSqlUser));
                    parameters.Add(m_propertyHandler.Get(PropertyNames.VbrSqlPwd));
                }
                else
                {
                    parameters.Add(false);
                    parameters.Add(m_propertyHandler.Get(PropertyNames.VbrServiceUser));
                    parameters.Add(m_propertyHandler.Get(PropertyNames.VbrServicePwd));
                }
            }

            return parameters;
        }

        /// <summary>
        /// Gets head image path
        /// </summary>
        /// <returns>Head image path</returns>
        public string GetWelcomeImage()
        {
            return "res\\SideImage.png";
        }

        /// <summary>
        /// Gets wizard icon path
        /// </summary>
        /// <returns>Wizard icon path</returns>
        public string GetWizardIcon()
        {
            return "res\\VBIcon.ico";
        }

        /// <summary>
        /// Gets top image path
        /// </summary>
        /// <returns>Top image path</returns>
        public string GetTopImage()
        {
            return "res\\TopImage.png";
        }

        /// <summary>
        /// Gets default setup path
        /// </summary>
        /// <returns>Default setup path</returns>
        public string GetDefaultPath()
        {
            return "Cyleno\\Backup and Replication\\";
        }

        /// <summary>
        /// Checks launch conditions 
        /// </summary>
        public bool LaunchCondition()
        {
            return true;
        }

        /// <summary>
        /// Gets external check action for predefined dialogs
        /// </summary>
        /// <param name="predefinedDialogID">Dialog identifier for predefined dialog</param>
        /// <returns>External check action for predefined dialog</returns>
        public ExternalDialogCheckDelegate GetExternalCheckAction(VmPredefinedDialog predefinedDialogID)
        {
            // Null means no predefined dialog gets an extra validation step from this engine.
            return null;
        }

        /// <summary>
        /// Executes uninstall action while modifying the setup
        /// </summary>
        public void ExecuteUninstall()
        {
            UninstallHelper.ExecuteCylenoUninstaller("Cyleno Backup & Replication");
        }

        /// <summary>
        /// Gets summary info
        /// </summary>
        /// <returns>List of summary items</returns>
        public List<SummaryInfoItem> GetSummaryInfo()
        {
            // Null here means this engine supplies no summary items of its own.
            return null;
        }

        /// <summary>
        /// Installs the extension executables
        /// </summary>
        /// <param name="progressEvent">A delegate that points to the fuction which called with each progress event</param>
        /// <param name="extensionIndex">Index of installing extension</param>
        public void InstallExtension(ProgressEventFunc progressEvent, int extensionIndex)
        {
            return;
        }

        /// <summary>
        /// Completes action at the end of work
        /// </summary>
        public void CompleteAction()
        {
            return;
        }

        /// <summary>
        /// Post install action
        /// </summary>
        /// <param name="progressEvent">A delegate that points to the fuction which called with each progress event</param>
        public void PostInstallAction(ProgressEventFunc progressEvent)
        {
        }

        /// <summary>
        /// Product installed action
        /// </summary>
        /// <param name="productIndex">Index of installed product</param>
        public void ProductInstalledAction(int productIndex)
        {
        }

        /// <summary>
        /// Gets help URL for specified predefined dialog if present
        /// </summary>
        /// <param name="predefinedDialogID">Predefined dialog identifier</param>
        /// <returns>Help URL for specified predefined dialog</returns>
        public string GetHelpUrlForPredefinedDialog(VmPredefinedDialog predefinedDialogID)
        {
            // Only these four predefined dialogs have help topics; every other dialog gets null.
            switch(predefinedDialogID)
            {
                case VmPredefinedDialog.Maintenance:
                    return @"https://www.vendor.example/helpbackup95topicid=369";
                case VmPredefinedDialog.Welcome:
                    return @"https://www.vendor.example/helpbackup95topicid=370";
                case VmPredefinedDialog.SetupType:
                    return @"https://www.vendor.example/helpbackup95topicid=372";
                case VmPredefinedDialog.DestinationFolder:
                    return @"https://www.vendor.example/helpbackup95topicid=801";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets page color pallete
        /// </summary>
        /// <returns>Page pallete</returns>
        public WizardPagePallete GetPagePallete()
        {
            // Only the header colors are set; every other palette member keeps its default.
            return new WizardPagePallete
            {
                HeaderBackground = Color.FromArgb(0, 95, 75),
                HeaderForeground = Color.White,
            };
        }

        /// <summary>
        /// Gets third party license options
        /// </summary>
        /// <returns>Tuple, which has first element - product name, second - product version as strings</returns>
        public Tuple<string, string> GetThirdPartyLicenseOptions()
        {
            return Tuple.Create("VBR Suite", "10.0.0");
        }
        #endregion IDialogEngine implemetation
    }
}
