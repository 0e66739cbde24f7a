/*
 * Tests of the service account page, which writes three installer properties for each of two
 * services: account type, user and password. Each test reads the six properties after validation,
 * or reads the page's controls on upgrade. Type "1" is LOCAL SYSTEM with empty user and password.
 * Type "2" is a named account, given to both services alike. A failed account lookup shows a
 * message box, which TestSetup.Answering closes, and writes nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.Common.Controls;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class CredentialDialogTests
    {
        /// <summary>
        /// Listed in this order so that one array comparison covers the backup service and then the
        /// catalog service.
        /// </summary>
        private static readonly string[] Account = { "VbrSrvAccountType", "VbrServiceUser", "VbrServicePwd", "CatalogSrvAccountType", "CatalogServiceUser", "CatalogServicePwd" };

        /// <summary>
        /// Picks the radio button by part of its caption; Single fails the test unless exactly one
        /// matches.
        /// </summary>
        private static RadioButton Choice(CredentialDialog page, string text)
        {
            return TestSetup.Find<RadioButton>(page).Single(button => button.Text.Contains(text));
        }

        [Fact]
        public void LocalSystemSetsAccountTypeOneWithNoUser()
        {
            var engine = TestSetup.StartEngine(TestSetup.CreateParameter());
            var page = TestSetup.Page<CredentialDialog>(engine);

            using (TestSetup.Show(page))
            {
                // Shown and left unchanged, the page keeps LOCAL SYSTEM and validates.
                Assert.True(page.IsDialogPropertiesValid());
            }
            Assert.Equal(new[] { "1", "", "", "1", "", "" }, Account.Select(engine.GetPropertyValue));
        }

        [Fact]
        public void ALocalAccountSetsTypeTwoWithTheResolvedNameForBothServices()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<CredentialDialog>(engine);

            using (TestSetup.Show(page))
            {
                Choice(page, "following user").Checked = true;
                // Choosing a named account with the name and password still empty turns Next off.
                Assert.False(parameter.WizardController.NextButtonEnabled);

                var credentials = TestSetup.Find<CredentialsInput>(page).Single();
                // The ".\" prefix names a local account; validation resolves it to the machine
                // name, as the expected values below show.
                credentials.Username = @".\daemon";
                credentials.Password = "secret";
                Assert.True(parameter.WizardController.NextButtonEnabled);
                Assert.True(page.IsDialogPropertiesValid());
            }
            string user = Environment.MachineName + @"\daemon";
            Assert.Equal(new[] { "2", user, "secret", "2", user, "secret" }, Account.Select(engine.GetPropertyValue));
        }

        [Fact]
        public void AnUnknownAccountShowsTheLookupFailureWithItsName()
        {
            var engine = TestSetup.StartEngine(TestSetup.CreateParameter());
            var page = TestSetup.Page<CredentialDialog>(engine);

            using (TestSetup.Show(page))
            {
                Choice(page, "following user").Checked = true;
                TestSetup.Find<CredentialsInput>(page).Single().Username = "nosuchuser";
                bool valid = true;
                // Validation looks the account up. The failure opens a message box, which
                // Answering closes while keeping its text.
                var messages = TestSetup.Answering(() => valid = page.IsDialogPropertiesValid());

                Assert.False(valid);
                Assert.Contains("nosuchuser", Assert.Single(messages));
            }
            // After a failed validation no account property is written, so the type reads as
            // empty.
            Assert.Equal("", engine.GetPropertyValue("VbrSrvAccountType"));
        }

        [Fact]
        public void OnUpgradeTheInstalledServiceAccountIsSelectedAndLocalSystemIsOff()
        {
            string user = Environment.MachineName + @"\daemon";
            // The installed service's ObjectName is written before the engine starts, because the
            // page reads it on upgrade.
            using (TestSetup.MachineKey(@"SYSTEM\CurrentControlSet\Services\CylenoBackupSvc", "ObjectName", user))
            {
                var page = TestSetup.Page<CredentialDialog>(TestSetup.StartEngine(TestSetup.CreateParameter(upgrade: true)));
                using (TestSetup.Show(page))
                {
                    // With a named account installed, LOCAL SYSTEM can't be chosen, and the
                    // installed account is preselected with its name filled in.
                    Assert.False(Choice(page, "LOCAL SYSTEM").Enabled);
                    Assert.True(Choice(page, "following user").Checked);
                    Assert.Equal(user, TestSetup.Find<CredentialsInput>(page).Single().Username);
                }
            }
        }
    }
}
