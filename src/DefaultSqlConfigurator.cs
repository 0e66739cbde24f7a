/*
 * Decides whether the default SQL setup can be used and records which kind it is: reuse of an
 * existing local instance or installation of a new one. IsConfigurationAvailable probes the
 * machine and stores that choice in a field. Configure later copies the choice into settings,
 * along with the server, database and Windows-authentication properties, so the check must run
 * before Configure.
 */
using System;
using System.Linq;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.MsiLibrary;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;
using SetupSettingNames = Cyleno.Setup.BRSetup.BRSetupConstants.Settings;

namespace Cyleno.Setup.BRSetup
{
    /// <summary>
    /// Default SQL setup against the local instance named by
    /// BRSetupConstants.Defaults.SqlInstanceName, holding a database named CylenoBackup.
    /// </summary>
    internal class DefaultSqlConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        /// <summary>
        /// Set only by IsConfigurationAvailable; it stays false until that method has run.
        /// </summary>
        private bool m_isInstanceInstallationRequired;
        /// <summary>
        /// Full instance name in the form machine\instance, for example "PC1\X" when the machine is
        /// PC1 and the default instance name is X. It is used both for the lookups and as the
        /// stored server property.
        /// </summary>
        private readonly string m_instanceName = String.Concat(Environment.MachineName, @"\", BRSetupConstants.Defaults.SqlInstanceName);

        public DefaultSqlConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        /// <summary>
        /// There are three outcomes. If the instance exists and already holds the default database,
        /// the result is false. If it exists without that database, the result comes from the
        /// installer validation. If there is no such instance, one must be installed and the result
        /// is true. Any exception during these probes also gives false.
        /// </summary>
        public bool IsConfigurationAvailable()
        {
            try
            {
                if (IsDefaultSqlInstanceInstalled())
                {
                    m_isInstanceInstallationRequired = false;

                    if (IsDefaultDatabasePresent())
                    {
                        return false;
                    }

                    return IsInstalledInstanceValid();
                }

                m_isInstanceInstallationRequired = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Configure()
        {
            // Stored in the settings handler rather than in the property handler, alongside the
            // other engine settings.
            m_dialogEngineParameter.SettingsHandler.Add(SetupSettingNames.InstallNewSql, m_isInstanceInstallationRequired);
            m_propertyHandler.Add(PropertyNames.VbrSqlDB, BRSetupConstants.Defaults.DbName);
            m_propertyHandler.Add(PropertyNames.VbrSqlSrv, m_instanceName);
            m_propertyHandler.Add(PropertyNames.VbrSqlAuth, BRSetupConstants.SqlAuthDisabled);
            m_propertyHandler.Add(PropertyNames.VbrSqlUser, string.Empty);
            m_propertyHandler.Add(PropertyNames.VbrSqlPwd, string.Empty);
        }

        private bool IsDefaultSqlInstanceInstalled()
        {
            // Compares against the local instance list ignoring case, so "pc1\x" matches "PC1\X".
            return VmSQLUtilProvider.GetLocalSQLInstances().Contains(m_instanceName, StringComparer.OrdinalIgnoreCase);
        }

        private bool IsDefaultDatabasePresent()
        {
            // Lists the instance's databases and looks for the default name, also ignoring case.
            var databaseEnumerator = new DatabaseEnumerator(m_instanceName, null, null, false, true);
            return databaseEnumerator.Enumerate().Contains(BRSetupConstants.Defaults.DbName,
                StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs the package's own SQL settings check against the default values. The properties
        /// Configure would write are set on a VBR install handle, and the standard Windows
        /// Installer costing actions run first. A return of 0 from the check action counts as
        /// valid, and the handle is disposed on exit.
        /// </summary>
        private bool IsInstalledInstanceValid()
        {
            using (VmMsiInstall installHandle = m_dialogEngineParameter.PackageHandleProvider.GetInstallHandle(Component.VBR))
            {
                installHandle.SetProperty(PropertyNames.VbrSrvAccountType, BRSetupConstants.AccountTypeLocalSystem);
                installHandle.SetProperty(PropertyNames.VbrSqlSrv, m_instanceName);
                installHandle.SetProperty(PropertyNames.VbrSqlDB, BRSetupConstants.Defaults.DbName);
                installHandle.SetProperty(PropertyNames.VbrSqlAuth, BRSetupConstants.SqlAuthDisabled);
                installHandle.SetProperty(PropertyNames.VbrSqlUser, string.Empty);
                installHandle.SetProperty(PropertyNames.VbrSqlPwd, string.Empty);

                installHandle.DoActionCheckError("CostInitialize");
                installHandle.DoActionCheckError("FileCost");
                installHandle.DoActionCheckError("CostFinalize");

                return installHandle.DoAction("VmaSQLSettings_Check") == 0u;
            }
        }
    }
}
