// Stand-in for the maker's setup wizard window: a header, the current page and the wizard's
// buttons. It shows the host's own plain predefined pages and the plug-in's custom pages, and
// ends in a stand-in install step that prints what the installer would be run with.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.Common;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.Host
{
    internal class WizardWindow : Form
    {
        /// <summary>
        /// Prerequisites that the host installs first; each is a setting of that name.
        /// </summary>
        private static readonly string[] s_prerequisites = { "Sql2012Sp4Or2016Sp2" };

        private static readonly string[] s_packages = { "Catalog.msi", "Server.msi" };

        /// <summary>
        /// The stand-in packages' property names: the engine's public properties and those that
        /// the engine and the installer checks put on the install handles.
        /// </summary>
        private static readonly string[] s_packageProperties =
        {
            "VbrLicFile", "REGISTRYLICENSEEXTRACTED", "VBR_LICENSE_FILE", "VM_BACKUP_WIZARD",
            "VbrSrvAccountType", "VbrServiceUser", "VbrServicePwd", "CatalogSrvAccountType", "CatalogServiceUser", "CatalogServicePwd",
            "VbrSqlSrv", "VbrSqlDB", "VbrSqlAuth", "VbrSqlUser", "VbrSqlPwd",
            "VbrServicePort", "CatalogServicePort", "VbrCloudServerPort", "VbrCloudListenerPort", "VbrSslPort",
            "CatalogPath", "CATALOGPATH", "VbrNfsDatastore", "VbrCheckUpdates", "VbrComponentsAutoUpgrade"
        };

        private readonly Panel m_content = new Panel { Bounds = new Rectangle(0, 0, 539, 321) };
        private readonly Panel m_header = new Panel { Bounds = new Rectangle(0, 0, 539, 66), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        private readonly Label m_title = new Label { Bounds = new Rectangle(12, 4, 440, 18), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), UseMnemonic = false };
        private readonly Label m_description = new Label { Bounds = new Rectangle(24, 22, 440, 44), UseMnemonic = false };
        private readonly PictureBox m_topImage = new PictureBox { Bounds = new Rectangle(470, 5, 64, 56), BackgroundImageLayout = ImageLayout.Stretch, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button m_help = new Button { Text = "&Help", Bounds = new Rectangle(12, 333, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
        private readonly Button m_back = new Button { Text = "< &Back", Bounds = new Rectangle(209, 333, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button m_next = new Button { Text = "&Next >", Bounds = new Rectangle(290, 333, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button m_install = new Button { Text = "&Install", Bounds = new Rectangle(290, 333, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Visible = false };
        private readonly Button m_cancel = new Button { Text = "Cancel", Bounds = new Rectangle(452, 333, 75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Dictionary<VmPredefinedDialog, WizardPage> m_predefinedPages = new Dictionary<VmPredefinedDialog, WizardPage>();
        private readonly Stack<int> m_history = new Stack<int>();
        private readonly TextBox m_output = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        private IDialogEngine m_engine;
        private VmDialogEngineParameter m_parameter;
        private List<VmWizardPageInfo> m_pages;
        private int m_current = -1;
        private bool m_finished;

        // Controls of the predefined pages that the host reads.
        private readonly CheckBox m_acceptLicense = new CheckBox { Text = "I &accept the terms of the license agreement", Bounds = new Rectangle(12, 280, 400, 20) };
        private readonly CheckBox[] m_products =
        {
            new CheckBox { Text = "Backup &catalog", Bounds = new Rectangle(24, 80, 300, 20) },
            new CheckBox { Text = "Backup &server", Bounds = new Rectangle(24, 104, 300, 20) }
        };
        private readonly TextBox m_installFolder = new TextBox { Bounds = new Rectangle(24, 96, 490, 20) };
        private readonly RadioButton m_modify = new RadioButton { Text = "&Modify", Checked = true, Bounds = new Rectangle(24, 80, 300, 20) };
        private readonly RadioButton m_remove = new RadioButton { Text = "&Remove", Bounds = new Rectangle(24, 104, 300, 20) };

        public WizardWindow()
        {
            Text = "Setup";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(539, 369);
            m_header.Controls.AddRange(new Control[] { m_title, m_description, m_topImage });
            Controls.AddRange(new Control[] { m_header, m_content, m_help, m_back, m_next, m_install, m_cancel });
            m_header.BringToFront();
            m_help.Click += (sender, e) => ShowHelp();
            m_back.Click += (sender, e) => GoBack();
            m_next.Click += (sender, e) => GoNext(false);
            m_install.Click += (sender, e) => GoNext(true);
            m_cancel.Click += (sender, e) => Close();
            m_acceptLicense.CheckedChanged += (sender, e) => m_parameter.WizardController.SetNextButtonState(m_acceptLicense.Checked);
        }

        public void Start(IDialogEngine engine, VmDialogEngineParameter parameter)
        {
            m_engine = engine;
            m_parameter = parameter;
            m_pages = engine.GetWizardPagesList();
            parameter.WizardController.Changed += (sender, e) => UpdateButtons();

            Icon = new Icon(PluginFile(engine.GetWizardIcon()));
            m_topImage.BackgroundImage = Image.FromFile(PluginFile(engine.GetTopImage()));
            CreatePredefinedPages();

            // The plug-in's pages scale with the system font: the window takes the largest.
            m_content.Size = new Size(m_pages.Max(page => PageControl(page).Width), m_pages.Max(page => PageControl(page).Height));
            ClientSize = new Size(m_content.Width, m_content.Height + 48);

            ShowPage(parameter.SetupConfiguration.Modify ? IndexOf(VmPredefinedDialog.ModifyInstallation) : NextPage(-1));
        }

        /// <summary>
        /// The plug-in names its files relative to its own folder, with backslashes.
        /// </summary>
        private string PluginFile(string relativePath)
        {
            return Path.Combine(Path.GetDirectoryName(m_engine.GetType().Assembly.Location), relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        private void CreatePredefinedPages()
        {
            Tuple<string, string> license = m_engine.GetThirdPartyLicenseOptions();
            string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (programFiles.Length == 0)
            {
                programFiles = PathEx.CreatePathOnDriveWithMaxFreeSpace("Program Files");
            }
            m_installFolder.Text = Path.Combine(programFiles, m_engine.GetDefaultPath().Replace('\\', Path.DirectorySeparatorChar));
            m_parameter.SettingsHandler.Add("rootdir", m_installFolder.Text);
            for (int product = 0; product < m_products.Length; product++)
            {
                m_products[product].Checked = m_parameter.SetupConfiguration[product];
            }

            AddPredefinedPage(VmPredefinedDialog.Welcome, "Welcome", "Welcome to the setup wizard.",
                new PictureBox { Image = Image.FromFile(PluginFile(m_engine.GetWelcomeImage())), Bounds = new Rectangle(0, 66, 164, 255), SizeMode = PictureBoxSizeMode.StretchImage },
                new Label { Text = "This wizard installs the product on this computer. Click Next to continue.", Bounds = new Rectangle(180, 80, 340, 60) });
            AddPredefinedPage(VmPredefinedDialog.License, "License Agreement", "Read the license agreement.",
                new Label { BorderStyle = BorderStyle.Fixed3D, BackColor = SystemColors.Window, Bounds = new Rectangle(12, 72, 515, 196),
                    Text = string.Format("License agreement (stand-in text).\r\n\r\nThird-party components of {0} {1} are used under their own licenses.", license.Item1, license.Item2) },
                m_acceptLicense);
            AddPredefinedPage(VmPredefinedDialog.CustomerInfo, "Customer Information", "Enter your information.",
                new Label { Text = "User name:", Bounds = new Rectangle(24, 80, 100, 20) },
                new TextBox { Text = Environment.UserName, Bounds = new Rectangle(130, 78, 300, 20) },
                new Label { Text = "Organization:", Bounds = new Rectangle(24, 110, 100, 20) },
                new TextBox { Bounds = new Rectangle(130, 108, 300, 20) });
            AddPredefinedPage(VmPredefinedDialog.SetupType, "Program Features", "Select the components to install.", m_products);
            AddPredefinedPage(VmPredefinedDialog.DestinationFolder, "Destination Folder", "Choose where to install the product.",
                new Label { Text = "Install to:", Bounds = new Rectangle(24, 76, 300, 20) }, m_installFolder);
            AddPredefinedPage(VmPredefinedDialog.ModifyInstallation, "Maintenance", "Modify or remove the installed product.", m_modify, m_remove);
            AddPredefinedPage(VmPredefinedDialog.VerifyRemove, "Remove", "Click Next to remove the product from this computer.");
        }

        private void AddPredefinedPage(VmPredefinedDialog id, string title, string description, params Control[] controls)
        {
            WizardPagePallete pallete = m_engine.GetPagePallete();
            var page = new WizardPage
            {
                Title = title,
                Description = description,
                HeaderColor = pallete.HeaderBackground,
                HeaderFontColor = pallete.HeaderForeground,
                Bounds = m_content.ClientRectangle
            };
            page.Controls.AddRange(controls);
            m_predefinedPages.Add(id, page);
        }

        private int IndexOf(VmPredefinedDialog id)
        {
            return m_pages.First(page => page.PredefinedDialog == id).PageIndex;
        }

        /// <summary>
        /// Maintenance and removal are reached only from a modify start; in modify mode the
        /// only other predefined page is the feature selection. Custom pages are shown while
        /// custom setup is on and the page is enabled.
        /// </summary>
        private bool IsShown(VmWizardPageInfo page)
        {
            if (page.PredefinedDialog != null)
            {
                VmPredefinedDialog id = page.PredefinedDialog.Value;
                return id != VmPredefinedDialog.ModifyInstallation && id != VmPredefinedDialog.VerifyRemove
                    && (!m_parameter.SetupConfiguration.Modify || id == VmPredefinedDialog.SetupType);
            }
            return m_parameter.SettingsHandler.GetString("CustomSetupEnabled") == bool.TrueString && page.CustomDialog.IsDialogEnabled();
        }

        /// <summary>
        /// The next shown page after the given one; -1 is the install step.
        /// </summary>
        private int NextPage(int current)
        {
            if (current >= 0 && m_pages[current].PredefinedDialog == VmPredefinedDialog.ModifyInstallation)
            {
                return m_remove.Checked ? IndexOf(VmPredefinedDialog.VerifyRemove) : NextPage(-1);
            }
            VmWizardPageInfo next = m_pages.FirstOrDefault(page => page.PageIndex > current && IsShown(page));
            return next == null ? -1 : next.PageIndex;
        }

        private WizardPage PageControl(VmWizardPageInfo page)
        {
            return page.CustomDialog != null ? page.CustomDialog.GetWizardPage() : m_predefinedPages[page.PredefinedDialog.Value];
        }

        private void ShowPage(int index)
        {
            if (index < 0)
            {
                RunInstallStep();
                return;
            }

            m_current = index;
            VmWizardPageInfo page = m_pages[index];
            WizardPage control = PageControl(page);
            m_content.Controls.Clear();
            control.Location = Point.Empty;
            control.Visible = true;
            m_content.Controls.Add(control);
            ShowHeader(control.Title, control.Description, control.HeaderColor, control.HeaderFontColor);

            m_parameter.WizardController.Reset();
            if (page.CustomDialog != null)
            {
                page.CustomDialog.DialogAction();
            }
            else if (page.PredefinedDialog == VmPredefinedDialog.License)
            {
                m_parameter.WizardController.SetNextButtonState(m_acceptLicense.Checked);
            }
            UpdateButtons();
        }

        private void ShowHeader(string title, string description, Color background, Color foreground)
        {
            m_title.Text = title;
            m_description.Text = description;
            m_header.BackColor = background;
            m_title.ForeColor = foreground;
            m_description.ForeColor = foreground;
        }

        private void UpdateButtons()
        {
            WizardController controller = m_parameter.WizardController;
            m_back.Enabled = m_history.Count > 0 && !m_finished;
            m_next.Enabled = controller.NextButtonEnabled || m_finished;
            m_next.Visible = controller.NextButtonMode == NextButtonMode.ButtonEnabled || m_finished;
            m_install.Visible = !m_next.Visible;
            m_next.Text = m_finished ? "&Finish" : controller.NextButtonIsInstall ? "&Install" : "&Next >";
            m_cancel.Visible = !m_finished;
        }

        private void GoNext(bool install)
        {
            if (m_finished)
            {
                Close();
                return;
            }

            VmWizardPageInfo page = m_pages[m_current];
            if (page.CustomDialog != null)
            {
                if (!page.CustomDialog.IsDialogPropertiesValid())
                {
                    return;
                }
                if (m_parameter.WizardController.ProceedToInstall)
                {
                    m_history.Push(m_current);
                    RunInstallStep();
                    return;
                }
                if (install)
                {
                    return;
                }
            }
            else if (!LeavePredefinedPage(page.PredefinedDialog.Value))
            {
                return;
            }

            m_history.Push(m_current);
            ShowPage(NextPage(m_current));
        }

        /// <summary>
        /// Applies what a predefined page set; false stays on the page.
        /// </summary>
        private bool LeavePredefinedPage(VmPredefinedDialog id)
        {
            ExternalDialogCheckDelegate check = m_engine.GetExternalCheckAction(id);
            if (check != null && !check())
            {
                return false;
            }

            switch (id)
            {
                case VmPredefinedDialog.SetupType:
                    for (int product = 0; product < m_products.Length; product++)
                    {
                        m_parameter.SetupConfiguration[product] = m_products[product].Checked;
                    }
                    break;
                case VmPredefinedDialog.DestinationFolder:
                    m_parameter.SettingsHandler.Add("rootdir", m_installFolder.Text);
                    break;
                case VmPredefinedDialog.VerifyRemove:
                    var output = new StringWriter();
                    TextWriter console = Console.Out;
                    Console.SetOut(output);
                    m_engine.ExecuteUninstall();
                    Console.SetOut(console);
                    Finish("Removal", output.ToString().TrimEnd().Split('\n'));
                    return false;
            }
            return true;
        }

        private void GoBack()
        {
            ShowPage(m_history.Pop());
        }

        private void ShowHelp()
        {
            VmWizardPageInfo page = m_pages[m_current];
            string url = page.CustomDialog != null ? page.CustomDialog.GetWizardPage().HelpURL : m_engine.GetHelpUrlForPredefinedDialog(page.PredefinedDialog.Value);
            Console.WriteLine("Help: " + (url ?? "no help for this page"));
        }

        /// <summary>
        /// Stands in for running the installer: prints the prerequisite parameters and each
        /// selected product's installer command line, then calls the engine's install actions.
        /// </summary>
        private void RunInstallStep()
        {
            var lines = new List<string>();
            foreach (string prerequisite in s_prerequisites)
            {
                List<object> values = m_parameter.SettingsHandler.GetString(prerequisite) == bool.TrueString
                    ? m_engine.GetInstallStagePrereqParameter(prerequisite)
                    : null;
                if (values != null)
                {
                    lines.Add("Prerequisite " + prerequisite + ": " + string.Join(", ", values.Select(value => "\"" + value + "\"")));
                }
            }

            for (int product = 0; product < s_packages.Length; product++)
            {
                if (!m_parameter.SetupConfiguration[product])
                {
                    continue;
                }
                var command = new List<string> { "msiexec /i " + s_packages[product], "INSTALLDIR=\"" + m_parameter.SettingsHandler.GetString("rootdir") + "\"" };
                using (var handle = m_parameter.PackageHandleProvider.GetInstallHandle(product))
                {
                    foreach (string name in s_packageProperties)
                    {
                        string value = m_engine.GetPropertyValue(name);
                        if (value.Length == 0)
                        {
                            value = handle.GetProperty(name);
                        }
                        if (value.Length > 0)
                        {
                            command.Add(name + "=\"" + value + "\"");
                        }
                    }
                }
                lines.Add(string.Join(" ", command));
                m_engine.ProductInstalledAction(product);
            }

            List<SummaryInfoItem> summary = m_engine.GetSummaryInfo();
            if (summary != null)
            {
                lines.AddRange(summary.Select(item => item.Name + ": " + string.Join(", ", item.Values)));
            }
            m_engine.PostInstallAction(percent => Console.WriteLine("Progress: " + percent + "%"));
            m_engine.CompleteAction();
            Finish("Installation", lines);
        }

        private void Finish(string title, IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                Console.WriteLine(line);
            }
            m_output.Text = string.Join(Environment.NewLine, lines);
            m_finished = true;
            var page = new WizardPage { Bounds = m_content.ClientRectangle };
            m_output.Bounds = new Rectangle(12, 72, page.Width - 24, page.Height - 82);
            page.Controls.Add(m_output);
            m_content.Controls.Clear();
            m_content.Controls.Add(page);
            WizardPagePallete pallete = m_engine.GetPagePallete();
            ShowHeader(title, "The stand-in installer would run:", pallete.HeaderBackground, pallete.HeaderForeground);
            UpdateButtons();
        }
    }
}
