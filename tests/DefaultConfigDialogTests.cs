/*
 * Tests of the page that offers a default configuration. The page shows a summary of the defaults.
 * Left unticked, it applies them on validation and sets the wizard to go straight to install.
 * Ticking its check box chooses custom setup instead, which leaves the properties to later pages.
 * The last three tests each show a condition that disables the page: upgrade or repair, a default
 * port already in use, or a listed default SQL instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.Common.Foundation;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class DefaultConfigDialogTests
    {
        /// <summary>
        /// The server expected for a new SQL instance: the machine name and the default instance
        /// name joined by a backslash.
        /// </summary>
        private static readonly string SqlServer = Environment.MachineName + @"\" + BRSetupConstants.Defaults.SqlInstanceName;

        [Fact]
        public void InstallAppliesEveryDefaultAndGoesStraightToTheInstallStep()
        {
            var parameter = TestSetup.CreateParameter();
            // "rootdir" is set before the engine starts and appears as the installation folder in
            // the summary.
            parameter.SettingsHandler.Add("rootdir", "/opt/backup");
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<DefaultConfigDialog>(engine);

            Assert.True(page.IsDialogEnabled());
            using (TestSetup.Show(page))
            {
                // Summary joins rows as Name=Values with "; ", so this string fixes the rows,
                // their values and their order.
                Assert.Equal("Installation folder=/opt/backup; Write cache folder=/ProgramData/Cyleno/Backup/IRCache; Catalog folder=/VBRCatalog; "
                    + "Catalog service port=9393; Service account=LOCAL SYSTEM; Service port=9392; Secure connections port=9401; "
                    + "SQL Server=" + SqlServer + "; Database name=CylenoBackup", TestSetup.Summary(page));
                // While the defaults are chosen, Next is hidden.
                Assert.Equal(NextButtonMode.ButtonHidden, parameter.WizardController.NextButtonMode);
                Assert.True(page.IsDialogPropertiesValid());
            }

            // Validating the defaults sets ProceedToInstall and asks for a new SQL instance to be
            // installed.
            Assert.True(parameter.WizardController.ProceedToInstall);
            Assert.Equal("True", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.InstallNewSql));
            // The properties the defaults write, compared in the order of the names below.
            // VbrSqlAuth "0" is Windows authentication, as in the SQL page tests.
            Assert.Equal(new[] { "1", "1", "", "/VBRCatalog", "/ProgramData/Cyleno/Backup/IRCache", "9392", "9393", "10003", "6169", "9401", SqlServer, "CylenoBackup", "0", "1" },
                new[] { "VbrSrvAccountType", "CatalogSrvAccountType", "VbrServiceUser", "CatalogPath", "VbrNfsDatastore", "VbrServicePort", "CatalogServicePort",
                    "VbrCloudServerPort", "VbrCloudListenerPort", "VbrSslPort", "VbrSqlSrv", "VbrSqlDB", "VbrSqlAuth", "VbrCheckUpdates" }.Select(engine.GetPropertyValue));
        }

        [Fact]
        public void TickingTheBoxEnablesNextAndLeadsOnToTheCustomPages()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<DefaultConfigDialog>(engine);

            using (TestSetup.Show(page))
            {
                // The page's only check box chooses custom setup, which brings Next back.
                TestSetup.Find<CheckBox>(page).Single().Checked = true;
                Assert.Equal(NextButtonMode.ButtonEnabled, parameter.WizardController.NextButtonMode);
                Assert.True(page.IsDialogPropertiesValid());
            }
            Assert.False(parameter.WizardController.ProceedToInstall);
            // In custom setup this page writes no properties, so the service port stays empty.
            Assert.Equal("", engine.GetPropertyValue("VbrServicePort"));
        }

        [Fact]
        public void TheCatalogRowsNeedTheCatalogProduct()
        {
            var parameter = TestSetup.CreateParameter();
            // Index 0 of the setup configuration is the product the catalog rows depend on; the
            // folders and ports tests switch it off the same way.
            parameter.SetupConfiguration[0] = false;
            var page = TestSetup.Page<DefaultConfigDialog>(TestSetup.StartEngine(parameter));

            using (TestSetup.Show(page))
            {
                Assert.DoesNotContain("Catalog", TestSetup.Summary(page));
            }
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void ThePageIsSkippedOnUpgradeAndRepair(bool upgrade, bool repair)
        {
            // Each case passes upgrade and repair by position to CreateParameter, setting exactly
            // one of them.
            Assert.False(TestSetup.Page<DefaultConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter(upgrade, repair))).IsDialogEnabled());
        }

        [Fact]
        public void ThePageIsSkippedWhenADefaultPortIsTaken()
        {
            // Holding 9401, the default secure connections port, on loopback is enough to disable
            // the page.
            using (TestSetup.Listening(9401))
            {
                Assert.False(TestSetup.Page<DefaultConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter())).IsDialogEnabled());
            }
        }

        [Fact]
        public void ThePageIsSkippedWhenTheListedDefaultSqlInstanceCannotBeChecked()
        {
            // Listing the default instance name under the SQL instance names key is enough to
            // disable the page.
            using (TestSetup.MachineKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", BRSetupConstants.Defaults.SqlInstanceName, "MSSQL13.1"))
            {
                Assert.False(TestSetup.Page<DefaultConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter())).IsDialogEnabled());
            }
        }
    }
}
