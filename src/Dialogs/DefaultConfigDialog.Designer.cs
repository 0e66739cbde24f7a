using Cyleno.Setup.Common.Controls;

namespace Cyleno.Setup.BRSetup.Dialogs
{
    partial class DefaultConfigDialog
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new Cyleno.Setup.Common.Controls.WizardControl();
            this.wizardPageDefaultConfig = new Cyleno.Setup.Common.Controls.WizardPage();
            this.defaultConfigSummary = new Cyleno.Setup.Common.Controls.SummaryGrid();
            this.cbConfigureManually = new System.Windows.Forms.CheckBox();
            this.wizard1.SuspendLayout();
            this.wizardPageDefaultConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageDefaultConfig);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPageDefaultConfig});
            // 
            // wizardPageDefaultConfig
            // 
            this.wizardPageDefaultConfig.Controls.Add(this.defaultConfigSummary);
            this.wizardPageDefaultConfig.Controls.Add(this.cbConfigureManually);
            this.wizardPageDefaultConfig.Description = "Click Install to deploy Cyleno Backup & Replication with the default configuration" +
                " settings, or select the check box below to customize them on the following wiz" +
                "ard steps.";
            this.wizardPageDefaultConfig.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPageDefaultConfig.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageDefaultConfig.HelpURL = "https://help.example/helpbackup95topicid=802";
            this.wizardPageDefaultConfig.Location = new System.Drawing.Point(0, 0);
            this.wizardPageDefaultConfig.Name = "wizardPageDefaultConfig";
            this.wizardPageDefaultConfig.Size = new System.Drawing.Size(539, 301);
            this.wizardPageDefaultConfig.TabIndex = 11;
            this.wizardPageDefaultConfig.Title = "Default Configuration";
            // 
            // defaultConfigSummary
            // 
            this.defaultConfigSummary.AutoSize = true;
            this.defaultConfigSummary.BackColor = System.Drawing.SystemColors.Control;
            this.defaultConfigSummary.Description = "Configuration settings:";
            this.defaultConfigSummary.Location = new System.Drawing.Point(9, 67);
            this.defaultConfigSummary.Name = "defaultConfigSummary";
            this.defaultConfigSummary.Size = new System.Drawing.Size(515, 204);
            this.defaultConfigSummary.TabIndex = 2;
            // 
            // cbConfigureManually
            // 
            this.cbConfigureManually.AutoSize = true;
            this.cbConfigureManually.Location = new System.Drawing.Point(12, 277);
            this.cbConfigureManually.Name = "cbConfigureManually";
            this.cbConfigureManually.Size = new System.Drawing.Size(174, 17);
            this.cbConfigureManually.TabIndex = 10;
            this.cbConfigureManually.Text = "&Let me specify different settings";
            this.cbConfigureManually.UseVisualStyleBackColor = true;
            this.cbConfigureManually.CheckedChanged += new System.EventHandler(this.cbConfigureManually_CheckedChanged);
            // 
            // DefaultConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "DefaultConfigDialog";
            this.Text = "DefaultConfigDialog";
            this.wizard1.ResumeLayout(false);
            this.wizardPageDefaultConfig.ResumeLayout(false);
            this.wizardPageDefaultConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardControl wizard1;
        private WizardPage wizardPageDefaultConfig;
        private System.Windows.Forms.CheckBox cbConfigureManually;
        private SummaryGrid defaultConfigSummary;
    }
}
