// Stand-in for the setup framework's wizard controls: the page container of a dialog form, its
// pages, the summary grid and the port text box.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.Common.Controls
{
    /// <summary>
    /// Holds a dialog's wizard pages; the host takes them out and shows them in its own window.
    /// </summary>
    public class WizardControl : Control
    {
        public WizardControl()
        {
            WizardPages = new List<WizardPage>();
        }

        public List<WizardPage> WizardPages { get; private set; }
        public Size SizeWizard { get; set; }
    }

    /// <summary>
    /// A page; the host shows Title and Description in a header of the page's colours over the
    /// top of it.
    /// </summary>
    public class WizardPage : Panel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public Color HeaderColor { get; set; }
        public Color HeaderFontColor { get; set; }
        public string HelpURL { get; set; }
    }

    public class SummaryGrid : UserControl
    {
        private readonly Label m_description = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly ListView m_rows = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
        private IList<SummaryInfoItem> m_summaryData = new List<SummaryInfoItem>();

        public SummaryGrid()
        {
            m_rows.Columns.Add(string.Empty, 170);
            m_rows.Columns.Add(string.Empty, 330);
            Controls.Add(m_rows);
            Controls.Add(m_description);
        }

        public string Description
        {
            get { return m_description.Text; }
            set { m_description.Text = value; }
        }

        /// <summary>
        /// One row an item: its name, then its values.
        /// </summary>
        public IList<SummaryInfoItem> SummaryData
        {
            get { return m_summaryData; }
            set
            {
                m_summaryData = value;
                m_rows.Items.Clear();
                foreach (SummaryInfoItem item in value)
                {
                    m_rows.Items.Add(new ListViewItem(new[] { item.Name, string.Join(", ", item.Values ?? new string[0]) }));
                }
            }
        }
    }

    /// <summary>
    /// A port box; its Description names the port in messages.
    /// </summary>
    public class PortTextBox : TextBox
    {
        public string Description { get; set; }
    }
}
