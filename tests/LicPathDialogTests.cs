/*
 * Tests of the licence page. With no licence found in the registry, the page shows the free mode
 * text and accepts an empty path. A licence file picked through the page's button fills the path.
 * Validation then refuses that file, clears the path and keeps the wizard on the page.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class LicPathDialogTests
    {
        [Fact]
        public void WithNoLicenceFoundTheFreeModeTextShowsAndAnEmptyPathPasses()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<LicPathDialog>(engine);

            using (TestSetup.Show(page))
            {
                // "0" records that no licence was found in the registry.
                Assert.Equal("0", parameter.SettingsHandler.GetString("LicenseIsFoundInRegistry"));
                Assert.True(TestSetup.Find<Label>(page).Single(label => label.Text.StartsWith("If you don")).Visible);
                Assert.True(page.IsDialogPropertiesValid());
            }
            Assert.Equal("", engine.GetPropertyValue("VbrLicFile"));
            // REGISTRYLICENSEEXTRACTED is written as "1" even though no licence was found.
            Assert.Equal("1", engine.GetPropertyValue("REGISTRYLICENSEEXTRACTED"));
        }

        [Fact]
        public void ABrowsedLicenceFileIsRefusedAndTheSetupStaysOnThePage()
        {
            // The file is written to the temp folder so the file dialog can pick a file that
            // exists.
            string licence = Path.Combine(Path.GetTempPath(), "brsetup-test.lic");
            File.WriteAllText(licence, "licence");
            var page = TestSetup.Page<LicPathDialog>(TestSetup.StartEngine(TestSetup.CreateParameter()));

            using (TestSetup.Show(page))
            {
                // The page's only button opens the file dialog, which Answering fills with the
                // licence path and confirms.
                TestSetup.Answering(() => TestSetup.Find<Button>(page).Single().PerformClick(), licence);
                Assert.Equal(licence, page.GetDialogData()[0]);

                // Validation refuses this file and clears the path, so the second read gives an
                // empty string.
                Assert.False(page.IsDialogPropertiesValid());
                Assert.Equal("", page.GetDialogData()[0]);
            }
            // The temporary licence file is removed at the end.
            File.Delete(licence);
        }
    }
}
