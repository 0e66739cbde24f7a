// Stand-in for the setup framework's link to the product packages: install handles on each
// product's package, and the installer's check of a page's installer dialog. Windows Installer
// itself can't be had; see VmMsiInstall.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// Each product keeps one property table for the whole setup; every handle on it shares it.
    /// </summary>
    public class PackageHandleProvider
    {
        private readonly Dictionary<int, Dictionary<string, string>> m_tables = new Dictionary<int, Dictionary<string, string>>();

        public VmMsiInstall GetInstallHandle(int product)
        {
            Dictionary<string, string> table;
            if (!m_tables.TryGetValue(product, out table))
            {
                table = new Dictionary<string, string>();
                m_tables.Add(product, table);
            }
            return new VmMsiInstall(table);
        }
    }

    public class CustomDialogExecutor
    {
        /// <summary>
        /// The licence dialog's check accepts no licence file here.
        /// </summary>
        private const string LicenseDialog = "VBR_License";

        private readonly SetupConfiguration m_setupConfiguration;
        private readonly PackageHandleProvider m_packageHandleProvider;

        public CustomDialogExecutor(SetupConfiguration setupConfiguration, PackageHandleProvider packageHandleProvider)
        {
            m_setupConfiguration = setupConfiguration;
            m_packageHandleProvider = packageHandleProvider;
        }

        /// <summary>
        /// The engine whose dialogs and properties are checked; the host sets it once it has
        /// loaded the engine.
        /// </summary>
        public IDialogEngine Engine { get; set; }

        public bool ExecuteCheckCustomDialog(WizardPage page)
        {
            return ExecuteCheckCustomDialog(page, new List<Tuple<string, string>>());
        }

        /// <summary>
        /// Runs the installer's check of the page's installer dialog for each selected product
        /// that the page names one for, with the extra properties put on that product's handle.
        /// The package's own checks can't be had and pass, but for the licence check, which
        /// refuses whenever a licence file is given.
        /// </summary>
        public bool ExecuteCheckCustomDialog(WizardPage page, List<Tuple<string, string>> extraProperties)
        {
            VmDialog vmDialog = Engine.GetDialogList().First(dialog => dialog.Dialog.GetWizardPage() == page);
            bool result = true;
            for (int product = 0; product < vmDialog.ProductCount; product++)
            {
                string installerDialog = vmDialog.Dialog.GetCustomDialog(product);
                if (!m_setupConfiguration[product] || string.IsNullOrEmpty(installerDialog))
                {
                    continue;
                }

                using (VmMsiInstall handle = m_packageHandleProvider.GetInstallHandle(product))
                {
                    foreach (var property in extraProperties)
                    {
                        handle.SetProperty(property.Item1, property.Item2);
                    }
                }

                if (installerDialog == LicenseDialog && Engine.GetPropertyValue("VbrLicFile").Length > 0)
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
