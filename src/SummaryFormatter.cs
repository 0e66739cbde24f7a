/*
 * Turns an ISummaryInfoProvider into the ordered list of labelled rows shown on the summary, with
 * labels taken from the resource strings. The provider decides where the values come from, for
 * example CurrentSummaryProvider for entered values or DefaultSummaryProvider for the default
 * path. This class fixes the order of the rows and which ones appear.
 */
using System.Collections.Generic;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Foundation;
using SummaryInfoItem = Cyleno.Setup.Common.Foundation.SummaryInfoItem;

namespace Cyleno.Setup.BRSetup
{
    internal class SummaryFormatter
    {
        private readonly ISummaryInfoProvider m_summaryInfoProvider;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public SummaryFormatter(ISummaryInfoProvider summaryInfoProvider, VmDialogEngineParameter dialogEngineParameter)
        {
            m_summaryInfoProvider = summaryInfoProvider;
            m_dialogEngineParameter = dialogEngineParameter;
        }

        /// <summary>
        /// Rows appear in a fixed order: install directory, NFS root, the optional catalog rows,
        /// service account, service port, SSL port, SQL server and database. With either provider
        /// shown here, the list has seven or nine rows.
        /// </summary>
        public IList<SummaryInfoItem> GetSummary()
        {
            var items = new List<SummaryInfoItem>();

            items.Add(new SummaryInfoItem(Resources.SummaryInstalldir,
                m_summaryInfoProvider.GetItemValue(SummaryItem.Installdir)));

            items.Add(new SummaryInfoItem(Resources.SummaryNFSRoot,
                m_summaryInfoProvider.GetItemValue(SummaryItem.NFSRoot)));

            // The catalog share and port rows depend on the first SetupConfiguration flag, the
            // same flag that makes DefaultPortsConfigurator check the catalog port.
            if (m_dialogEngineParameter.SetupConfiguration[0])
            {
                items.Add(new SummaryInfoItem(Resources.SummaryCatalog,
                    m_summaryInfoProvider.GetItemValue(SummaryItem.Catalog)));

                items.Add(new SummaryInfoItem(Resources.SummaryCatalogPort,
                    m_summaryInfoProvider.GetItemValue(SummaryItem.CatalogPort)));
            }

            items.Add(new SummaryInfoItem(Resources.SummaryServiceAccount,
                m_summaryInfoProvider.GetItemValue(SummaryItem.ServiceAccount)));

            items.Add(new SummaryInfoItem(Resources.SummaryServicePort,
                m_summaryInfoProvider.GetItemValue(SummaryItem.ServicePort)));

            items.Add(new SummaryInfoItem(Resources.SummarySSLPort,
                m_summaryInfoProvider.GetItemValue(SummaryItem.VbrSslPort)));

            items.Add(new SummaryInfoItem(Resources.SummarySQLServer,
                m_summaryInfoProvider.GetItemValue(SummaryItem.SQLServer)));

            items.Add(new SummaryInfoItem(Resources.SummaryDBName,
                m_summaryInfoProvider.GetItemValue(SummaryItem.DBName)));

            return items;
        }
    }
}
