/*
 * Builds the final wizard page, which DialogAction lays out per setup mode. Repair shows only a
 * caption. Upgrade shows the remote-components panel. Any other run shows the update-check box and
 * a summary built from the current properties. IsDialogPropertiesValid then copies the check box
 * states into the property handler. Next is turned into the install button in every mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;


namespace Cyleno.Setup.BRSetup.Dialogs
{
	public partial class ReadyToInstallDialog : Form, ICustomDialog
	{
		private readonly VmDialogEngineParameter m_dialogEngineParam;
		private readonly VmPropertyHandler m_propertyHandler;

		public ReadyToInstallDialog(VmDialogEngineParameter dialogEngineParam, 
			VmPropertyHandler propertyHandler)
		{
			InitializeComponent();
			// Replaces the description text set by the designer with the resource string.
			_summaryGrid.Description = Resources.SummaryGridDescription;

			m_dialogEngineParam = dialogEngineParam;
			m_propertyHandler = propertyHandler;
		}

		#region ICustomDialog Members
		public WizardPage GetWizardPage()
		{
			return _wizardPageReadyToInstall;
		}

		public bool IsDialogEnabled()
		{
			return true;
		}

		public bool IsDialogPropertiesValid()
		{
            // VbrCheckUpdates is written only when the run is not a modify, repair or upgrade. The
            // value is "1" when the box is checked and an empty string otherwise.
            if (!m_dialogEngineParam.SetupConfiguration.Modify &&
			    !m_dialogEngineParam.SetupConfiguration.Repair &&
			    !m_dialogEngineParam.SetupConfiguration.Upgrade)
            {
				m_propertyHandler.Add(PropertyNames.VbrCheckUpdates, _cbUpdates.Checked ? "1" : string.Empty);
			}

		    // VbrComponentsAutoUpgrade is written on every validation. The panel holding this box
		    // is visible only during upgrade, so the Upgrade test keeps its state from counting
		    // elsewhere. For example, a fresh install always records No.
		    if (m_dialogEngineParam.SetupConfiguration.Upgrade && _checkBoxUpgradeComponents.Checked)
		    {
                m_propertyHandler.Add(PropertyNames.VbrComponentsAutoUpgrade, BRSetupConstants.Yes);
		    }
		    else
		    {
                m_propertyHandler.Add(PropertyNames.VbrComponentsAutoUpgrade, BRSetupConstants.No);
		    }

			return true;
		}

		public void DialogAction()
		{
			// Repair is tested first, so a run flagged as both repair and upgrade gets the repair
			// layout.
			if (m_dialogEngineParam.SetupConfiguration.Repair)
			{
				_summaryGrid.Visible = false;
				_cbUpdates.Visible = false;
				_tableLayoutPanelComponentsUpdate.Visible = false;
				_lblModifyRepairCaption.Visible = true;
			}
			else if (m_dialogEngineParam.SetupConfiguration.Upgrade)
			{
                _summaryGrid.Visible = false;
                _cbUpdates.Visible = false;
                _lblModifyRepairCaption.Visible = false;
                _tableLayoutPanelComponentsUpdate.Visible = true;
			}
			else
			{
				_cbUpdates.Visible = true;
                // The update check can be turned off only when VbrLicFile is non-empty or the
                // registry setting marks a license as found. Otherwise the box is forced checked
                // and greyed out.
                if (m_propertyHandler.Get("VbrLicFile").Count() > 0 ||
                    m_dialogEngineParam.SettingsHandler.CheckStringObject("LicenseIsFoundInRegistry", "1"))
                {
                    _cbUpdates.Enabled = true;
                }
                else
                {
                    _cbUpdates.Checked = true;
                    _cbUpdates.Enabled = false;
                }
				_lblModifyRepairCaption.Visible = false;
                _tableLayoutPanelComponentsUpdate.Visible = false;

				var summaryFormatter = new SummaryFormatter(
					new CurrentSummaryProvider(m_dialogEngineParam, m_propertyHandler), 
					m_dialogEngineParam);

				_summaryGrid.SummaryData = summaryFormatter.GetSummary();
				_summaryGrid.Visible = true;
			}

			// Runs after every branch, so Next reads as install whatever the mode.
			m_dialogEngineParam.WizardController.SetNextButtonToInstall();
		}

		public string GetCustomDialog(int nProductIndex)
		{
			return string.Empty; // no custom dialog
		}

		public List<object> GetDialogData()
		{
			// Returns an empty list, and SetDialogData ignores its input.
			return new List<object>();
		}

		public void SetDialogData(List<object> lstData)
		{
		}

		#endregion
	}
}
