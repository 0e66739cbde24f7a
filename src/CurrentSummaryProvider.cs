/*
 * Supplies the values shown in the install summary from what is currently recorded: the install
 * directory comes from the settings handler's "rootdir" entry and every other item from the shared
 * property handler. It therefore reflects whatever the dialogs or the default configurators last
 * wrote. Each answer is a one-element string array, which SummaryFormatter pairs with a label to
 * build a summary row.
 */
using System;
using Cyleno.Setup.Common.Foundation;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup
{
    internal class CurrentSummaryProvider : ISummaryInfoProvider
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public CurrentSummaryProvider(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_propertyHandler = propertyHandler;
            m_dialogEngineParameter = dialogEngineParameter;
        }

        /// <summary>
        /// Matches the requested item against nine cases in turn and returns the single stored
        /// value. Any other SummaryItem value throws, so an item added to SummaryFormatter needs a
        /// matching case here and in DefaultSummaryProvider.
        /// </summary>
        public string[] GetItemValue(SummaryItem summaryItem)
        {
            if (summaryItem == SummaryItem.Installdir)
            {
                return new string[1] { m_dialogEngineParameter.SettingsHandler.GetString("rootdir") };
            }

            if (summaryItem == SummaryItem.NFSRoot)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.VbrNfsDatastore) };
            }

            if (summaryItem == SummaryItem.Catalog)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.CatalogPath) };
            }

            if (summaryItem == SummaryItem.CatalogPort)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.CatalogServicePort) };
            }

            if (summaryItem == SummaryItem.VbrSslPort)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.VbrSslPort) };
            }

            if (summaryItem == SummaryItem.ServiceAccount)
            {
                return new string[1] { GetServiceAccount() };
            }

            if (summaryItem == SummaryItem.ServicePort)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.VbrServicePort) };
            }

            if (summaryItem == SummaryItem.SQLServer)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.VbrSqlSrv) };
            }

            if (summaryItem == SummaryItem.DBName)
            {
                return new string[1] { m_propertyHandler.Get(PropertyNames.VbrSqlDB) };
            }

            throw new Exception("Unknown summary item");
        }

        /// <summary>
        /// Shows the user name only when the account type property equals the custom type. Any
        /// other value, including local system or an unset type, yields the local system account
        /// label.
        /// </summary>
        private string GetServiceAccount()
        {
            if (m_propertyHandler.CheckValue(PropertyNames.VbrSrvAccountType, BRSetupConstants.AccountTypeCustom))
            {
                return m_propertyHandler.Get(PropertyNames.VbrServiceUser);
            }

            return BRSetupConstants.LocalSystemAccount;
        }
    }
}
