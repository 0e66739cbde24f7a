/*
 * Groups the five default configurators so the one-click default can be tested and applied as a
 * whole, all sharing one property handler and engine parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.BRSetup
{
    internal class DefaultConfigurationManager
    {
        private readonly IList<IDefaultConfigurator> m_configurators;

        public DefaultConfigurationManager(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_configurators = new List<IDefaultConfigurator>
            {
                new DefaultAccountConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultDataLocationsConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultPortsConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultSqlConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultUpdateSettingsConfigurator(dialogEngineParameter, propertyHandler)
            };
        }

        public bool IsDefaultConfigurationAvailable()
        {
            // All stops at the first configurator that reports false, so later checks do not run
            // in that case, including the SQL check that records whether an instance must be
            // installed.
            return m_configurators.All(configurator => configurator.IsConfigurationAvailable());
        }

        /// <summary>
        /// Applies every configurator in list order without checking availability again;
        /// IsDefaultConfigurationAvailable must run first so the SQL configurator's flag is set.
        /// </summary>
        public void Configure()
        {
            foreach (var configurator in m_configurators)
            {
                configurator.Configure();
            }
        }
    }
}
