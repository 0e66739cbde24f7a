// Stand-in for the setup framework's SQL Server settings control: a new or an existing
// instance, the database name, and Windows or SQL Server authentication.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.Common.Controls
{
    public class SqlSettingsPage : UserControl
    {
        private readonly RadioButton m_rbNewInstance = new RadioButton { Left = 0, Top = 0, Width = 480 };
        private readonly RadioButton m_rbExistingInstance = new RadioButton { Left = 0, Top = 24, Width = 480 };
        private readonly TextBox m_tbInstance = new TextBox { Left = 18, Top = 48, Width = 300 };
        private readonly Label m_lblDatabase = new Label { Left = 0, Top = 80, Width = 480, Height = 16 };
        private readonly TextBox m_tbDatabase = new TextBox { Left = 18, Top = 98, Width = 300 };
        private readonly RadioButton m_rbWindowsAuth = new RadioButton { Left = 0, Top = 6, Width = 480, Text = "&Windows authentication credentials of service account" };
        private readonly RadioButton m_rbSqlAuth = new RadioButton { Left = 0, Top = 28, Width = 480, Text = "&SQL Server authentication using the login ID and password below:" };
        private readonly TextBox m_tbLogin = new TextBox { Left = 80, Top = 54, Width = 150 };
        private readonly TextBox m_tbPassword = new TextBox { Left = 320, Top = 54, Width = 150, UseSystemPasswordChar = true };
        private bool m_isNewSqlInstallEnabled = true;
        private bool m_isNewSqlInstallSupported = true;
        private string m_defaultInstanceName = string.Empty;
        private string m_existingInstanceCaption = string.Empty;

        public SqlSettingsPage()
        {
            var instanceGroup = new Panel { Left = 0, Top = 0, Width = 500, Height = 72 };
            instanceGroup.Controls.AddRange(new Control[] { m_rbNewInstance, m_rbExistingInstance, m_tbInstance });
            var authGroup = new Panel { Left = 0, Top = 124, Width = 500, Height = 80 };
            authGroup.Controls.AddRange(new Control[]
            {
                m_rbWindowsAuth, m_rbSqlAuth,
                new Label { Text = "&Login ID:", Left = 18, Top = 57, Width = 60 }, m_tbLogin,
                new Label { Text = "&Password:", Left = 250, Top = 57, Width = 68 }, m_tbPassword
            });
            Controls.AddRange(new Control[] { instanceGroup, m_lblDatabase, m_tbDatabase, authGroup });
            m_rbNewInstance.CheckedChanged += (sender, e) => UpdateState();
            m_rbSqlAuth.CheckedChanged += (sender, e) => UpdateState();
            m_rbExistingInstance.Checked = true;
            m_rbWindowsAuth.Checked = true;
            UpdateState();
        }

        public string DefaultDatabaseName { get; set; }
        public IWin32Window ModalDialogParent { get; set; }
        public string ModalDialogsCaption { get; set; }
        public Icon SuiteIcon { get; set; }
        public bool IsDatabaseBrowseAllowed { get; set; }
        public bool IsMixedAuthInstallAllowed { get; set; }

        public string DefaultInstanceName
        {
            get { return m_defaultInstanceName; }
            set { m_defaultInstanceName = value; UpdateState(); }
        }

        public string DatabaseLabelText
        {
            get { return m_lblDatabase.Text; }
            set { m_lblDatabase.Text = value; }
        }

        public string ExistingInstanceCaption
        {
            get { return m_existingInstanceCaption; }
            set { m_existingInstanceCaption = value; UpdateState(); }
        }

        public bool IsNewSqlInstallSupported
        {
            get { return m_isNewSqlInstallSupported; }
            set { m_isNewSqlInstallSupported = value; UpdateState(); }
        }

        public bool IsNewSqlInstallEnabled
        {
            get { return m_isNewSqlInstallEnabled; }
            set { m_isNewSqlInstallEnabled = value; UpdateState(); }
        }

        private bool IsNewSqlInstallOffered
        {
            get { return m_isNewSqlInstallSupported && m_isNewSqlInstallEnabled; }
        }

        /// <summary>
        /// Puts in the defaults: a new instance where one is offered, the default database and
        /// Windows authentication.
        /// </summary>
        public void Initialize()
        {
            m_rbNewInstance.Checked = IsNewSqlInstallOffered;
            m_rbExistingInstance.Checked = !IsNewSqlInstallOffered;
            m_tbInstance.Text = string.Empty;
            m_tbDatabase.Text = DefaultDatabaseName;
            m_rbWindowsAuth.Checked = true;
            m_tbLogin.Text = string.Empty;
            m_tbPassword.Text = string.Empty;
        }

        /// <summary>
        /// Fills the page from saved settings of an existing instance; null leaves it as it is.
        /// </summary>
        public void SetLoadedSettings(SqlSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            m_rbExistingInstance.Checked = true;
            m_tbInstance.Text = settings.Instance;
            m_tbDatabase.Text = settings.Database;
            m_rbSqlAuth.Checked = settings.IsSqlAuth;
            m_rbWindowsAuth.Checked = !settings.IsSqlAuth;
            m_tbLogin.Text = settings.SqlUser;
            m_tbPassword.Text = settings.SqlPassword;
        }

        public SqlSettings GetCurrentSettings()
        {
            string server = Environment.MachineName;
            string instance = DefaultInstanceName;
            if (!m_rbNewInstance.Checked)
            {
                string[] parts = m_tbInstance.Text.Trim().Split(new[] { '\\' }, 2);
                server = parts[0];
                instance = parts.Length > 1 ? parts[1] : string.Empty;
            }

            SqlSettings settings = m_rbSqlAuth.Checked
                ? SqlSettings.CreateSqlAuth(server, instance, m_tbDatabase.Text, m_tbLogin.Text)
                : SqlSettings.CreateWinAuth(server, instance, m_tbDatabase.Text);
            settings.SqlPassword = m_rbSqlAuth.Checked ? m_tbPassword.Text : string.Empty;
            settings.IsNewSqlInstallation = m_rbNewInstance.Checked;
            return settings;
        }

        private void UpdateState()
        {
            m_rbNewInstance.Text = string.Format("Install &new instance of SQL Server ({0}\\{1})", Environment.MachineName, m_defaultInstanceName);
            m_rbNewInstance.Visible = m_isNewSqlInstallSupported;
            m_rbNewInstance.Enabled = IsNewSqlInstallOffered;
            if (!IsNewSqlInstallOffered && m_rbNewInstance.Checked)
            {
                m_rbExistingInstance.Checked = true;
            }
            m_rbExistingInstance.Text = string.IsNullOrEmpty(m_existingInstanceCaption)
                ? "Use &existing instance of SQL Server (HOSTNAME\\INSTANCE):"
                : m_existingInstanceCaption;
            m_tbInstance.Enabled = !m_rbNewInstance.Checked;
            m_tbLogin.Enabled = m_rbSqlAuth.Checked;
            m_tbPassword.Enabled = m_rbSqlAuth.Checked;
        }
    }
}
