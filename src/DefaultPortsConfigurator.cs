/*
 * Decides whether the default network ports can be used and, if so, records them as properties.
 * The check and Configure use the same BRSetupConstants.Defaults values, so the summary and the
 * applied configuration agree.
 */
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;

namespace Cyleno.Setup.BRSetup
{
    internal class DefaultPortsConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultPortsConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        /// <summary>
        /// Each PortChecker.Check call signals an unusable port by throwing InvalidPortException,
        /// which turns the result into false. Checks run in sequence and the first failure skips
        /// the rest; other exception types are not caught here.
        /// </summary>
        public bool IsConfigurationAvailable()
        {
            try
            {
                // The catalog port is checked only when the first SetupConfiguration flag is set,
                // the same flag SummaryFormatter uses to show the catalog rows.
                if (m_dialogEngineParameter.SetupConfiguration[0])
                {
                    PortChecker.Check(BRSetupConstants.Defaults.CatalogPort);
                }

                PortChecker.Check(BRSetupConstants.Defaults.ServicePort);
                PortChecker.Check(BRSetupConstants.Defaults.CloudPort);
                PortChecker.Check(BRSetupConstants.Defaults.ListenerPort);
                PortChecker.Check(BRSetupConstants.Defaults.VbrSslPort);
            }
            catch (InvalidPortException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes all five ports, including the catalog port even when its check was skipped.
        /// </summary>
        public void Configure()
        {
            m_propertyHandler.Add(PropertyNames.VbrServicePort, BRSetupConstants.Defaults.ServicePort);
            m_propertyHandler.Add(PropertyNames.CatalogServicePort, BRSetupConstants.Defaults.CatalogPort);
            m_propertyHandler.Add(PropertyNames.VbrCloudServerPort, BRSetupConstants.Defaults.CloudPort);
            m_propertyHandler.Add(PropertyNames.VbrCloudListenerPort, BRSetupConstants.Defaults.ListenerPort);
            m_propertyHandler.Add(PropertyNames.VbrSslPort, BRSetupConstants.Defaults.VbrSslPort);
        }
    }
}
