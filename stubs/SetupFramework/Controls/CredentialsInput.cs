// Stand-in for the setup framework's credentials control: a user name that can be typed or
// picked from the known accounts, and a password.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cyleno.Setup.Common.Controls
{
    public class CredentialsInput : UserControl
    {
        private readonly ComboBox m_username = new ComboBox { Left = 80, Top = 3, Width = 300, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly TextBox m_password = new TextBox { Left = 80, Top = 30, Width = 300, UseSystemPasswordChar = true };

        public CredentialsInput()
        {
            Controls.Add(new Label { Text = "&Username:", Left = 0, Top = 6, Width = 78 });
            Controls.Add(m_username);
            Controls.Add(new Label { Text = "&Password:", Left = 0, Top = 33, Width = 78 });
            Controls.Add(m_password);
            m_username.TextChanged += (sender, e) => UsernameChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler UsernameChanged;

        public IntPtr ParentHandle { get; set; }

        public string Username
        {
            get { return m_username.Text; }
            set { m_username.Text = value; }
        }

        public string Password
        {
            get { return m_password.Text; }
            set { m_password.Text = value; }
        }

        public void PopulateUseranmes(IEnumerable<string> usernames)
        {
            m_username.Items.Clear();
            m_username.Items.AddRange(usernames.Cast<object>().ToArray());
        }

        public void AddUsernameOrSelectExisting(string username)
        {
            object existing = m_username.Items.Cast<object>()
                .FirstOrDefault(item => string.Equals(item.ToString(), username, StringComparison.OrdinalIgnoreCase));
            if (existing == null)
            {
                m_username.Items.Add(username);
                existing = username;
            }
            m_username.SelectedItem = existing;
            Username = existing.ToString();
        }
    }
}
