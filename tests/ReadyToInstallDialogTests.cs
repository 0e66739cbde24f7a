/*
 * Tests of the last page before install. On a fresh install it shows a summary of the earlier
 * pages, keeps the update check ticked and locked, and makes Next the install button. On upgrade
 * or repair the summary is hidden. Upgrade shows the remote components check box, whose choice
 * sets VbrComponentsAutoUpgrade. Repair shows only its caption.
 */
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.Common.Controls;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class ReadyToInstallDialogTests
    {
        [Fact]
        public void AFreshInstallSummarisesTheEarlierPagesAndLocksTheUpdateCheck()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);
            // The ports page is validated first so its value reaches the summary; the first port
            // box is the catalog service port, as the summary check shows.
            var ports = TestSetup.Page<PortConfigDialog>(engine);
            using (TestSetup.Show(ports))
            {
                TestSetup.Find<PortTextBox>(ports).First().Text = "9500";
                Assert.True(ports.IsDialogPropertiesValid());
            }
            var page = TestSetup.Page<ReadyToInstallDialog>(engine);

            using (TestSetup.Show(page))
            {
                Assert.Contains("Catalog service port=9500", TestSetup.Summary(page));
                CheckBox updates = TestSetup.Find<CheckBox>(page).Single(box => box.Text.Contains("updates"));
                Assert.True(updates.Checked);
                Assert.False(updates.Enabled);
                // On this page Next becomes the install button.
                Assert.True(parameter.WizardController.NextButtonIsInstall);
                Assert.True(page.IsDialogPropertiesValid());
            }
            // The locked update check still writes "1", and remote components are not
            // auto-upgraded on a fresh install.
            Assert.Equal("1", engine.GetPropertyValue("VbrCheckUpdates"));
            Assert.Equal("NO", engine.GetPropertyValue("VbrComponentsAutoUpgrade"));
        }

        [Theory]
        [InlineData(true, false, "YES")]
        [InlineData(false, true, "NO")]
        public void UpgradeOffersTheRemoteComponentsAndRepairOnlyTheCaption(bool upgrade, bool repair, string autoUpgrade)
        {
            var parameter = TestSetup.CreateParameter(upgrade, repair);
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<ReadyToInstallDialog>(engine);

            using (TestSetup.Show(page))
            {
                CheckBox remote = TestSetup.Find<CheckBox>(page).Single(box => box.Text.Contains("remote"));
                // The remote components box is shown only on upgrade; on repair the modify and
                // repair caption is shown instead.
                Assert.Equal(upgrade, remote.Visible);
                Assert.Equal(repair, TestSetup.Find<Label>(page).Single(label => label.Name == "_lblModifyRepairCaption").Visible);
                Assert.False(TestSetup.Find<SummaryGrid>(page).Single().Visible);
                Assert.True(parameter.WizardController.NextButtonIsInstall);
                // Ticking the box yields "YES" only on upgrade; on repair the hidden box leaves
                // the property at "NO".
                remote.Checked = true;
                Assert.True(page.IsDialogPropertiesValid());
            }
            Assert.Equal(autoUpgrade, engine.GetPropertyValue("VbrComponentsAutoUpgrade"));
        }
    }
}
