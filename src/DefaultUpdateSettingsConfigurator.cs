/*
 * Turns on the update check property by setting it to "1" as part of the default configuration. It
 * has no precondition, so its availability check always returns true, and its engine parameter is
 * stored but not read.
 */
using Cyleno.Setup.Common.Foundation;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup
{
    internal class DefaultUpdateSettingsConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultUpdateSettingsConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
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
            m_propertyHandler.Add(PropertyNames.VbrCheckUpdates, "1");
        }
    }
}
