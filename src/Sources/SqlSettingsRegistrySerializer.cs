/*
 * Reads SQL connection settings stored under a local machine registry key and builds SqlSettings
 * from them, choosing Windows or SQL authentication by whether a login is stored. It only reads,
 * and Deserialize returns null when the key or the required values are missing.
 */
using Microsoft.Win32;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.BRSetup.Sources
{
    internal class SqlSettingsRegistrySerializer : ISqlSettingsSerializer
    {
        public SqlSettings Deserialize()
        {
            // The if sits inside the using, so the key is disposed on every path; a missing key
            // leaves regkey null and falls through to the null return.
            using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(Constants.BackupRegistryPath))
            if (regkey != null)
            {
                string instanceName = regkey.GetValue(Constants.SqlInstanceValueName).ToStringSafe();
                string serverName = regkey.GetValue(Constants.SqlServerValueName).ToStringSafe();
                string dbName = regkey.GetValue(Constants.SqlDatabaseValueName).ToStringSafe();

                // Server and database names are required; the instance name may be empty and is
                // passed on as read.
                if (!string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(dbName))
                {
                    string login = regkey.GetValue(Constants.SqlLoginValueName).ToStringSafe();

                    // An empty login means Windows authentication; otherwise the login is kept for
                    // SQL authentication, and no password is read here.
                    if (string.IsNullOrEmpty(login))
                    {
                        return SqlSettings.CreateWinAuth(serverName, instanceName, dbName);
                    }

                    return SqlSettings.CreateSqlAuth(serverName, instanceName, dbName, login);
                }
            }

            return null;
        }


        private static class Constants
        {
            internal const string BackupRegistryPath = @"SOFTWARE\Cyleno\Cyleno Backup and Replication\";
            internal const string SqlInstanceValueName = "SqlInstanceName";
            internal const string SqlServerValueName = "SqlServerName";
            internal const string SqlDatabaseValueName = "SqlDatabaseName";
            internal const string SqlLoginValueName = "SqlLogin";
        }
    }
}
