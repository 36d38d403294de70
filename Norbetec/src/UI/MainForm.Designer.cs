using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraBars;
using Norbetec;
using static Norbetec.CTM.ColorTransferMethods;
using Automation.Notice.Processor;
using Act.Framework;
using DevExpress.LookAndFeel;
using DevExpress.XtraSpellChecker.Forms;
using Norbetec.UI.GUI_Style;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using Norbetec.Config;
using Norbetec.Lic;
using System.Drawing.Printing;
using Act.Shared.Collections;
using KQC.OAuth;
using System.Data.OleDb;
using System.Security.Principal;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors;

namespace Norbetec.UI

{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm

    {
        /// <summary>
        /// Builds the main window layout. The notice list stays disabled until enabled elsewhere;
        /// several button click handlers do not match the button names, so check the handler before
        /// moving a button.
        /// </summary>
        private void InitializeComponent()
           {
            this.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.FilePathTextBox = new System.Windows.Forms.TextBox();
            this.PathLabel = new System.Windows.Forms.Label();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SettingsGroup = new System.Windows.Forms.GroupBox();
            this.StartButton = new System.Windows.Forms.Button();
            this.ReportGroup = new System.Windows.Forms.GroupBox();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.TestButton = new System.Windows.Forms.Button();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.noticeGrid = new System.Windows.Forms.DataGridView();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.HelpButton = new System.Windows.Forms.Button();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.ToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.SaveNoticesButton = new System.Windows.Forms.Button();
            this.LookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.Components);
            this.SettingsGroup.SuspendLayout();
            this.ReportGroup.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noticeGrid)).BeginInit();
            this.MainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).BeginInit();
            this.SuspendLayout();

            this.FilePathTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.FilePathTextBox.Location = new System.Drawing.Point(110, 21);
            this.FilePathTextBox.Name = (string)ResolveByIndex(38666);
            this.FilePathTextBox.Size = new System.Drawing.Size(632, 21);
            this.FilePathTextBox.TabIndex = 0;

            this.PathLabel.AutoSize = true;
            this.PathLabel.Location = new System.Drawing.Point(9, 24);
            this.PathLabel.Name = (string)ResolveByIndex(446);
            this.PathLabel.Size = new System.Drawing.Size(99, 13);
            this.PathLabel.TabIndex = 1;
            this.PathLabel.Text = (string)ResolveByIndex(38690);

            this.ValueTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ValueTextBox.Location = new System.Drawing.Point(110, 48);
            this.ValueTextBox.Name = (string)ResolveByIndex(38732);
            this.ValueTextBox.Size = new System.Drawing.Size(632, 21);
            this.ValueTextBox.TabIndex = 2;

            this.PasswordTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PasswordTextBox.Location = new System.Drawing.Point(110, 75);
            this.PasswordTextBox.Name = (string)ResolveByIndex(38756);
            this.PasswordTextBox.Size = new System.Drawing.Size(632, 21);
            this.PasswordTextBox.TabIndex = 3;
            this.PasswordTextBox.UseSystemPasswordChar = true;

            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Location = new System.Drawing.Point(9, 51);
            this.ValueLabel.Name = (string)ResolveByIndex(860);
            this.ValueLabel.Size = new System.Drawing.Size(82, 13);
            this.ValueLabel.TabIndex = 1;
            this.ValueLabel.Text = (string)ResolveByIndex(38780);

            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(9, 78);
            this.PasswordLabel.Name = (string)ResolveByIndex(494);
            this.PasswordLabel.Size = new System.Drawing.Size(80, 13);
            this.PasswordLabel.TabIndex = 1;
            this.PasswordLabel.Text = (string)ResolveByIndex(38812);

            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.CancelButton.Location = new System.Drawing.Point(747, 19);
            this.CancelButton.Name = (string)ResolveByIndex(38844);
            this.CancelButton.Size = new System.Drawing.Size(31, 23);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = (string)ResolveByIndex(1726);
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButtonClick);

            this.SettingsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SettingsGroup.Controls.Add(this.StartButton);
            this.SettingsGroup.Controls.Add(this.CancelButton);
            this.SettingsGroup.Controls.Add(this.FilePathTextBox);
            this.SettingsGroup.Controls.Add(this.PasswordTextBox);
            this.SettingsGroup.Controls.Add(this.PathLabel);
            this.SettingsGroup.Controls.Add(this.ValueTextBox);
            this.SettingsGroup.Controls.Add(this.ValueLabel);
            this.SettingsGroup.Controls.Add(this.PasswordLabel);
            this.SettingsGroup.Location = new System.Drawing.Point(12, 61);
            this.SettingsGroup.Name = (string)ResolveByIndex(38866);
            this.SettingsGroup.Size = new System.Drawing.Size(784, 134);
            this.SettingsGroup.TabIndex = 5;
            this.SettingsGroup.TabStop = false;
            this.SettingsGroup.Text = (string)ResolveByIndex(38884);

            this.StartButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.StartButton.Location = new System.Drawing.Point(357, 101);
            this.StartButton.Name = (string)ResolveByIndex(38932);
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 5;
            this.StartButton.Text = (string)ResolveByIndex(38952);
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartProcessing);

            this.ReportGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ReportGroup.Controls.Add(this.RefreshButton);
            this.ReportGroup.Controls.Add(this.ResetButton);
            this.ReportGroup.Controls.Add(this.ApplyButton);
            this.ReportGroup.Controls.Add(this.CloseButton);
            this.ReportGroup.Controls.Add(this.ImportButton);
            this.ReportGroup.Controls.Add(this.ExportButton);
            this.ReportGroup.Controls.Add(this.TestButton);
            this.ReportGroup.Controls.Add(this.OptionsGroup);
            this.ReportGroup.Controls.Add(this.DeleteButton);
            this.ReportGroup.Controls.Add(this.AddButton);
            this.ReportGroup.Controls.Add(this.RemoveButton);
            this.ReportGroup.Enabled = false;
            this.ReportGroup.Location = new System.Drawing.Point(12, 201);
            this.ReportGroup.Name = (string)ResolveByIndex(6320);
            this.ReportGroup.Size = new System.Drawing.Size(784, 358);
            this.ReportGroup.TabIndex = 6;
            this.ReportGroup.TabStop = false;
            this.ReportGroup.Text = (string)ResolveByIndex(38970);

            this.RefreshButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.RefreshButton.Location = new System.Drawing.Point(665, 269);
            this.RefreshButton.Name = (string)ResolveByIndex(39004);
            this.RefreshButton.Size = new System.Drawing.Size(113, 23);
            this.RefreshButton.TabIndex = 14;
            this.RefreshButton.Text = (string)ResolveByIndex(39030);
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.MoveNoticeDown);

            this.ResetButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ResetButton.Location = new System.Drawing.Point(665, 240);
            this.ResetButton.Name = (string)ResolveByIndex(39052);
            this.ResetButton.Size = new System.Drawing.Size(113, 23);
            this.ResetButton.TabIndex = 13;
            this.ResetButton.Text = (string)ResolveByIndex(39066);
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.MoveNoticeUp);

            this.ApplyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ApplyButton.Location = new System.Drawing.Point(665, 205);
            this.ApplyButton.Name = (string)ResolveByIndex(39084);
            this.ApplyButton.Size = new System.Drawing.Size(113, 26);
            this.ApplyButton.TabIndex = 12;
            this.ApplyButton.Text = (string)ResolveByIndex(39124);
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.DisableAllNotices);

            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CloseButton.Location = new System.Drawing.Point(665, 173);
            this.CloseButton.Name = (string)ResolveByIndex(39160);
            this.CloseButton.Size = new System.Drawing.Size(113, 26);
            this.CloseButton.TabIndex = 12;
            this.CloseButton.Text = (string)ResolveByIndex(39212);
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.EnableAllNotices);

            this.ImportButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ImportButton.Location = new System.Drawing.Point(665, 140);
            this.ImportButton.Name = (string)ResolveByIndex(39246);
            this.ImportButton.Size = new System.Drawing.Size(113, 27);
            this.ImportButton.TabIndex = 11;
            this.ImportButton.Text = (string)ResolveByIndex(39288);
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ToggleAllNotices);

            this.ExportButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ExportButton.Location = new System.Drawing.Point(665, 77);
            this.ExportButton.Name = (string)ResolveByIndex(39328);
            this.ExportButton.Size = new System.Drawing.Size(110, 23);
            this.ExportButton.TabIndex = 10;
            this.ExportButton.Text = (string)ResolveByIndex(39356);
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.AddNoticeOption);

            this.TestButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.TestButton.Location = new System.Drawing.Point(665, 326);
            this.TestButton.Name = (string)ResolveByIndex(39380);
            this.TestButton.Size = new System.Drawing.Size(113, 23);
            this.TestButton.TabIndex = 9;
            this.TestButton.Text = (string)ResolveByIndex(39416);
            this.TestButton.UseVisualStyleBackColor = true;
            this.TestButton.Click += new System.EventHandler(this.TestButtonClick);

            this.OptionsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.OptionsGroup.Controls.Add(this.noticeGrid);
            this.OptionsGroup.Location = new System.Drawing.Point(12, 19);
            this.OptionsGroup.Name = (string)ResolveByIndex(1386);
            this.OptionsGroup.Size = new System.Drawing.Size(647, 333);
            this.OptionsGroup.TabIndex = 4;
            this.OptionsGroup.TabStop = false;

            this.noticeGrid.AllowUserToAddRows = false;
            this.noticeGrid.AllowUserToDeleteRows = false;
            this.noticeGrid.AllowUserToResizeRows = false;
            this.noticeGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.noticeGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noticeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.noticeGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.noticeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noticeGrid.Location = new System.Drawing.Point(3, 17);
            this.noticeGrid.Name = (string)ResolveByIndex(6752);
            this.noticeGrid.ReadOnly = true;
            this.noticeGrid.RowHeadersVisible = false;
            this.noticeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.noticeGrid.Size = new System.Drawing.Size(641, 313);
            this.noticeGrid.TabIndex = 0;

            this.DeleteButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.DeleteButton.Location = new System.Drawing.Point(665, 106);
            this.DeleteButton.Name = (string)ResolveByIndex(2852);
            this.DeleteButton.Size = new System.Drawing.Size(110, 23);
            this.DeleteButton.TabIndex = 3;
            this.DeleteButton.Text = (string)ResolveByIndex(6762);
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteNoticeClick);

            this.AddButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.AddButton.Location = new System.Drawing.Point(665, 48);
            this.AddButton.Name = (string)ResolveByIndex(6780);
            this.AddButton.Size = new System.Drawing.Size(110, 23);
            this.AddButton.TabIndex = 2;
            this.AddButton.Text = (string)ResolveByIndex(6798);
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.EditNotice);

            this.RemoveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.RemoveButton.Location = new System.Drawing.Point(665, 19);
            this.RemoveButton.Name = (string)ResolveByIndex(6812);
            this.RemoveButton.Size = new System.Drawing.Size(110, 23);
            this.RemoveButton.TabIndex = 1;
            this.RemoveButton.Text = (string)ResolveByIndex(6828);
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.ConfigureNotices);

            this.SaveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.SaveButton.Enabled = false;
            this.SaveButton.Location = new System.Drawing.Point(596, 571);
            this.SaveButton.Name = (string)ResolveByIndex(6064);
            this.SaveButton.Size = new System.Drawing.Size(94, 23);
            this.SaveButton.TabIndex = 7;
            this.SaveButton.Text = (string)ResolveByIndex(39436);
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveSettingsClick);

            this.HelpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.HelpButton.Location = new System.Drawing.Point(696, 570);
            this.HelpButton.Name = (string)ResolveByIndex(548);
            this.HelpButton.Size = new System.Drawing.Size(94, 23);
            this.HelpButton.TabIndex = 8;
            this.HelpButton.Text = (string)ResolveByIndex(39452);
            this.HelpButton.UseVisualStyleBackColor = true;
            this.HelpButton.Click += new System.EventHandler(this.ExitClick);

            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ToolsMenuItem, this.HelpMenuItem });
            this.MainMenu.Location = new System.Drawing.Point(0, 32);
            this.MainMenu.Name = (string)ResolveByIndex(39468);
            this.MainMenu.Size = new System.Drawing.Size(808, 24);
            this.MainMenu.TabIndex = 10;
            this.MainMenu.Text = (string)ResolveByIndex(39468);

            this.ToolsMenuItem.Enabled = false;
            this.ToolsMenuItem.Font = new System.Drawing.Font((string)ResolveByIndex(39492), 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.ToolsMenuItem.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ToolsMenuItem.Name = (string)ResolveByIndex(39512);
            this.ToolsMenuItem.Size = new System.Drawing.Size(123, 20);
            this.ToolsMenuItem.Text = (string)ResolveByIndex(39578);
            this.ToolsMenuItem.Click += new System.EventHandler(this.MailMergeClick);

            this.HelpMenuItem.Name = (string)ResolveByIndex(39614);
            this.HelpMenuItem.Size = new System.Drawing.Size(52, 20);
            this.HelpMenuItem.Text = (string)ResolveByIndex(39662);
            this.HelpMenuItem.Click += new System.EventHandler(this.ShowAboutForm);

            this.Ribbon.ExpandCollapseItem.Id = 0;
            this.Ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.Ribbon.ExpandCollapseItem });
            this.Ribbon.Location = new System.Drawing.Point(0, 0);
            this.Ribbon.MaxItemId = 1;
            this.Ribbon.Name = (string)ResolveByIndex(588);
            this.Ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.Ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.Ribbon.ShowCategoryInCaption = false;
            this.Ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.Ribbon.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.Ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.Ribbon.ShowQatLocationSelector = false;
            this.Ribbon.ShowToolbarCustomizeItem = false;
            this.Ribbon.Size = new System.Drawing.Size(808, 32);
            this.Ribbon.Toolbar.ShowCustomizeItem = false;
            this.Ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.Ribbon.Click += new System.EventHandler(this.HandleReserved);

            this.SaveNoticesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.SaveNoticesButton.Enabled = false;
            this.SaveNoticesButton.Location = new System.Drawing.Point(496, 570);
            this.SaveNoticesButton.Name = (string)ResolveByIndex(39678);
            this.SaveNoticesButton.Size = new System.Drawing.Size(94, 23);
            this.SaveNoticesButton.TabIndex = 7;
            this.SaveNoticesButton.Text = (string)ResolveByIndex(39712);
            this.SaveNoticesButton.UseVisualStyleBackColor = true;
            this.SaveNoticesButton.Click += new System.EventHandler(this.SaveSettings);

            this.LookAndFeel.LookAndFeel.SkinName = (string)ResolveByIndex(39742);

            this.AcceptButton = this.StartButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 606);
            this.Controls.Add(this.HelpButton);
            this.Controls.Add(this.SaveNoticesButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.ReportGroup);
            this.Controls.Add(this.SettingsGroup);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.Ribbon);
            this.Icon = (System.Drawing.Icon)resources.GetObject((string)ResolveByIndex(774));
            this.MainMenuStrip = this.MainMenu;
            this.Name = (string)ResolveByIndex(39786);
            base.Ribbon = this.Ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = (string)ResolveByIndex(39806);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmAndClose);
            this.Load += new System.EventHandler(this.LoadSettings);
            this.Shown += new System.EventHandler(this.DoNothing);
            this.SettingsGroup.ResumeLayout(false);
            this.SettingsGroup.PerformLayout();
            this.ReportGroup.ResumeLayout(false);
            this.OptionsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.noticeGrid)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
