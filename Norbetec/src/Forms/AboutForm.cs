using Norbetec.Common;
using Norbetec.License;
using Norbetec.Localization;
using System;

namespace Norbetec.Forms
{
    /// <summary>
    /// The program version and the licence (key and subscription expiry), with the log viewer and
    /// the licence removal at hand.
    /// </summary>
    public class AboutForm : DevExpress.XtraEditors.XtraForm
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            LoadStrings();
            btnViewLogs.Text = Strings.AboutForm_AboutForm_Load_View_Logs;

            QLicenseManager licenseManager = QLicenseManager.GetInstance;
            lblVersion.Text = Strings.AboutForm_LoadStrings_Version + ": " + ProgramHelper.GetVersion();
            lblLicenseKey.Text = Strings.AboutForm_LoadStrings_License_Key + ": " + licenseManager.LicenseKey;
            lblExpiry.Text = Strings.AboutForm_LoadStrings_Subscription_Expiry + ": " + licenseManager.LicenseExpirationDate.ToShortDateString();
        }

        private void LoadStrings()
        {
            Text = Strings.AboutForm_LoadStrings_About;
            btnDeleteLicense.Text = Strings.AboutForm_LoadStrings_Delete_License;
        }

        private void btnViewLogs_Click(object sender, EventArgs e)
        {
            using (LogViewerForm dialog = new LogViewerForm())
            {
                dialog.ShowDialog(this);
            }
        }

        private void btnDeleteLicense_Click(object sender, EventArgs e)
        {
            // The licence manager tells its subscribers, and the login form ends the program.
            QLicenseManager.GetInstance.Unregister();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblLicenseKey = new DevExpress.XtraEditors.LabelControl();
            this.lblExpiry = new DevExpress.XtraEditors.LabelControl();
            this.btnViewLogs = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteLicense = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(20, 20);
            this.lblVersion.Name = "lblVersion";
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.Location = new System.Drawing.Point(20, 45);
            this.lblLicenseKey.Name = "lblLicenseKey";
            // 
            // lblExpiry
            // 
            this.lblExpiry.Location = new System.Drawing.Point(20, 70);
            this.lblExpiry.Name = "lblExpiry";
            // 
            // btnViewLogs
            // 
            this.btnViewLogs.Location = new System.Drawing.Point(20, 105);
            this.btnViewLogs.Name = "btnViewLogs";
            this.btnViewLogs.Size = new System.Drawing.Size(120, 27);
            this.btnViewLogs.TabIndex = 0;
            this.btnViewLogs.Click += new System.EventHandler(this.btnViewLogs_Click);
            // 
            // btnDeleteLicense
            // 
            this.btnDeleteLicense.Location = new System.Drawing.Point(150, 105);
            this.btnDeleteLicense.Name = "btnDeleteLicense";
            this.btnDeleteLicense.Size = new System.Drawing.Size(120, 27);
            this.btnDeleteLicense.TabIndex = 1;
            this.btnDeleteLicense.Click += new System.EventHandler(this.btnDeleteLicense_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 150);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.lblExpiry);
            this.Controls.Add(this.btnViewLogs);
            this.Controls.Add(this.btnDeleteLicense);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.LabelControl lblLicenseKey;
        private DevExpress.XtraEditors.LabelControl lblExpiry;
        private DevExpress.XtraEditors.SimpleButton btnViewLogs;
        private DevExpress.XtraEditors.SimpleButton btnDeleteLicense;
    }
}
