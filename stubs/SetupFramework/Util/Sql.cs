// Stand-in for the setup framework's SQL Server helpers: the local instances listed in the
// registry, the databases of an instance read with System.Data.SqlClient, and the settings that
// the SQL page gives.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    public static class VmSQLUtilProvider
    {
        /// <summary>
        /// MACHINE\INSTANCE for each instance listed under Instance Names\SQL; MSSQLSERVER is
        /// MACHINE alone.
        /// </summary>
        public static List<string> GetLocalSQLInstances()
        {
            var instances = new List<string>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        instances.Add(name.Equals("MSSQLSERVER", StringComparison.OrdinalIgnoreCase)
                            ? Environment.MachineName
                            : Environment.MachineName + "\\" + name);
                    }
                }
            }
            return instances;
        }
    }

    public class DatabaseEnumerator
    {
        private readonly string m_instance;
        private readonly string m_login;
        private readonly string m_password;
        private readonly bool m_sqlAuth;
        private readonly bool m_userDatabasesOnly;

        public DatabaseEnumerator(string instance, string login, string password, bool sqlAuth, bool userDatabasesOnly)
        {
            m_instance = instance;
            m_login = login;
            m_password = password;
            m_sqlAuth = sqlAuth;
            m_userDatabasesOnly = userDatabasesOnly;
        }

        /// <summary>
        /// The database names on the instance; throws when the instance can't be reached.
        /// </summary>
        public List<string> Enumerate()
        {
            var builder = new SqlConnectionStringBuilder { DataSource = m_instance, ConnectTimeout = 5 };
            if (m_sqlAuth)
            {
                builder.UserID = m_login;
                builder.Password = m_password;
            }
            else
            {
                builder.IntegratedSecurity = true;
            }

            var names = new List<string>();
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand(m_userDatabasesOnly
                ? "SELECT name FROM sys.databases WHERE database_id > 4"
                : "SELECT name FROM sys.databases", connection))
            {
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        names.Add(reader.GetString(0));
                    }
                }
            }
            return names;
        }
    }

    public class SqlSettings
    {
        private string m_server;
        private string m_instanceName;

        public static SqlSettings CreateWinAuth(string server, string instance, string database)
        {
            return new SqlSettings { m_server = server, m_instanceName = instance, Database = database, SqlUser = string.Empty, SqlPassword = string.Empty };
        }

        public static SqlSettings CreateSqlAuth(string server, string instance, string database, string login)
        {
            SqlSettings settings = CreateWinAuth(server, instance, database);
            settings.IsSqlAuth = true;
            settings.SqlUser = login;
            return settings;
        }

        /// <summary>
        /// server\instance, or the server alone when the instance is empty.
        /// </summary>
        public string Instance
        {
            get { return string.IsNullOrEmpty(m_instanceName) ? m_server : m_server + "\\" + m_instanceName; }
        }

        public string Database { get; private set; }
        public bool IsSqlAuth { get; private set; }
        public string SqlUser { get; private set; }
        public string SqlPassword { get; set; }
        public bool IsNewSqlInstallation { get; set; }
    }

    public interface ISqlSettingsSerializer
    {
        SqlSettings Deserialize();
    }
}
