/*
 * Writes the default service account choice into the shared property handler: both the main
 * service and the catalog service run under the local system account, with their user names and
 * passwords set to empty strings. It has no precondition, so its availability check always returns
 * true.
 */
using Cyleno.Setup.Common.Foundation;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup
{
    internal class DefaultAccountConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultAccountConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        public bool IsConfigurationAvailable()
        {
            return true;
        }

        public void Configure()
        {
            m_propertyHandler.Add(PropertyNames.VbrSrvAccountType, BRSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add(PropertyNames.CatalogSrvAccountType, BRSetupConstants.AccountTypeLocalSystem);
            // Empty credentials go with the local-system type; CurrentSummaryProvider reads the
            // user name only when the type is custom.
            m_propertyHandler.Add(PropertyNames.VbrServiceUser, string.Empty);
            m_propertyHandler.Add(PropertyNames.VbrServicePwd, string.Empty);
            m_propertyHandler.Add(PropertyNames.CatalogServiceUser, string.Empty);
            m_propertyHandler.Add(PropertyNames.CatalogServicePwd, string.Empty);
        }
    }
}
