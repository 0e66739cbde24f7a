/*
 * Shows a wizard page where the user picks two local folders, a catalog folder and a write cache
 * folder, each shown in a label. The constructor fills both labels with default paths from PathEx
 * and records them as default settings. The Browse handlers replace a label only with a folder on
 * a fixed local drive. Validation copies both label texts into the property handler before the
 * check step runs, and GetDialogData and SetDialogData save and restore the two labels in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using PropertyNames = Cyleno.Setup.BRSetup.BRSetupConstants.Properties;
using SetupSettingNames = Cyleno.Setup.BRSetup.BRSetupConstants.Settings;

namespace Cyleno.Setup.BRSetup.Dialogs
{
	public class DirInfoDialog : Form, ICustomDialog
	{
		/// <summary>
		/// Shared engine parameter; supplies the settings handler, setup configuration and custom
		/// dialog executor used below.
		/// </summary>
		private readonly VmDialogEngineParameter m_dialogEngineParam;

		private readonly VmPropertyHandler m_propertyHandler;

		private System.ComponentModel.IContainer components = null;

		private Cyleno.Setup.Common.Controls.WizardControl wizard1;

		private Cyleno.Setup.Common.Controls.WizardPage wizardPageDirInfo;

		private System.Windows.Forms.GroupBox groupBoxCatalog;

		private System.Windows.Forms.PictureBox pbCatalog;

		private System.Windows.Forms.Button btnCatalogChange;

		private System.Windows.Forms.Label lblCatalogFolder;

		private System.Windows.Forms.Label lblCatalogFolderDescr;

		private System.Windows.Forms.GroupBox groupBoxNFS;

		private System.Windows.Forms.PictureBox pbNFS;

		private System.Windows.Forms.Button btnNFSChange;

		private System.Windows.Forms.Label lblNFSRootFolder;

		private System.Windows.Forms.Label lblNFSRootFolderDescr;

		private System.Windows.Forms.Label lblNfsFooter;

		public DirInfoDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
		{
			InitializeComponent();
			// These are assigned after InitializeComponent and before InitDefaultPaths, which
			// needs both the labels and the settings handler.
			m_dialogEngineParam = dialogEngineParam;
			m_propertyHandler = propertyHandler;
			InitDefaultPaths();
		}

		private void InitDefaultPaths()
		{
			// Overwrites the designer's fixed default text, so the label shows the computed path.
			lblCatalogFolder.Text = PathEx.CreatePathOnDriveWithMaxFreeSpace(BRSetupConstants.Defaults.CatalogDir);
			// Records the computed default as a setting, separate from any folder the user browses
			// to later.
			m_dialogEngineParam.SettingsHandler.Add(SetupSettingNames.DefaultCatalogShare, lblCatalogFolder.Text);
			lblNFSRootFolder.Text = PathEx.CreatePathOnDriveWithMaxFreeSpace(BRSetupConstants.Defaults.NfsDirectory);
			m_dialogEngineParam.SettingsHandler.Add(SetupSettingNames.DefaultVbrNfsDatastore, lblNFSRootFolder.Text);
		}

		public WizardPage GetWizardPage()
		{
			return wizardPageDirInfo;
		}

		public bool IsDialogEnabled()
		{
			// Enabled only for a fresh install: false if any of Modify, Repair or Upgrade is set.
			return !m_dialogEngineParam.SetupConfiguration.Modify && !m_dialogEngineParam.SetupConfiguration.Repair && !m_dialogEngineParam.SetupConfiguration.Upgrade;
		}

		public bool IsDialogPropertiesValid()
		{
			// The current label texts are stored before the check runs, so the check sees the
			// user's latest choice.
			m_propertyHandler.Add(PropertyNames.CatalogPath, lblCatalogFolder.Text);
			m_propertyHandler.Add(PropertyNames.VbrNfsDatastore, lblNFSRootFolder.Text);
			return m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageDirInfo, new List<Tuple<string, string>>
			{
				new Tuple<string, string>(BRSetupConstants.CatalogPathFieldProperty, lblCatalogFolder.Text)
			});
		}

		public void DialogAction()
		{
			// Whether the catalog group is visible follows SetupConfiguration[0], the same index 0
			// that GetCustomDialog maps to a dialog name.
			groupBoxCatalog.Visible = m_dialogEngineParam.SetupConfiguration[0];
		}

		public string GetCustomDialog(int nProductIndex)
		{
			string result = string.Empty;
			// Only product index 0 has a custom dialog; any other index gets an empty string.
			if (nProductIndex == 0)
			{
				result = "VBRC_CatalogParams";
			}
			return result;
		}

		private void btnNFSChange_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = Resources.IDS_FOLDERBROWSEDIALOG_HEADER;
			// Reopens the browser until the user picks an accepted folder or cancels. A network
			// path shows a message and loops again. A non-fixed drive throws, so the catch shows
			// the invalid-path message and loops.
			bool isBrowsing = true;
			while (isBrowsing)
			{
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						if (GeneralUtilProvider.IsPathLocal(folderBrowserDialog.SelectedPath))
						{
							// Matches the drive by the path's first character, e.g. "D:\Data"
							// gives 'D' and drive "D:\". If no drive matches, SingleOrDefault
							// returns null; if more than one matches, it throws. Either way the
							// exception reaches the same catch.
							if (DriveInfo.GetDrives().SingleOrDefault((DriveInfo driveInfo) => driveInfo.Name.StartsWith(folderBrowserDialog.SelectedPath.Substring(0, 1))).DriveType == DriveType.Fixed)
							{
								isBrowsing = false;
								lblNFSRootFolder.Text = folderBrowserDialog.SelectedPath;
							}
							else
							{
								throw new Exception();
							}
						}
						else
						{
							MessageBox.Show(Resources.IDS_NETWORK_DRIVE, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					catch (Exception)
					{
						MessageBox.Show(Resources.IDS_INVALID_PATH, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					isBrowsing = false;
				}
			}
		}

		private void btnCatalogChange_Click(object sender, EventArgs e)
		{
			// Same loop as the write cache handler, but it sets the catalog label.
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = Resources.IDS_FOLDERBROWSEDIALOG_HEADER;
			bool isBrowsing = true;
			while (isBrowsing)
			{
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						if (GeneralUtilProvider.IsPathLocal(folderBrowserDialog.SelectedPath))
						{
							if (DriveInfo.GetDrives().SingleOrDefault((DriveInfo driveInfo) => driveInfo.Name.StartsWith(folderBrowserDialog.SelectedPath.Substring(0, 1))).DriveType == DriveType.Fixed)
							{
								isBrowsing = false;
								lblCatalogFolder.Text = folderBrowserDialog.SelectedPath;
							}
							else
							{
								throw new Exception();
							}
						}
						else
						{
							MessageBox.Show(Resources.IDS_NETWORK_DRIVE, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					catch (Exception)
					{
						MessageBox.Show(Resources.IDS_INVALID_PATH, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					isBrowsing = false;
				}
			}
		}

		public List<object> GetDialogData()
		{
			// Order matters: SetDialogData reads index 0 as the catalog folder and index 1 as the
			// write cache folder.
			return new List<object>
			{
				lblCatalogFolder.Text,
				lblNFSRootFolder.Text
			};
		}

		public void SetDialogData(List<object> lstData)
		{
			// An empty list leaves both labels unchanged; a non-empty list must hold both entries.
			if (lstData.Count > 0)
			{
				lblCatalogFolder.Text = lstData[0].ToString();
				lblNFSRootFolder.Text = lstData[1].ToString();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose, not during
			// finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DirInfoDialog));
			wizard1 = new Cyleno.Setup.Common.Controls.WizardControl();
			wizardPageDirInfo = new Cyleno.Setup.Common.Controls.WizardPage();
			groupBoxCatalog = new System.Windows.Forms.GroupBox();
			pbCatalog = new System.Windows.Forms.PictureBox();
			btnCatalogChange = new System.Windows.Forms.Button();
			lblCatalogFolder = new System.Windows.Forms.Label();
			lblCatalogFolderDescr = new System.Windows.Forms.Label();
			groupBoxNFS = new System.Windows.Forms.GroupBox();
			pbNFS = new System.Windows.Forms.PictureBox();
			btnNFSChange = new System.Windows.Forms.Button();
			lblNFSRootFolder = new System.Windows.Forms.Label();
			lblNFSRootFolderDescr = new System.Windows.Forms.Label();
			lblNfsFooter = new System.Windows.Forms.Label();
			wizard1.SuspendLayout();
			wizardPageDirInfo.SuspendLayout();
			groupBoxCatalog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pbCatalog).BeginInit();
			groupBoxNFS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pbNFS).BeginInit();
			SuspendLayout();
			wizard1.Controls.Add(wizardPageDirInfo);
			wizard1.Location = new System.Drawing.Point(0, 0);
			wizard1.Name = "wizard1";
			wizard1.Size = new System.Drawing.Size(539, 349);
			wizard1.SizeWizard = new System.Drawing.Size(555, 388);
			wizard1.TabIndex = 0;
			wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[]
			{
				wizardPageDirInfo
			});
			wizardPageDirInfo.Controls.Add(groupBoxCatalog);
			wizardPageDirInfo.Controls.Add(groupBoxNFS);
			wizardPageDirInfo.Description = "Specify the guest file system catalog (persistent data), and the instant recovery write cache (non-persistent data) storage locations.";
			wizardPageDirInfo.HeaderColor = System.Drawing.Color.FromArgb(0, 95, 75);
			wizardPageDirInfo.HeaderFontColor = System.Drawing.Color.White;
			wizardPageDirInfo.HelpURL = "https://help.example/helpbackup95topicid=375";
			wizardPageDirInfo.Location = new System.Drawing.Point(0, 0);
			wizardPageDirInfo.Name = "wizardPageDirInfo";
			wizardPageDirInfo.Size = new System.Drawing.Size(539, 301);
			wizardPageDirInfo.TabIndex = 11;
			wizardPageDirInfo.Title = "Data Locations";
			groupBoxCatalog.Controls.Add(pbCatalog);
			groupBoxCatalog.Controls.Add(btnCatalogChange);
			groupBoxCatalog.Controls.Add(lblCatalogFolder);
			groupBoxCatalog.Controls.Add(lblCatalogFolderDescr);
			groupBoxCatalog.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			groupBoxCatalog.Location = new System.Drawing.Point(8, 207);
			groupBoxCatalog.Name = "groupBoxCatalog";
			groupBoxCatalog.Size = new System.Drawing.Size(525, 88);
			groupBoxCatalog.TabIndex = 3;
			groupBoxCatalog.TabStop = false;
			groupBoxCatalog.Text = "Guest file system catalog";
			pbCatalog.Image = Cyleno.Setup.BRSetup.Properties.Resources.Folder;
			pbCatalog.Location = new System.Drawing.Point(18, 34);
			pbCatalog.Name = "pbCatalog";
			pbCatalog.Size = new System.Drawing.Size(32, 32);
			pbCatalog.TabIndex = 6;
			pbCatalog.TabStop = false;
			btnCatalogChange.Font = new System.Drawing.Font("Tahoma", 8.25f);
			btnCatalogChange.Location = new System.Drawing.Point(416, 48);
			btnCatalogChange.Name = "btnCatalogChange";
			btnCatalogChange.Size = new System.Drawing.Size(75, 23);
			btnCatalogChange.TabIndex = 11;
			btnCatalogChange.Text = "Br&owse...";
			btnCatalogChange.UseVisualStyleBackColor = true;
			btnCatalogChange.Click += new System.EventHandler(btnCatalogChange_Click);
			lblCatalogFolder.AutoSize = true;
			lblCatalogFolder.Font = new System.Drawing.Font("Tahoma", 8.25f);
			lblCatalogFolder.Location = new System.Drawing.Point(53, 53);
			lblCatalogFolder.Name = "lblCatalogFolder";
			lblCatalogFolder.Size = new System.Drawing.Size(82, 13);
			lblCatalogFolder.TabIndex = 4;
			lblCatalogFolder.Text = "C:\\VBRCatalog\\";
			lblCatalogFolderDescr.AutoSize = true;
			lblCatalogFolderDescr.Font = new System.Drawing.Font("Tahoma", 8.25f);
			lblCatalogFolderDescr.Location = new System.Drawing.Point(53, 34);
			lblCatalogFolderDescr.Name = "lblCatalogFolderDescr";
			lblCatalogFolderDescr.Size = new System.Drawing.Size(79, 13);
			lblCatalogFolderDescr.TabIndex = 3;
			lblCatalogFolderDescr.Text = "Catalog folder:";
			groupBoxNFS.Controls.Add(pbNFS);
			groupBoxNFS.Controls.Add(btnNFSChange);
			groupBoxNFS.Controls.Add(lblNFSRootFolder);
			groupBoxNFS.Controls.Add(lblNFSRootFolderDescr);
			groupBoxNFS.Controls.Add(lblNfsFooter);
			groupBoxNFS.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
			groupBoxNFS.Location = new System.Drawing.Point(8, 69);
			groupBoxNFS.Name = "groupBoxNFS";
			groupBoxNFS.Size = new System.Drawing.Size(525, 122);
			groupBoxNFS.TabIndex = 2;
			groupBoxNFS.TabStop = false;
			groupBoxNFS.Text = "Instant recovery write cache";
			pbNFS.Image = Cyleno.Setup.BRSetup.Properties.Resources.Folder;
			pbNFS.Location = new System.Drawing.Point(15, 28);
			pbNFS.Name = "pbNFS";
			pbNFS.Size = new System.Drawing.Size(32, 32);
			pbNFS.TabIndex = 7;
			pbNFS.TabStop = false;
			btnNFSChange.Font = new System.Drawing.Font("Tahoma", 8.25f);
			btnNFSChange.Location = new System.Drawing.Point(416, 42);
			btnNFSChange.Name = "btnNFSChange";
			btnNFSChange.Size = new System.Drawing.Size(75, 23);
			btnNFSChange.TabIndex = 10;
			btnNFSChange.Text = "B&rowse...";
			btnNFSChange.UseVisualStyleBackColor = true;
			btnNFSChange.Click += new System.EventHandler(btnNFSChange_Click);
			lblNFSRootFolder.AutoSize = true;
			lblNFSRootFolder.Font = new System.Drawing.Font("Tahoma", 8.25f);
			lblNFSRootFolder.Location = new System.Drawing.Point(53, 47);
			lblNFSRootFolder.Name = "lblNFSRootFolder";
			lblNFSRootFolder.Size = new System.Drawing.Size(231, 13);
			lblNFSRootFolder.TabIndex = 2;
			lblNFSRootFolder.Text = "C:\\ProgramData\\Cyleno\\Backup\\IRCache\\";
			lblNFSRootFolderDescr.AutoSize = true;
			lblNFSRootFolderDescr.Font = new System.Drawing.Font("Tahoma", 8.25f);
			lblNFSRootFolderDescr.Location = new System.Drawing.Point(53, 28);
			lblNFSRootFolderDescr.Name = "lblNFSRootFolderDescr";
			lblNFSRootFolderDescr.Size = new System.Drawing.Size(99, 13);
			lblNFSRootFolderDescr.TabIndex = 1;
			lblNFSRootFolderDescr.Text = "Write cache folder:";
			lblNfsFooter.Font = new System.Drawing.Font("Tahoma", 8.25f);
			lblNfsFooter.Location = new System.Drawing.Point(12, 72);
			lblNfsFooter.Name = "lblNfsFooter";
			lblNfsFooter.Size = new System.Drawing.Size(505, 46);
			lblNfsFooter.TabIndex = 0;
			lblNfsFooter.Text = componentResourceManager.GetString("lblNfsFooter.Text");
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(539, 349);
			base.Controls.Add(wizard1);
			base.Name = "DirInfoDialog";
			base.Text = "VmBRDialog_DirInfo";
			wizard1.ResumeLayout(false);
			wizardPageDirInfo.ResumeLayout(false);
			groupBoxCatalog.ResumeLayout(false);
			groupBoxCatalog.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pbCatalog).EndInit();
			groupBoxNFS.ResumeLayout(false);
			groupBoxNFS.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pbNFS).EndInit();
			ResumeLayout(false);
		}
	}
}
