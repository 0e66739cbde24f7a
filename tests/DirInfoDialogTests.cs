/*
 * Tests of the folders page. On validation it fills the default catalog and write cache folders
 * into installer properties and passes the catalog path to package 0. It shows the catalog group
 * only with the catalog product. Its Browse button refuses a network path with a message and
 * otherwise takes the chosen local folder. The page's first data item is the catalog path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.BRSetup.Properties;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class DirInfoDialogTests
    {
        [Fact]
        public void NextSetsTheDefaultFoldersOnTheDriveWithMostSpaceAndHandsTheCatalogToTheInstaller()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);

            // Validated without being shown, the page still sets the default folders; under Mono
            // they sit on "/".
            Assert.True(TestSetup.Page<DirInfoDialog>(engine).IsDialogPropertiesValid());
            Assert.Equal("/VBRCatalog", engine.GetPropertyValue("CatalogPath"));
            Assert.Equal("/ProgramData/Cyleno/Backup/IRCache", engine.GetPropertyValue("VbrNfsDatastore"));
            // Package handle 0 receives the catalog path as CATALOGPATH; the using block disposes
            // the handle after the read.
            using (var catalogPackage = parameter.PackageHandleProvider.GetInstallHandle(0))
            {
                Assert.Equal("/VBRCatalog", catalogPackage.GetProperty("CATALOGPATH"));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheCatalogGroupNeedsTheCatalogProduct(bool catalog)
        {
            var parameter = TestSetup.CreateParameter();
            parameter.SetupConfiguration[0] = catalog;
            var page = TestSetup.Page<DirInfoDialog>(TestSetup.StartEngine(parameter));

            using (TestSetup.Show(page))
            {
                // The group is found by a caption containing "catalog" and is visible only when
                // index 0 of the configuration is set.
                Assert.Equal(catalog, TestSetup.Find<GroupBox>(page).Single(group => group.Text.Contains("catalog")).Visible);
            }
        }

        /// <summary>
        /// Under Mono the one drive is "/", so any local folder starts with its name and is taken.
        /// </summary>
        [Theory]
        [InlineData(@"\\server\share", "/VBRCatalog", "IDS_NETWORK_DRIVE")]
        [InlineData("/tmp", "/tmp", null)]
        public void BrowseRefusesANetworkPathAndTakesALocalFolder(string folder, string catalog, string message)
        {
            var page = TestSetup.Page<DirInfoDialog>(TestSetup.StartEngine(TestSetup.CreateParameter()));

            using (TestSetup.Show(page))
            {
                // Answers are taken in turn: the folder goes to the first file or folder dialog,
                // and null cancels any further one.
                var messages = TestSetup.Answering(() => TestSetup.Find<Button>(page).Single(button => button.Text == "Br&owse...").PerformClick(), folder, null);

                Assert.Equal(message == null ? new List<string>() : new List<string> { Resources.ResourceManager.GetString(message) }, messages);
                // A refused network path leaves the default catalog folder in place; a local
                // folder replaces it.
                Assert.Equal(catalog, page.GetDialogData()[0]);
            }
        }
    }
}
