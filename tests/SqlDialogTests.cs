/*
 * Tests of the SQL page. The page either installs a new instance under the default name or takes
 * existing settings loaded into its SqlSettingsPage, and writes five installer properties.
 * VbrSqlAuth is "0" for Windows authentication and "1" for a SQL login, and only the SQL login
 * fills the user and password. Invalid settings show one resource message and write nothing. On
 * upgrade the saved settings come from the registry and the new instance choice is off.
 */
using System;
using System.Linq;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Util;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class SqlDialogTests
    {
        /// <summary>
        /// Listed in this order so one array comparison covers server, database, authentication,
        /// user and password.
        /// </summary>
        private static readonly string[] Sql = { "VbrSqlSrv", "VbrSqlDB", "VbrSqlAuth", "VbrSqlUser", "VbrSqlPwd" };

        [Fact]
        public void ANewInstanceIsInstalledUnderTheDefaultName()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);

            // Validated untouched, the page keeps the new instance choice, recorded as
            // InstallNewSql "True".
            Assert.True(TestSetup.Page<SqlDialog>(engine).IsDialogPropertiesValid());
            Assert.Equal("True", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.InstallNewSql));
            Assert.Equal(new[] { Environment.MachineName + @"\" + BRSetupConstants.Defaults.SqlInstanceName, "CylenoBackup", "0", "", "" }, Sql.Select(engine.GetPropertyValue));
        }

        [Fact]
        public void AnExistingInstanceWithSqlAuthenticationPassesTheLogin()
        {
            var parameter = TestSetup.CreateParameter();
            var engine = TestSetup.StartEngine(parameter);
            var page = TestSetup.Page<SqlDialog>(engine);
            SqlSettings existing = SqlSettings.CreateSqlAuth("srv", "INST", "Backups", "backupadmin");
            existing.SqlPassword = "pw";
            // Loading an existing server's settings replaces the new instance choice; server and
            // instance are written as srv\INST.
            TestSetup.Find<SqlSettingsPage>(page).Single().SetLoadedSettings(existing);

            Assert.True(page.IsDialogPropertiesValid());
            Assert.Equal("False", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.InstallNewSql));
            Assert.Equal(new[] { @"srv\INST", "Backups", "1", "backupadmin", "pw" }, Sql.Select(engine.GetPropertyValue));
        }

        [Theory]
        [InlineData("", "Backups", "IDS_EMPTY_SQL_NAME")]
        [InlineData("srv", "", "IDS_EMPTY_DB_NAME")]
        [InlineData("srv", "1 backups", "IDS_INVALID_DB_NAME")]
        public void InvalidSettingsShowTheirMessageAndStayOnThePage(string server, string database, string message)
        {
            var engine = TestSetup.StartEngine(TestSetup.CreateParameter());
            var page = TestSetup.Page<SqlDialog>(engine);
            // Windows authentication with an empty instance; each case leaves one field empty or
            // invalid.
            TestSetup.Find<SqlSettingsPage>(page).Single().SetLoadedSettings(SqlSettings.CreateWinAuth(server, "", database));

            bool valid = true;
            var messages = TestSetup.Answering(() => valid = page.IsDialogPropertiesValid());

            Assert.False(valid);
            // Exactly one message box opens, showing the named resource string.
            Assert.Equal(Resources.ResourceManager.GetString(message), Assert.Single(messages));
            // A failed validation writes no properties.
            Assert.Equal("", engine.GetPropertyValue("VbrSqlSrv"));
        }

        [Theory]
        [InlineData("", "0")]
        [InlineData("sa", "1")]
        public void OnUpgradeTheSavedSettingsAreShownWithoutTheNewInstanceChoice(string login, string sqlAuth)
        {
            // On upgrade the page reads the saved server, instance, database and login from this
            // key; an empty SqlLogin means Windows authentication.
            using (TestSetup.MachineKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication",
                "SqlServerName", "srv", "SqlInstanceName", "INST", "SqlDatabaseName", "OldDb", "SqlLogin", login))
            {
                var parameter = TestSetup.CreateParameter(upgrade: true);
                var engine = TestSetup.StartEngine(parameter);
                var page = TestSetup.Page<SqlDialog>(engine);

                // On upgrade installing a new SQL instance is not offered.
                Assert.False(TestSetup.Find<SqlSettingsPage>(page).Single().IsNewSqlInstallEnabled);
                Assert.True(page.IsDialogPropertiesValid());
                Assert.Equal("False", parameter.SettingsHandler.GetString(BRSetupConstants.Settings.InstallNewSql));
                // Only the first four properties are compared; the key holds no password.
                Assert.Equal(new[] { @"srv\INST", "OldDb", sqlAuth, login }, Sql.Take(4).Select(engine.GetPropertyValue));
            }
        }
    }
}
