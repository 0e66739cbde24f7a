/*
 * Collects the catalog, backup service and secure connection ports on a wizard page and validates
 * them before the wizard moves on. IsDialogPropertiesValid first writes all three values to the
 * property handler, then checks each visible port box's format and finally checks that no two
 * visible ports are the same. DialogAction decides whether the catalog port is shown, which
 * changes which boxes are validated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup.Dialogs
{
    public partial class PortConfigDialog : Form, ICustomDialog
    {
        private readonly VmDialogEngineParameter m_dialogEngineParam;
        private readonly VmPropertyHandler m_propertyHandler;

        public PortConfigDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;
        }

        public WizardPage GetWizardPage()
        {
            return wizardPagePort;
        }

        /// <summary>
        /// Shown only for a fresh install, not for a modify, repair or upgrade.
        /// </summary>
        public bool IsDialogEnabled()
        {
            return !m_dialogEngineParam.SetupConfiguration.Modify 
                && !m_dialogEngineParam.SetupConfiguration.Repair 
                && !m_dialogEngineParam.SetupConfiguration.Upgrade;
        }

        /// <summary>
        /// Compares the box count with the number of distinct texts. Example: "9393", "9392",
        /// "9392" gives 3 against 2, so the check fails. The comparison is on raw text, so "09392"
        /// and "9392" count as different.
        /// </summary>
        private bool CheckPortUniqueness(IList<PortTextBox> portTextBoxes)
        {
            return (portTextBoxes.Count() == portTextBoxes.Select(portTextbox => portTextbox.Text).Distinct().Count());
        }

        private void MarkInvalidPort(TextBox portTextbox)
        {
            portTextbox.Focus();
            portTextbox.SelectionStart = 0;
            portTextbox.SelectionLength = portTextbox.Text.Length;
        }

        /// <summary>
        /// Stops at the first box that PortChecker rejects. It puts that box's Description into the
        /// exception message and selects the box's text so the user can retype it.
        /// </summary>
        private bool CheckPortCorrectness(IList<PortTextBox> portTextBoxes)
        {
            bool isCorrect = true;
            foreach(var portTextbox in portTextBoxes)
            {
                try
                {
                    PortChecker.Check(portTextbox.Text);
                }
                catch(Common.Exceptions.InvalidPortException exc)
                {
                    MessageBox.Show(string.Format(exc.Message, portTextbox.Description), Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MarkInvalidPort(portTextbox);
                    isCorrect = false;
                    break;
                }
            }
            return isCorrect;
        }

        private void SetPortsProperties()
        {
            m_propertyHandler.Add(PropertyNames.VbrServicePort, tbVBRPort.Text);
            m_propertyHandler.Add(PropertyNames.CatalogServicePort, tbCatalogPort.Text);
            m_propertyHandler.Add(PropertyNames.VbrSslPort, tbSSLPort.Text);
        }

        public bool IsDialogPropertiesValid()
        {
            bool retValue = true;
            // The properties are written before validation, so they hold the entered values even
            // when the page is rejected.
            SetPortsProperties();

            // Boxes whose Visible is false, such as the catalog box after DialogAction hides its
            // panel, are left out of both checks.
            var portTextboxes =
                GeneralUtilProvider.GetControllsOfType(wizardPagePort, typeof(PortTextBox))
                    .Cast<PortTextBox>()
                    .Where(portTextBox => portTextBox.Visible).ToList();
            if (CheckPortCorrectness(portTextboxes))
            {
                if (!CheckPortUniqueness(portTextboxes))
                {
                    retValue = false;
                    MessageBox.Show(Resources.IDS_SAME_PORTS, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                retValue = false;
            }
            return retValue;
        }

        public void DialogAction()
        {
            // The catalog port row is shown only when the configuration flag at index 0 is set.
            panelCatalogPort.Visible = m_dialogEngineParam.SetupConfiguration[0];
        }

        public string GetCustomDialog(int nProductIndex)
        {
            return string.Empty;
        }

        public List<object> GetDialogData()
        {
            return new List<object>()
            {
                tbCatalogPort.Text,
                tbVBRPort.Text,
                tbSSLPort.Text
            };
        }

        /// <summary>
        /// The order is catalog, backup service, SSL, the same as GetDialogData. A non-empty list
        /// must hold at least three entries.
        /// </summary>
        public void SetDialogData(List<object> lstData)
        {
            if (lstData.Count > 0)
            {
                tbCatalogPort.Text = lstData[0].ToString();
                tbVBRPort.Text = lstData[1].ToString();
                tbSSLPort.Text = lstData[2].ToString();
            }
        }

        /// <summary>
        /// Removes leading zeros when focus leaves, so "09393" becomes "9393" and an all-zero entry
        /// becomes empty. The SSL box has no such handler.
        /// </summary>
        private void tbCatalogPort_Leave(object sender, EventArgs e)
        {
            tbCatalogPort.Text = tbCatalogPort.Text.TrimStart('0');
        }

        private void tbVBRPort_Leave(object sender, EventArgs e)
        {
            tbVBRPort.Text = tbVBRPort.Text.TrimStart('0');
        }
    }
}
