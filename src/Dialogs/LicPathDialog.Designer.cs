namespace Cyleno.Setup.BRSetup.Dialogs
{
    partial class LicPathDialog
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
            this.wizard1 = new Cyleno.Setup.Common.Controls.WizardControl();
            this.wizardPage = new Cyleno.Setup.Common.Controls.WizardPage();
            this.lblLicFound = new System.Windows.Forms.Label();
            this.lblFreeModeInfo = new System.Windows.Forms.Label();
            this.tbLicFilePath = new System.Windows.Forms.TextBox();
            this.btnLicFileBrowse = new System.Windows.Forms.Button();
            this.lblLicFile = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPage);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 369);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 408);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPage});
            // 
            // wizardPage
            // 
            this.wizardPage.Controls.Add(this.lblLicFound);
            this.wizardPage.Controls.Add(this.lblFreeModeInfo);
            this.wizardPage.Controls.Add(this.tbLicFilePath);
            this.wizardPage.Controls.Add(this.btnLicFileBrowse);
            this.wizardPage.Controls.Add(this.lblLicFile);
            this.wizardPage.Description = "Provide license file for Cyleno Backup & Replication.";
            this.wizardPage.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPage.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPage.HelpURL = "https://help.vendor.example/helpbackup95topicid=371";
            this.wizardPage.Location = new System.Drawing.Point(0, 0);
            this.wizardPage.Name = "wizardPage";
            this.wizardPage.Size = new System.Drawing.Size(539, 321);
            this.wizardPage.TabIndex = 11;
            this.wizardPage.Title = "Provide License";
            // 
            // lblLicFound
            // 
            this.lblLicFound.AutoSize = true;
            this.lblLicFound.Location = new System.Drawing.Point(12, 135);
            this.lblLicFound.Name = "lblLicFound";
            this.lblLicFound.Size = new System.Drawing.Size(243, 13);
            this.lblLicFound.TabIndex = 7;
            this.lblLicFound.Text = "A valid license is already installed on this machine.";
            this.lblLicFound.Visible = false;
            // 
            // lblFreeModeInfo
            // 
            this.lblFreeModeInfo.AutoSize = false;
            this.lblFreeModeInfo.Location = new System.Drawing.Point(12, 245);
            this.lblFreeModeInfo.Name = "lblFreeModeInfo";
            this.lblFreeModeInfo.Size = new System.Drawing.Size(525, 56);
            this.lblFreeModeInfo.TabIndex = 6;
            this.lblFreeModeInfo.Text = "If you don’t have a license, just click Next to install the Community Edition.\n\nV" +
    "eeam EULA prohibits using Community Edition to provide any services to third par" +
    "ties. In particular, you may not install, configure or manage such servers at yo" +
    "ur client’s environment as a consultant or an MSP.";
            // 
            // tbLicFilePath
            // 
            this.tbLicFilePath.Enabled = false;
            this.tbLicFilePath.Location = new System.Drawing.Point(15, 103);
            this.tbLicFilePath.Name = "tbLicFilePath";
            this.tbLicFilePath.Size = new System.Drawing.Size(434, 20);
            this.tbLicFilePath.TabIndex = 5;
            // 
            // btnLicFileBrowse
            // 
            this.btnLicFileBrowse.Location = new System.Drawing.Point(455, 102);
            this.btnLicFileBrowse.Name = "btnLicFileBrowse";
            this.btnLicFileBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnLicFileBrowse.TabIndex = 10;
            this.btnLicFileBrowse.Text = "B&rowse...";
            this.btnLicFileBrowse.UseVisualStyleBackColor = true;
            this.btnLicFileBrowse.Click += new System.EventHandler(this.btnLicFileBrowse_Click);
            // 
            // lblLicFile
            // 
            this.lblLicFile.AutoSize = true;
            this.lblLicFile.Location = new System.Drawing.Point(12, 78);
            this.lblLicFile.Name = "lblLicFile";
            this.lblLicFile.Size = new System.Drawing.Size(219, 13);
            this.lblLicFile.TabIndex = 3;
            this.lblLicFile.Text = "License file for Cyleno Backup & Replication:";
            this.lblLicFile.UseMnemonic = false;
            // 
            // LicPathDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 369);
            this.Controls.Add(this.wizard1);
            this.Name = "LicPathDialog";
            this.Text = "VmBRDialog_LicPath";
            this.wizard1.ResumeLayout(false);
            this.wizardPage.ResumeLayout(false);
            this.wizardPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.Controls.WizardControl wizard1;
        private Common.Controls.WizardPage wizardPage;
        private System.Windows.Forms.TextBox tbLicFilePath;
        private System.Windows.Forms.Button btnLicFileBrowse;
        private System.Windows.Forms.Label lblLicFile;
        private System.Windows.Forms.Label lblFreeModeInfo;
        private System.Windows.Forms.Label lblLicFound;
    }
}
