/*
 * Copies the default catalog share and NFS datastore locations from setup settings into the
 * property handler, so the applied values match what DefaultSummaryProvider displays for the
 * default path. Its availability check always returns true.
 */
using Cyleno.Setup.Common.Foundation;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;
using SetupSettingNames = Cyleno.Setup.BRSetup.BRSetupConstants.Settings;

namespace Cyleno.Setup.BRSetup
{
    internal class DefaultDataLocationsConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultDataLocationsConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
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
            // Whatever GetString returns is stored unchanged; nothing here validates either path.
            m_propertyHandler.Add(PropertyNames.CatalogPath, m_dialogEngineParameter.SettingsHandler.GetString(SetupSettingNames.DefaultCatalogShare));
            m_propertyHandler.Add(PropertyNames.VbrNfsDatastore, m_dialogEngineParameter.SettingsHandler.GetString(SetupSettingNames.DefaultVbrNfsDatastore));
        }
    }
}
