// Stand-in for the framework's Windows Installer handle. Windows Installer can't be had: the
// handle works on the product's property table, the costing actions succeed, and every custom
// action of the package fails as the package's code isn't there.
using System;
using System.Collections.Generic;

namespace Cyleno.Setup.MsiLibrary
{
    public class VmMsiInstall : IDisposable
    {
        private const uint Success = 0;
        private const uint InstallFailure = 1603;

        private static readonly string[] s_costingActions = { "CostInitialize", "FileCost", "CostFinalize" };

        private readonly Dictionary<string, string> m_properties;
        private bool m_closed;

        public VmMsiInstall(Dictionary<string, string> properties)
        {
            m_properties = properties;
        }

        public void SetProperty(string name, string value)
        {
            CheckOpen();
            m_properties[name] = value ?? string.Empty;
        }

        public void SetProperty(string name, int value)
        {
            SetProperty(name, value.ToString());
        }

        public string GetProperty(string name)
        {
            CheckOpen();
            string value;
            return m_properties.TryGetValue(name, out value) ? value : string.Empty;
        }

        public uint DoAction(string action)
        {
            CheckOpen();
            return Array.IndexOf(s_costingActions, action) >= 0 ? Success : InstallFailure;
        }

        public void DoActionCheckError(string action)
        {
            uint result = DoAction(action);
            if (result != Success)
            {
                throw new InvalidOperationException(string.Format("Action {0} failed with {1}", action, result));
            }
        }

        public void Dispose()
        {
            m_closed = true;
        }

        private void CheckOpen()
        {
            if (m_closed)
            {
                throw new ObjectDisposedException("VmMsiInstall");
            }
        }
    }
}
