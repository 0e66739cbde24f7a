// Stand-in for the maker's setup wizard host, which can't be had. It does the host's part and no
// more: it creates the framework objects, loads the BRSetup plug-in through IDialogEngine and runs
// its pages as a wizard. The setup mode comes from the command line.
using System;
using System.Windows.Forms;
using Cyleno.Setup.Common;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.Host
{
    internal static class Program
    {
        /// <summary>
        /// Product 0 is the catalog, product 1 the backup server.
        /// </summary>
        private const int ProductCount = 2;

        [STAThread]
        private static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0].ToLowerInvariant() : "install";
            if (Array.IndexOf(new[] { "install", "upgrade", "repair", "modify" }, mode) < 0)
            {
                Console.Error.WriteLine("usage: SetupHost.exe [upgrade|repair|modify]");
                return 2;
            }

            Application.EnableVisualStyles();
            var window = new WizardWindow();

            var configuration = new SetupConfiguration(ProductCount)
            {
                Upgrade = mode == "upgrade",
                Repair = mode == "repair",
                Modify = mode == "modify"
            };
            for (int product = 0; product < ProductCount; product++)
            {
                configuration[product] = true;
            }
            var packages = new PackageHandleProvider();
            var parameter = new VmDialogEngineParameter
            {
                SettingsHandler = new VmSettingsHandler(),
                SetupConfiguration = configuration,
                WizardController = new WizardController(window),
                CustomDialogExecutor = new CustomDialogExecutor(configuration, packages),
                PackageHandleProvider = packages
            };

            IDialogEngine engine = new Cyleno.Setup.BRSetup.BRSetup();
            parameter.CustomDialogExecutor.Engine = engine;
            if (!engine.LaunchCondition())
            {
                return 1;
            }
            engine.Initialize(parameter, ProductCount);

            window.Start(engine, parameter);
            Application.Run(window);
            return 0;
        }
    }
}
