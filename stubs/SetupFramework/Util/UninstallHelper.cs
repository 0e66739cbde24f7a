// Stand-in for the setup framework's uninstaller launcher. Windows Installer can't be had: it
// finds the product in the registry's uninstall list and prints the command it would run.
using System;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    public static class UninstallHelper
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public static void ExecuteCylenoUninstaller(string displayName)
        {
            using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                foreach (string productKey in uninstall == null ? new string[0] : uninstall.GetSubKeyNames())
                {
                    using (RegistryKey product = uninstall.OpenSubKey(productKey))
                    {
                        if (displayName.Equals(product.GetValue("DisplayName") as string, StringComparison.OrdinalIgnoreCase))
                        {
                            string command = product.GetValue("UninstallString") as string;
                            Console.WriteLine("Uninstall: " + (string.IsNullOrEmpty(command) ? "msiexec /x " + productKey : command));
                            return;
                        }
                    }
                }
            }
            Console.WriteLine("Uninstall: " + displayName + " is not installed.");
        }
    }
}
