using System.Text.RegularExpressions;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.BRSetup
{
    /// <summary>
    /// Checks the SQL page's settings before any property is written.
    /// </summary>
    internal static class SQLValidator
    {
        /// <summary>
        /// A regular identifier as SQL Server takes it for a database: a letter, _, @ or # first,
        /// then letters, digits, _, @, # or $, at most 128 characters.
        /// </summary>
        private static readonly Regex s_databaseName = new Regex(@"^[\p{L}_@#][\p{L}\p{Nd}_@#$]{0,127}$");

        public static void ValidateSqlSettings(SqlSettings sqlSettings)
        {
            if (string.IsNullOrEmpty(sqlSettings.Instance))
            {
                throw new SQLValidationException(Resources.IDS_EMPTY_SQL_NAME);
            }

            if (string.IsNullOrEmpty(sqlSettings.Database))
            {
                throw new SQLValidationException(Resources.IDS_EMPTY_DB_NAME);
            }

            if (!s_databaseName.IsMatch(sqlSettings.Database))
            {
                throw new SQLValidationException(Resources.IDS_INVALID_DB_NAME);
            }
        }
    }
}
