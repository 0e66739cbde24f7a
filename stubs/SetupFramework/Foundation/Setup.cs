// Stand-in for the setup framework's state objects that the host hands to a plug-in: the setup
// mode and product selection, and the wizard's Next button.
using System;
using System.Windows.Forms;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// The setup mode and which products (by index) are selected.
    /// </summary>
    public class SetupConfiguration
    {
        private readonly bool[] m_selected;

        public SetupConfiguration(int productCount)
        {
            m_selected = new bool[productCount];
        }

        public bool this[int productIndex]
        {
            get { return m_selected[productIndex]; }
            set { m_selected[productIndex] = value; }
        }

        public bool Modify { get; set; }
        public bool Repair { get; set; }
        public bool Upgrade { get; set; }
    }

    public enum NextButtonMode
    {
        ButtonEnabled,
        ButtonHidden
    }

    /// <summary>
    /// Keeps the state of the wizard's Next button, which the host's window shows; Changed is
    /// raised on every change.
    /// </summary>
    public class WizardController
    {
        public WizardController(IWin32Window mainForm)
        {
            MainFormHandle = mainForm;
            Reset();
        }

        public event EventHandler Changed;

        public IWin32Window MainFormHandle { get; private set; }
        public bool NextButtonEnabled { get; private set; }
        public NextButtonMode NextButtonMode { get; private set; }
        public bool NextButtonIsInstall { get; private set; }
        public bool ProceedToInstall { get; set; }

        /// <summary>
        /// Back to an enabled, visible Next button, as the host does on entering a page.
        /// </summary>
        public void Reset()
        {
            NextButtonEnabled = true;
            NextButtonMode = NextButtonMode.ButtonEnabled;
            NextButtonIsInstall = false;
            ProceedToInstall = false;
            OnChanged();
        }

        public void SetNextButtonState(bool enabled)
        {
            NextButtonEnabled = enabled;
            OnChanged();
        }

        public void SetNextButtonMode(NextButtonMode mode)
        {
            NextButtonMode = mode;
            OnChanged();
        }

        public void SetNextButtonToInstall()
        {
            NextButtonIsInstall = true;
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// What the host hands to the plug-in's Initialize.
    /// </summary>
    public class VmDialogEngineParameter
    {
        public VmSettingsHandler SettingsHandler { get; set; }
        public SetupConfiguration SetupConfiguration { get; set; }
        public WizardController WizardController { get; set; }
        public CustomDialogExecutor CustomDialogExecutor { get; set; }
        public PackageHandleProvider PackageHandleProvider { get; set; }
    }
}
