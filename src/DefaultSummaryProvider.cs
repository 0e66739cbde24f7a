/*
 * Supplies summary values for the default path without reading the property handler. The install
 * directory, NFS datastore and catalog share come from setup settings and everything else from
 * constants, so the summary does not depend on whether the default configurators have already run.
 */
using System;
using Cyleno.Setup.Common.Foundation;
using SetupSettingNames = Cyleno.Setup.BRSetup.BRSetupConstants.Settings;

namespace Cyleno.Setup.BRSetup
{
    /// <summary>
    /// Summary values for the one-click default, read from constants and settings. These must match
    /// what the default configurators write, such as ports 9392, 9393 and 9401 and database
    /// CylenoBackup.
    /// </summary>
    internal class DefaultSummaryProvider : ISummaryInfoProvider
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultSummaryProvider(VmDialogEngineParameter dialogEngineParameter)
        {
            m_dialogEngineParameter = dialogEngineParameter;
        }

        /// <summary>
        /// Answers the same nine items as CurrentSummaryProvider, each as a one-element array, and
        /// throws for any other value. The service account is always the local system label,
        /// matching DefaultAccountConfigurator.
        /// </summary>
        public string[] GetItemValue(SummaryItem summaryItem)
        {
            if (summaryItem == SummaryItem.Installdir)
            {
                return new string[1] { m_dialogEngineParameter.SettingsHandler.GetString("rootdir") };
            }

            if (summaryItem == SummaryItem.NFSRoot)
            {
                return new string[1] { m_dialogEngineParameter.SettingsHandler.GetString(SetupSettingNames.DefaultVbrNfsDatastore) };
            }

            if (summaryItem == SummaryItem.Catalog)
            {
                return new string[1] { m_dialogEngineParameter.SettingsHandler.GetString(SetupSettingNames.DefaultCatalogShare) };
            }

            if (summaryItem == SummaryItem.CatalogPort)
            {
                return new[] { BRSetupConstants.Defaults.CatalogPort };
            }

            if (summaryItem == SummaryItem.VbrSslPort)
            {
                return new[] { BRSetupConstants.Defaults.VbrSslPort };
            }

            if (summaryItem == SummaryItem.ServiceAccount)
            {
                return new[] { BRSetupConstants.LocalSystemAccount };
            }

            if (summaryItem == SummaryItem.ServicePort)
            {
                return new[] { BRSetupConstants.Defaults.ServicePort };
            }

            if (summaryItem == SummaryItem.SQLServer)
            {
                // Builds the server name the same way as DefaultSqlConfigurator's instance name
                // (machine name, backslash, default instance name), so both show the same text.
                return new[] { Environment.MachineName + "\\" + BRSetupConstants.Defaults.SqlInstanceName };
            }

            if (summaryItem == SummaryItem.DBName)
            {
                return new[] { BRSetupConstants.Defaults.DbName };
            }

            throw new Exception("Unknown summary item");
        }
    }
}
