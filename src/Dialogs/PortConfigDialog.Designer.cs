namespace Cyleno.Setup.BRSetup.Dialogs
{
    partial class PortConfigDialog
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
            this.wizardPagePort = new Cyleno.Setup.Common.Controls.WizardPage();
            this.flowLayoutPanelPorts = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCatalogPort = new System.Windows.Forms.Panel();
            this.lblCatalogPort = new System.Windows.Forms.Label();
            this.tbCatalogPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.panelBackupPort = new System.Windows.Forms.Panel();
            this.lblVBRPort = new System.Windows.Forms.Label();
            this.tbVBRPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.panelSSLPort = new System.Windows.Forms.Panel();
            this.tbSSLPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblSSLPort = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPagePort.SuspendLayout();
            this.flowLayoutPanelPorts.SuspendLayout();
            this.panelCatalogPort.SuspendLayout();
            this.panelBackupPort.SuspendLayout();
            this.panelSSLPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPagePort);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPagePort});
            // 
            // wizardPagePort
            // 
            this.wizardPagePort.Controls.Add(this.flowLayoutPanelPorts);
            this.wizardPagePort.Description = "Specify port configuration to be used by Cyleno Backup & Replication.";
            this.wizardPagePort.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPagePort.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPagePort.HelpURL = "https://help.vendor.example/helpbackup95topicid=799";
            this.wizardPagePort.Location = new System.Drawing.Point(0, 0);
            this.wizardPagePort.Name = "wizardPagePort";
            this.wizardPagePort.Size = new System.Drawing.Size(539, 301);
            this.wizardPagePort.TabIndex = 11;
            this.wizardPagePort.Title = "Port Сonfiguration";
            // 
            // flowLayoutPanelPorts
            // 
            this.flowLayoutPanelPorts.Controls.Add(this.panelCatalogPort);
            this.flowLayoutPanelPorts.Controls.Add(this.panelBackupPort);
            this.flowLayoutPanelPorts.Controls.Add(this.panelSSLPort);
            this.flowLayoutPanelPorts.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPorts.Location = new System.Drawing.Point(12, 68);
            this.flowLayoutPanelPorts.Name = "flowLayoutPanelPorts";
            this.flowLayoutPanelPorts.Size = new System.Drawing.Size(273, 106);
            this.flowLayoutPanelPorts.TabIndex = 10;
            // 
            // panelCatalogPort
            // 
            this.panelCatalogPort.Controls.Add(this.lblCatalogPort);
            this.panelCatalogPort.Controls.Add(this.tbCatalogPort);
            this.panelCatalogPort.Location = new System.Drawing.Point(3, 3);
            this.panelCatalogPort.Name = "panelCatalogPort";
            this.panelCatalogPort.Size = new System.Drawing.Size(250, 28);
            this.panelCatalogPort.TabIndex = 1;
            // 
            // lblCatalogPort
            // 
            this.lblCatalogPort.AutoSize = true;
            this.lblCatalogPort.Location = new System.Drawing.Point(3, 7);
            this.lblCatalogPort.Name = "lblCatalogPort";
            this.lblCatalogPort.Size = new System.Drawing.Size(104, 13);
            this.lblCatalogPort.TabIndex = 0;
            this.lblCatalogPort.Text = "&Catalog service port:";
            // 
            // tbCatalogPort
            // 
            this.tbCatalogPort.Description = "Cyleno Backup Catalog service port";
            this.tbCatalogPort.Location = new System.Drawing.Point(170, 5);
            this.tbCatalogPort.MaxLength = 5;
            this.tbCatalogPort.Name = "tbCatalogPort";
            this.tbCatalogPort.Size = new System.Drawing.Size(64, 20);
            this.tbCatalogPort.TabIndex = 1;
            this.tbCatalogPort.Text = "9393";
            this.tbCatalogPort.Leave += new System.EventHandler(this.tbCatalogPort_Leave);
            // 
            // panelBackupPort
            // 
            this.panelBackupPort.Controls.Add(this.lblVBRPort);
            this.panelBackupPort.Controls.Add(this.tbVBRPort);
            this.panelBackupPort.Location = new System.Drawing.Point(3, 37);
            this.panelBackupPort.Name = "panelBackupPort";
            this.panelBackupPort.Size = new System.Drawing.Size(250, 28);
            this.panelBackupPort.TabIndex = 2;
            // 
            // lblVBRPort
            // 
            this.lblVBRPort.AutoSize = true;
            this.lblVBRPort.Location = new System.Drawing.Point(3, 7);
            this.lblVBRPort.Name = "lblVBRPort";
            this.lblVBRPort.Size = new System.Drawing.Size(141, 13);
            this.lblVBRPort.TabIndex = 0;
            this.lblVBRPort.Text = "&Cyleno Backup service port:";
            // 
            // tbVBRPort
            // 
            this.tbVBRPort.Description = "Cyleno Backup & Replication service port";
            this.tbVBRPort.Location = new System.Drawing.Point(170, 4);
            this.tbVBRPort.MaxLength = 5;
            this.tbVBRPort.Name = "tbVBRPort";
            this.tbVBRPort.Size = new System.Drawing.Size(64, 20);
            this.tbVBRPort.TabIndex = 1;
            this.tbVBRPort.Text = "9392";
            this.tbVBRPort.Leave += new System.EventHandler(this.tbVBRPort_Leave);
            // 
            // panelSSLPort
            // 
            this.panelSSLPort.Controls.Add(this.tbSSLPort);
            this.panelSSLPort.Controls.Add(this.lblSSLPort);
            this.panelSSLPort.Location = new System.Drawing.Point(3, 71);
            this.panelSSLPort.Name = "panelSSLPort";
            this.panelSSLPort.Size = new System.Drawing.Size(250, 28);
            this.panelSSLPort.TabIndex = 3;
            // 
            // tbSSLPort
            // 
            this.tbSSLPort.Description = "Cyleno Backup & Replication secure connections port";
            this.tbSSLPort.Location = new System.Drawing.Point(170, 4);
            this.tbSSLPort.Name = "tbSSLPort";
            this.tbSSLPort.Size = new System.Drawing.Size(64, 20);
            this.tbSSLPort.TabIndex = 1;
            this.tbSSLPort.Text = "9401";
            // 
            // lblSSLPort
            // 
            this.lblSSLPort.AutoSize = true;
            this.lblSSLPort.Location = new System.Drawing.Point(3, 7);
            this.lblSSLPort.Name = "lblSSLPort";
            this.lblSSLPort.Size = new System.Drawing.Size(126, 13);
            this.lblSSLPort.TabIndex = 0;
            this.lblSSLPort.Text = "Secure connections port:";
            // 
            // PortConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "PortConfigDialog";
            this.Text = "VmBRDialog_PortConfig";
            this.wizard1.ResumeLayout(false);
            this.wizardPagePort.ResumeLayout(false);
            this.flowLayoutPanelPorts.ResumeLayout(false);
            this.panelCatalogPort.ResumeLayout(false);
            this.panelCatalogPort.PerformLayout();
            this.panelBackupPort.ResumeLayout(false);
            this.panelBackupPort.PerformLayout();
            this.panelSSLPort.ResumeLayout(false);
            this.panelSSLPort.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.Controls.WizardControl wizard1;
        private Common.Controls.WizardPage wizardPagePort;
        private Common.Controls.PortTextBox tbCatalogPort;
        private System.Windows.Forms.Label lblCatalogPort;
        private Common.Controls.PortTextBox tbVBRPort;
        private System.Windows.Forms.Label lblVBRPort;
        private System.Windows.Forms.Panel panelBackupPort;
        private System.Windows.Forms.Panel panelCatalogPort;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPorts;
        private System.Windows.Forms.Panel panelSSLPort;
        private Common.Controls.PortTextBox tbSSLPort;
        private System.Windows.Forms.Label lblSSLPort;
    }
}
