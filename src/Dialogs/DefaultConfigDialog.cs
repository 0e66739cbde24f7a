/*
 * Shows a summary of the default settings and lets the user either install with them or opt to
 * customise them in later wizard steps. The check box drives both the Next button and validation.
 * While it is unchecked, Next is hidden and validating the page applies the defaults and sets
 * ProceedToInstall. While it is checked, Next is shown and nothing is applied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.BRSetup.Dialogs
{
    public partial class DefaultConfigDialog : Form, ICustomDialog
    {
        #region Private Fields

        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly DefaultConfigurationManager m_defaultConfigurationManager;

        #endregion

        #region Ctor

        public DefaultConfigDialog(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_defaultConfigurationManager = new DefaultConfigurationManager(dialogEngineParameter, propertyHandler);

            InitializeComponent();
        }
        #endregion

        #region Interface Methods

        public void DialogAction()
        {
            var formatter = new SummaryFormatter(new DefaultSummaryProvider(m_dialogEngineParameter), m_dialogEngineParameter);
            defaultConfigSummary.SummaryData = formatter.GetSummary();

            // Next is hidden unless the user opted to customise. This is the same rule the
            // CheckedChanged handler applies, so the button state is right when the page is first
            // shown.
            m_dialogEngineParameter.WizardController.SetNextButtonMode(cbConfigureManually.Checked ? NextButtonMode.ButtonEnabled : NextButtonMode.ButtonHidden);
        }

        public string GetCustomDialog(int nProductIndex)
        {
            return string.Empty; // no custom dialog
        }

        public List<object> GetDialogData()
        {
            // No data is exchanged with the engine: this returns null, and SetDialogData ignores
            // its input.
            return null;
        }

        public WizardPage GetWizardPage()
        {
            return wizardPageDefaultConfig;
        }

        public bool IsDialogEnabled()
        {
            // The page is skipped for repair and upgrade runs, and whenever the manager reports no
            // default configuration.
            return !m_dialogEngineParameter.SetupConfiguration.Repair &&
                   !m_dialogEngineParameter.SetupConfiguration.Upgrade &&
                   m_defaultConfigurationManager.IsDefaultConfigurationAvailable();
        }

        public bool IsDialogPropertiesValid()
        {
            // Defaults are applied here, at validation, only when the user kept them. Validation
            // never fails, so the page never blocks navigation.
            if(!cbConfigureManually.Checked)
            {
                m_defaultConfigurationManager.Configure();
                m_dialogEngineParameter.WizardController.ProceedToInstall = true;
            }

            return true;
        }

        public void SetDialogData(List<object> lstData)
        {
        }

        #endregion

        #region Handlers

        private void cbConfigureManually_CheckedChanged(object sender, EventArgs e)
        {
            // Must stay in step with DialogAction so that toggling the box immediately shows or
            // hides Next.
            m_dialogEngineParameter.WizardController.SetNextButtonMode(cbConfigureManually.Checked ? NextButtonMode.ButtonEnabled : NextButtonMode.ButtonHidden);
        }

        #endregion
    }
}
