using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;

namespace Cyleno.Setup.BRSetup.Dialogs
{
	partial class ReadyToInstallDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadyToInstallDialog));
            this.wizard1 = new Common.Controls.WizardControl();
            this._wizardPageReadyToInstall = new Common.Controls.WizardPage();
            this._tableLayoutPanelComponentsUpdate = new System.Windows.Forms.TableLayoutPanel();
            this._labelComponentsUpgradeDescription = new System.Windows.Forms.Label();
            this._checkBoxUpgradeComponents = new System.Windows.Forms.CheckBox();
            this._labelClickInstallToUpgrade = new System.Windows.Forms.Label();
            this._cbUpdates = new System.Windows.Forms.CheckBox();
            this._lblModifyRepairCaption = new System.Windows.Forms.Label();
            this._summaryGrid = new Common.Controls.SummaryGrid();
            this.wizard1.SuspendLayout();
            this._wizardPageReadyToInstall.SuspendLayout();
            this._tableLayoutPanelComponentsUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this._wizardPageReadyToInstall);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Common.Controls.WizardPage[] {
            this._wizardPageReadyToInstall});
            // 
            // _wizardPageReadyToInstall
            // 
            this._wizardPageReadyToInstall.Controls.Add(this._tableLayoutPanelComponentsUpdate);
            this._wizardPageReadyToInstall.Controls.Add(this._cbUpdates);
            this._wizardPageReadyToInstall.Controls.Add(this._lblModifyRepairCaption);
            this._wizardPageReadyToInstall.Controls.Add(this._summaryGrid);
            this._wizardPageReadyToInstall.Description = "The wizard is ready to begin the installation.";
            this._wizardPageReadyToInstall.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this._wizardPageReadyToInstall.HeaderFontColor = System.Drawing.Color.White;
            this._wizardPageReadyToInstall.HelpURL = "https://help.example/helpbackup95topicid=376";
            this._wizardPageReadyToInstall.Location = new System.Drawing.Point(0, 0);
            this._wizardPageReadyToInstall.Name = "_wizardPageReadyToInstall";
            this._wizardPageReadyToInstall.Size = new System.Drawing.Size(539, 301);
            this._wizardPageReadyToInstall.TabIndex = 11;
            this._wizardPageReadyToInstall.Title = "Ready to Install";
            // 
            // _tableLayoutPanelComponentsUpdate
            // 
            this._tableLayoutPanelComponentsUpdate.ColumnCount = 1;
            this._tableLayoutPanelComponentsUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelComponentsUpdate.Controls.Add(this._labelComponentsUpgradeDescription, 0, 0);
            this._tableLayoutPanelComponentsUpdate.Controls.Add(this._checkBoxUpgradeComponents, 0, 1);
            this._tableLayoutPanelComponentsUpdate.Controls.Add(this._labelClickInstallToUpgrade, 0, 2);
            this._tableLayoutPanelComponentsUpdate.Location = new System.Drawing.Point(15, 69);
            this._tableLayoutPanelComponentsUpdate.Name = "_tableLayoutPanelComponentsUpdate";
            this._tableLayoutPanelComponentsUpdate.RowCount = 3;
            this._tableLayoutPanelComponentsUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelComponentsUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelComponentsUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelComponentsUpdate.Size = new System.Drawing.Size(512, 224);
            this._tableLayoutPanelComponentsUpdate.TabIndex = 13;
            // 
            // _labelComponentsUpgradeDescription
            // 
            this._labelComponentsUpgradeDescription.Location = new System.Drawing.Point(0, 6);
            this._labelComponentsUpgradeDescription.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this._labelComponentsUpgradeDescription.Name = "_labelComponentsUpgradeDescription";
            this._labelComponentsUpgradeDescription.Size = new System.Drawing.Size(496, 41);
            this._labelComponentsUpgradeDescription.TabIndex = 11;
            this._labelComponentsUpgradeDescription.Text = resources.GetString("_labelComponentsUpgradeDescription.Text");
            this._labelComponentsUpgradeDescription.UseMnemonic = false;
            // 
            // _checkBoxUpgradeComponents
            // 
            this._checkBoxUpgradeComponents.AutoSize = true;
            this._checkBoxUpgradeComponents.Location = new System.Drawing.Point(3, 50);
            this._checkBoxUpgradeComponents.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this._checkBoxUpgradeComponents.Name = "_checkBoxUpgradeComponents";
            this._checkBoxUpgradeComponents.Size = new System.Drawing.Size(221, 17);
            this._checkBoxUpgradeComponents.TabIndex = 12;
            this._checkBoxUpgradeComponents.Text = "Update remote components automatically";
            this._checkBoxUpgradeComponents.UseVisualStyleBackColor = true;
            // 
            // _labelClickInstallToUpgrade
            // 
            this._labelClickInstallToUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._labelClickInstallToUpgrade.AutoSize = true;
            this._labelClickInstallToUpgrade.Location = new System.Drawing.Point(0, 208);
            this._labelClickInstallToUpgrade.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._labelClickInstallToUpgrade.Name = "_labelClickInstallToUpgrade";
            this._labelClickInstallToUpgrade.Size = new System.Drawing.Size(297, 13);
            this._labelClickInstallToUpgrade.TabIndex = 13;
            this._labelClickInstallToUpgrade.Text = "Click Install to begin Cyleno Backup & Replication installation.";
            this._labelClickInstallToUpgrade.UseMnemonic = false;
            // 
            // _cbUpdates
            // 
            this._cbUpdates.AutoSize = true;
            this._cbUpdates.Checked = true;
            this._cbUpdates.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cbUpdates.Location = new System.Drawing.Point(15, 276);
            this._cbUpdates.Name = "_cbUpdates";
            this._cbUpdates.Size = new System.Drawing.Size(324, 17);
            this._cbUpdates.TabIndex = 10;
            this._cbUpdates.Text = "&Check for updates once the product is installed and periodically";
            this._cbUpdates.UseVisualStyleBackColor = true;
            // 
            // _lblModifyRepairCaption
            // 
            this._lblModifyRepairCaption.AutoSize = true;
            this._lblModifyRepairCaption.Location = new System.Drawing.Point(12, 69);
            this._lblModifyRepairCaption.Name = "_lblModifyRepairCaption";
            this._lblModifyRepairCaption.Size = new System.Drawing.Size(297, 13);
            this._lblModifyRepairCaption.TabIndex = 7;
            this._lblModifyRepairCaption.Text = "Click Install to begin Cyleno Backup & Replication installation.";
            this._lblModifyRepairCaption.UseMnemonic = false;
            this._lblModifyRepairCaption.Visible = false;
            // 
            // _summaryGrid
            // 
            this._summaryGrid.AutoSize = true;
            this._summaryGrid.BackColor = System.Drawing.SystemColors.Control;
            this._summaryGrid.Description = "Summary description is:";
            this._summaryGrid.Location = new System.Drawing.Point(12, 69);
            this._summaryGrid.Name = "_summaryGrid";
            this._summaryGrid.Size = new System.Drawing.Size(515, 201);
            this._summaryGrid.TabIndex = 9;
            // 
            // ReadyToInstallDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "ReadyToInstallDialog";
            this.Text = "VmBRDialog_ReadyToInstall";
            this.wizard1.ResumeLayout(false);
            this._wizardPageReadyToInstall.ResumeLayout(false);
            this._wizardPageReadyToInstall.PerformLayout();
            this._tableLayoutPanelComponentsUpdate.ResumeLayout(false);
            this._tableLayoutPanelComponentsUpdate.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		
		private WizardControl wizard1;
		private Label _lblModifyRepairCaption;
		private SummaryGrid _summaryGrid;
		private WizardPage _wizardPageReadyToInstall;
		private CheckBox _cbUpdates;
        private Label _labelComponentsUpgradeDescription;
        private CheckBox _checkBoxUpgradeComponents;
        private TableLayoutPanel _tableLayoutPanelComponentsUpdate;
        private Label _labelClickInstallToUpgrade;
	}
}
