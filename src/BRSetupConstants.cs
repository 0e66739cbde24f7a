/*
 * Holds the constants that the backup-server setup shares: default ports, paths and names, the
 * property and settings keys the dialogs write, and fixed values such as account types and auth
 * flags. All but one are compile-time constants. The SQL instance name is computed at run time
 * from the OS version. SqlDialog writes its database, server and auth values under the Properties
 * keys and its new-SQL choice under Settings.InstallNewSql.
 */
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.BRSetup
{
   internal static class BRSetupConstants
   {
      internal static class Defaults
      {
         /// <summary>
         /// Ports are held as strings, not numbers, so any code that needs a number must parse
         /// them.
         /// </summary>
         public const string CatalogPort       = "9393";
         public const string ServicePort       = "9392";
         public const string CloudPort         = "10003";
         public const string ListenerPort      = "6169";
         public const string VbrSslPort        = "9401";
         /// <summary>
         /// This is a relative path with no drive letter, so a caller must supply the root.
         /// </summary>
         public const string NfsDirectory      = @"ProgramData\Cyleno\Backup\IRCache";
         public const string DbName            = "CylenoBackup";
         public const string CatalogDir        = "VBRCatalog";
         /// <summary>
         /// It is static readonly rather than const because it depends on the OS version, which is
         /// read once when Defaults is first used. Versions up to and including Windows2008R2 get
         /// the first name, and later ones get the second.
         /// </summary>
         public static readonly string SqlInstanceName = Common.Util.GeneralUtilProvider.GetOSVersion() <= WindowsVersion.Windows2008R2
            ? "VEEAMSQL2012"
            : "VEEAMSQL2016";
      }

      /// <summary>
      /// These are keys for values stored through the property handler; SqlDialog writes VbrSqlDB,
      /// VbrSqlSrv, VbrSqlAuth, VbrSqlUser and VbrSqlPwd.
      /// </summary>
      internal static class Properties
      {
         public const string CatalogPath                   = "CatalogPath";
         public const string CatalogSrvAccountType         = "CatalogSrvAccountType";
         public const string CatalogServiceUser            = "CatalogServiceUser";
         public const string CatalogServicePwd             = "CatalogServicePwd";
         public const string CatalogServicePort            = "CatalogServicePort";
         public const string VbrLicFile                    = "VbrLicFile";
         public const string REGISTRYLICENSEEXTRACTED      = "REGISTRYLICENSEEXTRACTED";
         public const string VbrSrvAccountType             = "VbrSrvAccountType";
         public const string VbrServiceUser                = "VbrServiceUser";
         public const string VbrServicePwd                 = "VbrServicePwd";
         public const string VbrServicePort                = "VbrServicePort";
         public const string VbrCloudServerPort            = "VbrCloudServerPort";
         public const string VbrCloudListenerPort          = "VbrCloudListenerPort";
         public const string VbrSslPort                    = "VbrSslPort";
         public const string VbrSqlSrv                     = "VbrSqlSrv";
         public const string VbrSqlDB                      = "VbrSqlDB";
         public const string VbrSqlAuth                    = "VbrSqlAuth";
         public const string VbrSqlUser                    = "VbrSqlUser";
         public const string VbrSqlPwd                     = "VbrSqlPwd";
         public const string VbrNfsDatastore               = "VbrNfsDatastore";
         public const string VbrCheckUpdates               = "VbrCheckUpdates";
         public const string VbrComponentsAutoUpgrade      = "VbrComponentsAutoUpgrade";
      }

      internal static class Settings
      {
         /// <summary>
         /// The key's string differs from the member name; SqlDialog stores the
         /// new-SQL-installation flag under it.
         /// </summary>
         public const string InstallNewSql            = "Sql2012Sp4Or2016Sp2";
         public const string DefaultCatalogShare      = "DefaultCatalogShare";
         public const string DefaultVbrNfsDatastore   = "DefaultVbrNfsDatastore";
         public const string LicenseIsFoundInRegistry = "LicenseIsFoundInRegistry";
         /// <summary>
         /// Turned on by Initialize; the host shows the custom pages only while it is on.
         /// </summary>
         public const string CustomSetupEnabled       = "CustomSetupEnabled";
      }

      /// <summary>
      /// Prerequisite names that the host asks GetInstallStagePrereqParameter for.
      /// </summary>
      internal static class InstallStagePrereqParam
      {
         /// <summary>
         /// This aliases Settings.InstallNewSql, so the prerequisite name and the settings key are
         /// the same string and cannot drift apart.
         /// </summary>
         public const string Sql2012Sp4Or2016Sp2 = Settings.InstallNewSql;
      }

      /// <summary>
      /// Account-type and SQL-auth flags are strings; SqlDialog maps its SQL-auth bool to
      /// SqlAuthEnabled or SqlAuthDisabled.
      /// </summary>
      public const string AccountTypeLocalSystem = "1";
      public const string AccountTypeCustom      = "2";
      public const string SqlAuthEnabled         = "1";
      public const string SqlAuthDisabled        = "0";
      public const string Yes                    = "YES";
      public const string No                     = "NO";
      public const string LocalSystemAccount     = "LOCAL SYSTEM";
      public const string SaAccount              = "sa";
      public const string CatalogShareAction      = "VmaGetSharePath";
      public const string BackupServiceName      = "CylenoBackupSvc";
      public const string OldBackupServiceName   = "Cyleno Backup and Replication Service";
      public const string CatalogPathFieldProperty = "CATALOGPATH";
   }

   /// <summary>
   /// Product indices of the setup: 0 is the catalog, 1 the backup server.
   /// </summary>
   internal static class Component
   {
      /// <summary>
      /// SqlDialog.GetCustomDialog compares the product index against this value; the catalog index
      /// 0 has no constant here.
      /// </summary>
      public const int VBR = 1;
   }
}
