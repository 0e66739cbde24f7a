/*
 * Declares the summary item keys and two contracts: one checks for and applies a default
 * configuration, and the other returns string values for a summary item.
 */
namespace Cyleno.Setup.BRSetup
{
   internal enum SummaryItem
   {
      Installdir,
      NFSRoot,
      Catalog,
      CatalogPort,
      ServiceAccount,
      ServicePort,
      SQLServer,
      DBName,
      VbrSslPort
   }

   interface IDefaultConfigurator
   {
       bool IsConfigurationAvailable();
       void Configure();
   }

   interface ISummaryInfoProvider
   {
      string[] GetItemValue(SummaryItem summaryItem);
   }
}
