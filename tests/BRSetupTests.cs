using System.Linq;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.BRSetup.Dialogs;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class BRSetupTests
    {
        [Fact]
        public void InitializeLaysTheCustomPagesIntoTheFreeIndicesAndEnablesCustomSetup()
        {
            var parameter = TestSetup.CreateParameter();
            var pages = TestSetup.StartEngine(parameter).GetWizardPagesList();

            Assert.Equal(Enumerable.Range(0, 14), pages.Select(page => page.PageIndex));
            Assert.Equal(new[] { 0, 1, 2, 4, 5, 12, 13 }, pages.Where(page => page.PredefinedDialog != null).Select(page => page.PageIndex));
            var custom = pages.Where(page => page.CustomDialog != null).ToList();
            Assert.Equal(new[] { 3, 6, 7, 8, 9, 10, 11 }, custom.Select(page => page.PageIndex));
            Assert.Equal(new[] { typeof(LicPathDialog), typeof(DefaultConfigDialog), typeof(CredentialDialog), typeof(SqlDialog),
                typeof(PortConfigDialog), typeof(DirInfoDialog), typeof(ReadyToInstallDialog) }, custom.Select(page => page.CustomDialog.GetType()));
            Assert.Equal("True", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.CustomSetupEnabled));
        }
    }
}
