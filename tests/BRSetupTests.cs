/*
 * Tests of the BRSetup engine as a whole. Each test builds a fresh parameter through TestSetup and
 * starts an engine. It then reads one of four results: the wizard page list, the SQL prerequisite
 * parameters, the uninstall output or the data the custom dialogs hand back. Pages are fetched
 * with TestSetup.Page and their controls with TestSetup.Find. A page whose controls are driven is
 * shown first with TestSetup.Show, so DialogAction has run. The uninstall test swaps Console.Out
 * and writes an HKLM key, state that other tests could see if they ran at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Util;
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

            // The wizard holds fourteen pages numbered 0 to 13 with no gap, so the predefined and
            // custom pages together fill every index.
            Assert.Equal(Enumerable.Range(0, 14), pages.Select(page => page.PageIndex));
            Assert.Equal(new[] { 0, 1, 2, 4, 5, 12, 13 }, pages.Where(page => page.PredefinedDialog != null).Select(page => page.PageIndex));
            var custom = pages.Where(page => page.CustomDialog != null).ToList();
            // The custom pages take the indices the predefined ones leave free: 3 and the run from
            // 6 to 11.
            Assert.Equal(new[] { 3, 6, 7, 8, 9, 10, 11 }, custom.Select(page => page.PageIndex));
            // The dialog types are compared in page order, so LicPathDialog is page 3 and
            // ReadyToInstallDialog is page 11.
            Assert.Equal(new[] { typeof(LicPathDialog), typeof(DefaultConfigDialog), typeof(CredentialDialog), typeof(SqlDialog),
                typeof(PortConfigDialog), typeof(DirInfoDialog), typeof(ReadyToInstallDialog) }, custom.Select(page => page.CustomDialog.GetType()));
            // Initialize records custom setup as enabled; the setting is read back as the string
            // "True".
            Assert.Equal("True", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.CustomSetupEnabled));
        }

        [Fact]
        public void TheSqlPrerequisiteTakesTheSqlLoginOnlyWithSqlAuthentication()
        {
            var engine = TestSetup.StartEngine(TestSetup.CreateParameter());
            var credentials = TestSetup.Page<CredentialDialog>(engine);
            using (TestSetup.Show(credentials))
            {
                // The page is shown inside the using block so its controls exist before the named
                // account option is picked.
                TestSetup.Find<RadioButton>(credentials).Single(button => button.Text.Contains("following user")).Checked = true;
                TestSetup.Find<CredentialsInput>(credentials).Single().Username = "daemon";
                TestSetup.Find<CredentialsInput>(credentials).Single().Password = "secret";
                Assert.True(credentials.IsDialogPropertiesValid());
            }
            var sql = TestSetup.Page<SqlDialog>(engine);
            string instance = BRSetupConstants.Defaults.SqlInstanceName;

            Assert.True(sql.IsDialogPropertiesValid());
            // With Windows authentication the third element is false, and the service account
            // stands as the login. The ".\"-less name "daemon" is resolved to MACHINE\daemon.
            Assert.Equal(new object[] { instance, false, false, Environment.MachineName + @"\daemon", "secret" }, engine.GetInstallStagePrereqParameter("sqi7066sv1az3205wl2"));

            SqlSettings sqlLogin = SqlSettings.CreateSqlAuth("srv", "", "Backups", "sa");
            sqlLogin.SqlPassword = "pw";
            TestSetup.Find<SqlSettingsPage>(sql).Single().SetLoadedSettings(sqlLogin);
            Assert.True(sql.IsDialogPropertiesValid());
            // After SQL authentication settings are loaded, the third element turns true and the
            // SQL login and password are passed instead. The lookup name is given here in upper
            // case and still matches.
            Assert.Equal(new object[] { instance, false, true, "sa", "pw" }, engine.GetInstallStagePrereqParameter("SQL2012SP4OR2016SP2"));
            // A prerequisite the engine supplies no parameters for yields null.
            Assert.Null(engine.GetInstallStagePrereqParameter("DotNetFramework"));
        }

        [Theory]
        [InlineData(true, "Uninstall: MsiExec.exe /X{C0FFEE00-0000-0000-0000-000000000001}")]
        [InlineData(false, "Uninstall: Cyleno Backup & Replication is not installed.")]
        public void UninstallRunsTheInstalledProductsUninstaller(bool installed, string printed)
        {
            // The uninstall entry keyed by the product code, from which ExecuteUninstall reads the
            // uninstall command.
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{C0FFEE00-0000-0000-0000-000000000001}";
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // When installed is false the using statement receives null, which C# allows, so no
            // key is written and nothing is disposed.
            using (installed ? TestSetup.MachineKey(key, "DisplayName", "Cyleno Backup & Replication", "UninstallString", "MsiExec.exe /X{C0FFEE00-0000-0000-0000-000000000001}") : null)
            {
                // Console output is captured only around the uninstall call and restored before
                // the key is removed.
                Console.SetOut(output);
                new BRSetup().ExecuteUninstall();
                Console.SetOut(console);
            }
            // Trim drops surrounding whitespace such as a trailing line break before the
            // comparison.
            Assert.Equal(printed, output.ToString().Trim());
        }

        [Fact]
        public void EachPagesDataShowsTheSameOnANewPageAndAnEmptyListChangesNothing()
        {
            var given = TestSetup.StartEngine(TestSetup.CreateParameter());
            // A second engine supplies pages still holding their defaults, so data taken from one
            // engine can be replayed on another.
            var fresh = TestSetup.StartEngine(TestSetup.CreateParameter()).GetDialogList();
            TestSetup.Find<TextBox>(TestSetup.Page<LicPathDialog>(given)).Single().Text = "/a.lic";
            var credentials = TestSetup.Find<CredentialsInput>(TestSetup.Page<CredentialDialog>(given)).Single();
            credentials.Username = "user";
            credentials.Password = "pw";
            var ports = TestSetup.Find<PortTextBox>(TestSetup.Page<PortConfigDialog>(given));
            ports[0].Text = "1111";
            ports[1].Text = "2222";
            ports[2].Text = "3333";
            // Only the labels whose text starts with "/" hold folder paths; the first is the
            // catalog folder and the second the write cache.
            var folders = TestSetup.Find<Label>(TestSetup.Page<DirInfoDialog>(given)).Where(label => label.Text.StartsWith("/")).ToList();
            folders[0].Text = "/catalog";
            folders[1].Text = "/cache";
            // One entry per custom dialog in GetDialogList order. The null is DefaultConfigDialog,
            // whose data is null. The empty lists are SqlDialog and ReadyToInstallDialog, which
            // hand back no items.
            var expected = new[]
            {
                new List<object> { "/a.lic" }, null, new List<object> { "user", "pw" }, new List<object>(),
                new List<object> { "1111", "2222", "3333" }, new List<object> { "/catalog", "/cache" }, new List<object>()
            };

            for (int i = 0; i < fresh.Count; i++)
            {
                List<object> data = given.GetDialogList()[i].Dialog.GetDialogData();
                Assert.Equal(expected[i], data);
                List<object> before = fresh[i].Dialog.GetDialogData();
                // An empty list must change nothing: the page reads back what it held before, null
                // included.
                fresh[i].Dialog.SetDialogData(new List<object>());
                Assert.Equal(before, fresh[i].Dialog.GetDialogData());

                // Replaying the given page's data on the fresh page must read back exactly the
                // same items.
                fresh[i].Dialog.SetDialogData(data);
                Assert.Equal(expected[i], fresh[i].Dialog.GetDialogData());
            }
        }
    }
}
