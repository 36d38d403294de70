namespace Norbetec.UI
{
    partial class EmailOptionsForm
    {
        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lbnSmtp25 = new System.Windows.Forms.RadioButton();
            this.lbnSmtp465 = new System.Windows.Forms.RadioButton();
            this.lbnSmtp587 = new System.Windows.Forms.RadioButton();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.trbCheckOften = new System.Windows.Forms.NumericUpDown();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tmLastCheckTime = new DevExpress.XtraEditors.TimeEdit();
            this.tcEmailType = new Norbetec.Components.TablessControl();
            this.tpSmtp = new System.Windows.Forms.TabPage();
            this.tpGmail = new System.Windows.Forms.TabPage();
            this.lbnOutlook = new System.Windows.Forms.RadioButton();
            this.lbnGmail = new System.Windows.Forms.RadioButton();
            this.lbnSmtp = new System.Windows.Forms.RadioButton();
            this.tpOutlook = new System.Windows.Forms.TabPage();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnGmailCancel = new System.Windows.Forms.Button();
            this.ppGmail = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnOutlookCancel = new System.Windows.Forms.Button();
            this.ppOutlook = new DevExpress.XtraWaitForm.ProgressPanel();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.svgImageBox1 = new DevExpress.XtraEditors.SvgImageBox();
            this.svgImageBox2 = new DevExpress.XtraEditors.SvgImageBox();
            this.svgImageBox3 = new DevExpress.XtraEditors.SvgImageBox();
            this.svgOutlook = new DevExpress.XtraEditors.SvgImageBox();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.svgSmtp = new DevExpress.XtraEditors.SvgImageBox();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbCheckOften)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgSmtp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgOutlook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox3)).BeginInit();
            this.tcEmailType.SuspendLayout();
            this.tpSmtp.SuspendLayout();
            this.tpGmail.SuspendLayout();
            this.tpOutlook.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.Size = new System.Drawing.Size(472, 0);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.Image = EmailOptionsImages.GetDialogImage();
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(72, 14);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "E-mail type";
            // 
            // svgSmtp
            // 
            this.svgSmtp.Location = new System.Drawing.Point(72, 40);
            this.svgSmtp.Name = "svgSmtp";
            this.svgSmtp.Size = new System.Drawing.Size(20, 20);
            // 
            // lbnSmtp
            // 
            this.lbnSmtp.Location = new System.Drawing.Point(96, 40);
            this.lbnSmtp.Name = "lbnSmtp";
            this.lbnSmtp.Size = new System.Drawing.Size(80, 20);
            this.lbnSmtp.TabIndex = 0;
            this.lbnSmtp.Text = "SMTP";
            this.lbnSmtp.Checked = true;
            this.lbnSmtp.CheckedChanged += new System.EventHandler(this.lbnEmailType_CheckedChanged);
            this.lbnSmtp.CheckedChanged += new System.EventHandler(this.lbnSmtp_CheckedChanged);
            // 
            // svgImageBox1
            // 
            this.svgImageBox1.Location = new System.Drawing.Point(182, 40);
            this.svgImageBox1.Name = "svgImageBox1";
            this.svgImageBox1.Size = new System.Drawing.Size(20, 20);
            // 
            // lbnGmail
            // 
            this.lbnGmail.Location = new System.Drawing.Point(206, 40);
            this.lbnGmail.Name = "lbnGmail";
            this.lbnGmail.Size = new System.Drawing.Size(80, 20);
            this.lbnGmail.TabIndex = 1;
            this.lbnGmail.Text = "Gmail";
            this.lbnGmail.CheckedChanged += new System.EventHandler(this.lbnEmailType_CheckedChanged);
            // 
            // svgOutlook
            // 
            this.svgOutlook.Location = new System.Drawing.Point(292, 40);
            this.svgOutlook.Name = "svgOutlook";
            this.svgOutlook.Size = new System.Drawing.Size(20, 20);
            // 
            // lbnOutlook
            // 
            this.lbnOutlook.Location = new System.Drawing.Point(316, 40);
            this.lbnOutlook.Name = "lbnOutlook";
            this.lbnOutlook.Size = new System.Drawing.Size(90, 20);
            this.lbnOutlook.TabIndex = 2;
            this.lbnOutlook.Text = "Outlook";
            this.lbnOutlook.CheckedChanged += new System.EventHandler(this.lbnEmailType_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 83);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "From address";
            // 
            // tbFrom
            // 
            this.tbFrom.Location = new System.Drawing.Point(130, 80);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(330, 20);
            this.tbFrom.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 109);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "User name";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new System.Drawing.Point(130, 106);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(330, 20);
            this.tbUserName.TabIndex = 4;
            this.tbUserName.Leave += new System.EventHandler(this.tbUserName_Leave);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 135);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Test recipient";
            // 
            // tbTo
            // 
            this.tbTo.Location = new System.Drawing.Point(130, 132);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(330, 20);
            this.tbTo.TabIndex = 5;
            // 
            // tcEmailType
            // 
            this.tcEmailType.Controls.Add(this.tpSmtp);
            this.tcEmailType.Controls.Add(this.tpGmail);
            this.tcEmailType.Controls.Add(this.tpOutlook);
            this.tcEmailType.Location = new System.Drawing.Point(12, 162);
            this.tcEmailType.Name = "tcEmailType";
            this.tcEmailType.Size = new System.Drawing.Size(448, 176);
            this.tcEmailType.TabIndex = 6;
            // 
            // tpSmtp
            // 
            this.tpSmtp.Controls.Add(this.simpleButton3);
            this.tpSmtp.Controls.Add(this.lbnSmtp587);
            this.tpSmtp.Controls.Add(this.lbnSmtp465);
            this.tpSmtp.Controls.Add(this.lbnSmtp25);
            this.tpSmtp.Controls.Add(this.labelControl14);
            this.tpSmtp.Controls.Add(this.nudPort);
            this.tpSmtp.Controls.Add(this.labelControl5);
            this.tpSmtp.Controls.Add(this.tbServer);
            this.tpSmtp.Controls.Add(this.labelControl4);
            this.tpSmtp.Controls.Add(this.tbPassword);
            this.tpSmtp.Controls.Add(this.labelControl3);
            this.tpSmtp.Name = "tpSmtp";
            this.tpSmtp.Padding = new System.Windows.Forms.Padding(3);
            this.tpSmtp.Text = "SMTP";
            this.tpSmtp.UseVisualStyleBackColor = true;
            // 
            // tpGmail
            // 
            this.tpGmail.Controls.Add(this.btnGmailCancel);
            this.tpGmail.Controls.Add(this.ppGmail);
            this.tpGmail.Controls.Add(this.simpleButton1);
            this.tpGmail.Controls.Add(this.labelControl10);
            this.tpGmail.Controls.Add(this.svgImageBox2);
            this.tpGmail.Name = "tpGmail";
            this.tpGmail.Padding = new System.Windows.Forms.Padding(3);
            this.tpGmail.Text = "Gmail";
            this.tpGmail.UseVisualStyleBackColor = true;
            // 
            // tpOutlook
            // 
            this.tpOutlook.Controls.Add(this.btnOutlookCancel);
            this.tpOutlook.Controls.Add(this.ppOutlook);
            this.tpOutlook.Controls.Add(this.simpleButton2);
            this.tpOutlook.Controls.Add(this.labelControl11);
            this.tpOutlook.Controls.Add(this.svgImageBox3);
            this.tpOutlook.Name = "tpOutlook";
            this.tpOutlook.Padding = new System.Windows.Forms.Padding(3);
            this.tpOutlook.Text = "Outlook";
            this.tpOutlook.UseVisualStyleBackColor = true;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 11);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Password";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(110, 8);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(320, 20);
            this.tbPassword.TabIndex = 7;
            this.tbPassword.PasswordChar = '*';
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(8, 37);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "SMTP server";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(110, 34);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(320, 20);
            this.tbServer.TabIndex = 8;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 63);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Port";
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point(110, 60);
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(80, 20);
            this.nudPort.TabIndex = 9;
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(8, 89);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Text = "Standard ports";
            // 
            // lbnSmtp25
            // 
            this.lbnSmtp25.Location = new System.Drawing.Point(110, 87);
            this.lbnSmtp25.Name = "lbnSmtp25";
            this.lbnSmtp25.Size = new System.Drawing.Size(50, 20);
            this.lbnSmtp25.TabIndex = 10;
            this.lbnSmtp25.Text = "25";
            this.lbnSmtp25.Checked = true;
            this.lbnSmtp25.CheckedChanged += new System.EventHandler(this.lbnSmtpPort_CheckedChanged);
            // 
            // lbnSmtp465
            // 
            this.lbnSmtp465.Location = new System.Drawing.Point(164, 87);
            this.lbnSmtp465.Name = "lbnSmtp465";
            this.lbnSmtp465.Size = new System.Drawing.Size(90, 20);
            this.lbnSmtp465.TabIndex = 11;
            this.lbnSmtp465.Text = "465 (SSL)";
            this.lbnSmtp465.CheckedChanged += new System.EventHandler(this.lbnSmtpPort_CheckedChanged);
            // 
            // lbnSmtp587
            // 
            this.lbnSmtp587.Location = new System.Drawing.Point(258, 87);
            this.lbnSmtp587.Name = "lbnSmtp587";
            this.lbnSmtp587.Size = new System.Drawing.Size(90, 20);
            this.lbnSmtp587.TabIndex = 12;
            this.lbnSmtp587.Text = "587 (TLS)";
            this.lbnSmtp587.CheckedChanged += new System.EventHandler(this.lbnSmtpPort_CheckedChanged);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(110, 116);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(150, 25);
            this.simpleButton3.TabIndex = 13;
            this.simpleButton3.Text = "Send test message";
            this.simpleButton3.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // svgImageBox2
            // 
            this.svgImageBox2.Location = new System.Drawing.Point(8, 10);
            this.svgImageBox2.Name = "svgImageBox2";
            this.svgImageBox2.Size = new System.Drawing.Size(32, 32);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(50, 18);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Sign in with the Google account of the user name.";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(50, 48);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(170, 25);
            this.simpleButton1.TabIndex = 14;
            this.simpleButton1.Text = "Sign in with Google";
            this.simpleButton1.Click += new System.EventHandler(this.btnGmailSignIn_Click);
            // 
            // ppGmail
            // 
            this.ppGmail.Location = new System.Drawing.Point(50, 82);
            this.ppGmail.Name = "ppGmail";
            this.ppGmail.Size = new System.Drawing.Size(250, 44);
            this.ppGmail.Caption = "Please wait";
            this.ppGmail.Description = "Signing in...";
            this.ppGmail.Visible = false;
            // 
            // btnGmailCancel
            // 
            this.btnGmailCancel.Location = new System.Drawing.Point(310, 92);
            this.btnGmailCancel.Name = "btnGmailCancel";
            this.btnGmailCancel.Size = new System.Drawing.Size(75, 25);
            this.btnGmailCancel.TabIndex = 15;
            this.btnGmailCancel.Text = "Cancel";
            this.btnGmailCancel.Visible = false;
            this.btnGmailCancel.Click += new System.EventHandler(this.btnGmailCancel_Click);
            // 
            // svgImageBox3
            // 
            this.svgImageBox3.Location = new System.Drawing.Point(8, 10);
            this.svgImageBox3.Name = "svgImageBox3";
            this.svgImageBox3.Size = new System.Drawing.Size(32, 32);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(50, 18);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "Sign in with the Microsoft account of the user name.";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(50, 48);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(170, 25);
            this.simpleButton2.TabIndex = 16;
            this.simpleButton2.Text = "Sign in with Microsoft";
            this.simpleButton2.Click += new System.EventHandler(this.btnOutlookSignIn_Click);
            // 
            // ppOutlook
            // 
            this.ppOutlook.Location = new System.Drawing.Point(50, 82);
            this.ppOutlook.Name = "ppOutlook";
            this.ppOutlook.Size = new System.Drawing.Size(250, 44);
            this.ppOutlook.Caption = "Please wait";
            this.ppOutlook.Description = "Signing in...";
            this.ppOutlook.Visible = false;
            // 
            // btnOutlookCancel
            // 
            this.btnOutlookCancel.Location = new System.Drawing.Point(310, 92);
            this.btnOutlookCancel.Name = "btnOutlookCancel";
            this.btnOutlookCancel.Size = new System.Drawing.Size(75, 25);
            this.btnOutlookCancel.TabIndex = 17;
            this.btnOutlookCancel.Text = "Cancel";
            this.btnOutlookCancel.Visible = false;
            this.btnOutlookCancel.Click += new System.EventHandler(this.btnOutlookCancel_Click);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(12, 350);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "Service";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 375);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Start time";
            // 
            // tmLastCheckTime
            // 
            this.tmLastCheckTime.Location = new System.Drawing.Point(130, 372);
            this.tmLastCheckTime.Name = "tmLastCheckTime";
            this.tmLastCheckTime.Size = new System.Drawing.Size(100, 20);
            this.tmLastCheckTime.TabIndex = 18;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 401);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Check every";
            // 
            // trbCheckOften
            // 
            this.trbCheckOften.Location = new System.Drawing.Point(130, 398);
            this.trbCheckOften.Name = "trbCheckOften";
            this.trbCheckOften.Size = new System.Drawing.Size(60, 20);
            this.trbCheckOften.TabIndex = 19;
            this.trbCheckOften.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(196, 401);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "minutes";
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(12, 440);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(80, 25);
            this.simpleButton6.TabIndex = 20;
            this.simpleButton6.Visible = false;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(294, 440);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(80, 25);
            this.simpleButton4.TabIndex = 21;
            this.simpleButton4.Text = "OK";
            this.simpleButton4.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(380, 440);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(80, 25);
            this.simpleButton5.TabIndex = 22;
            this.simpleButton5.Text = "Cancel";
            this.simpleButton5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton5.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EmailOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton5;
            this.ClientSize = new System.Drawing.Size(472, 477);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.trbCheckOften);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.tmLastCheckTime);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.tcEmailType);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lbnOutlook);
            this.Controls.Add(this.svgOutlook);
            this.Controls.Add(this.lbnGmail);
            this.Controls.Add(this.svgImageBox1);
            this.Controls.Add(this.lbnSmtp);
            this.Controls.Add(this.svgSmtp);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailOptionsForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-mail Options";
            this.Load += new System.EventHandler(this.EmailOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbCheckOften)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgSmtp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgOutlook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageBox3)).EndInit();
            this.tpSmtp.ResumeLayout(false);
            this.tpSmtp.PerformLayout();
            this.tpGmail.ResumeLayout(false);
            this.tpGmail.PerformLayout();
            this.tpOutlook.ResumeLayout(false);
            this.tpOutlook.PerformLayout();
            this.tcEmailType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Accessor of the dialog's picture. The resource is not in the project, so it gives a blank
    /// placeholder.
    /// </summary>
    internal static class EmailOptionsImages
    {
        internal static System.Drawing.Bitmap GetDialogImage()
        {
            return new System.Drawing.Bitmap(48, 48);
        }
    }
}
