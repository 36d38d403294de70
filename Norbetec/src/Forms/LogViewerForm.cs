using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norbetec.Localization;
using EVLEVAN.Logging;

namespace Norbetec.Forms {
  public class LogViewerForm : RibbonForm {
    private string _logFolder;
    private string _logFileName;
    private string _logFilePath;
    private long _lastPosition;
    private bool _hasNewData;

    private IContainer components;
    private FormAssistant formAssistant1;
    private RibbonControl ribbonControl1;
    private GroupControl groupControlSelection;
    private ComboBoxEdit comboBoxEditSource;
    private LabelControl labelControlSource;
    private ComboBoxEdit comboBoxEditFile;
    private LabelControl labelControlFile;
    private GroupControl groupControlLog;
    private MemoEdit memoEditLog;
    private SimpleButton simpleButtonClose;
    private System.Windows.Forms.Timer timerRefresh;
    private SimpleButton simpleButtonReload;
    private SimpleButton simpleButtonOpenFolder;

    public LogViewerForm() {
      InitializeComponent();
    }

    private void LogViewerForm_Load(object sender, EventArgs e) {
      LoadStrings();
      FillSourceCombo();
    }

    private void FillSourceCombo() {
      comboBoxEditSource.Properties.Items.Add(Norbetec.Common.ProgramHelper.ProgramName);
      comboBoxEditSource.Properties.Items.Add("Norbetec Service");
      // Selecting the first source raises SelectedIndexChanged, which fills the file list.
      comboBoxEditSource.SelectedIndex = 0;
    }

    private void LoadStrings() {
      Text = Strings.LogViewerForm_LoadStrings_Log_Viewer;
    }

    private void simpleButtonClose_Click(object sender, EventArgs e) {
      Close();
    }

    private void comboBoxEditSource_SelectedIndexChanged(object sender, EventArgs e) {
      LoadFileList();
    }

    private void LoadFileList() {
      try {
        SetLogFolder();
        List<string> files = LoadAndSortFilesByDate(_logFolder);
        comboBoxEditFile.Properties.Items.Clear();
        comboBoxEditFile.Properties.Items.AddRange(files);
      } catch (Exception ex) {
        Logger.Instance.Log(ex.Message, EVLEVAN.Logging.LogLevel.Err);
      }
    }

    private void SetLogFolder() {
      string baseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "");
      // Index 0 selects the first subfolder; any other index selects the second. They are the
      // folders the program's and the service's Program.Main give the logger.
      _logFolder = comboBoxEditSource.SelectedIndex == 0 ? Path.Combine(baseFolder, Q.s(34552)) : Path.Combine(baseFolder, @"Norreren\Norbetec\Logs\Norbetec Service");
    }

    /// <summary>
    /// A missing folder yields an empty list rather than an exception; the newest file comes first.
    /// </summary>
    public List<string> LoadAndSortFilesByDate(string folder) {
      if (!Directory.Exists(folder)) {
        return new List<string>();
      }
      return new DirectoryInfo(folder).GetFiles()
        .OrderByDescending(file => file.LastWriteTime)
        .Select(file => file.Name)
        .ToList();
    }

    private void comboBoxEditFile_SelectedIndexChanged(object sender, EventArgs e) {
      // The index is -1 after the list is cleared for a new source, and there is then no file to
      // open.
      if (comboBoxEditFile.SelectedIndex < 0) return;
      // The folder is recomputed from the current source so the path matches the list the file was
      // picked from.
      SetLogFolder();
      SetLogFileName();
      SetLogFilePath();
      LoadLog();
    }

    private void SetLogFilePath() {
      _logFilePath = Path.Combine(_logFolder, _logFileName);
    }

    private void SetLogFileName() {
      _logFileName = comboBoxEditFile.Text;
    }

    private void LoadLog() {
      try {
        // Must be reset before reading so that a reload shows the whole file instead of only the
        // tail.
        _lastPosition = 0L;
        memoEditLog.Text = ReadLogFile(_logFilePath);
        memoEditLog.SelectionStart = memoEditLog.Text.Length;
        memoEditLog.ScrollToCaret();
        memoEditLog.DeselectAll();
      } catch (Exception ex) {
        Logger.Instance.Log(ex.Message, EVLEVAN.Logging.LogLevel.Err);
      }
    }

    /// <summary>
    /// Does nothing until a file has been chosen; afterwards it appends whatever was written since
    /// the previous read.
    /// </summary>
    private void timerRefresh_Tick(object sender, EventArgs e) {
      if (string.IsNullOrEmpty(_logFilePath)) return;
      memoEditLog.Text = memoEditLog.Text + ReadLogFile(_logFilePath);
      if (!_hasNewData) return;
      _hasNewData = false;
      memoEditLog.SelectionStart = memoEditLog.Text.Length;
      memoEditLog.ScrollToCaret();
      memoEditLog.DeselectAll();
    }

    private string ReadLogFile(string path) {
      StringBuilder sb = new StringBuilder();
      // ReadWrite sharing lets the file be opened while the logger still holds it open for
      // writing.
      using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
        // Resumes at the stored offset so that only text after the last read is returned; an
        // offset of 0 reads the whole file.
        stream.Seek(_lastPosition, SeekOrigin.Begin);
        using (StreamReader reader = new StreamReader(stream)) {
          string line;
          while ((line = reader.ReadLine()) != null) {
            sb.AppendLine(line);
            // The offset is taken from the underlying stream after each line, and the next call
            // seeks there.
            _lastPosition = stream.Position;
            // Set only when at least one line was read, so the tick handler scrolls only after new
            // text arrived.
            _hasNewData = true;
          }
        }
        stream.Close();
      }
      return sb.ToString();
    }

    private void simpleButtonReload_Click(object sender, EventArgs e) {
      // Reuses the selection handler, so the file is read again from the start.
      comboBoxEditFile_SelectedIndexChanged(sender, e);
    }

    private void simpleButtonOpenFolder_Click(object sender, EventArgs e) {
      SetLogFolder();
      if (Directory.Exists(_logFolder)) {
        Process.Start(_logFolder);
      }
    }

    private void LogViewerForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Stops the timer so no tick reads into the memo while the form is closing.
      timerRefresh.Enabled = false;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LogViewerForm));
      formAssistant1 = new FormAssistant();
      ribbonControl1 = new RibbonControl();
      groupControlSelection = new GroupControl();
      labelControlSource = new LabelControl();
      comboBoxEditSource = new ComboBoxEdit();
      comboBoxEditFile = new ComboBoxEdit();
      labelControlFile = new LabelControl();
      groupControlLog = new GroupControl();
      memoEditLog = new MemoEdit();
      simpleButtonClose = new SimpleButton();
      timerRefresh = new System.Windows.Forms.Timer(components);
      simpleButtonReload = new SimpleButton();
      simpleButtonOpenFolder = new SimpleButton();
      ((ISupportInitialize)ribbonControl1).BeginInit();
      ((ISupportInitialize)groupControlSelection).BeginInit();
      groupControlSelection.SuspendLayout();
      ((ISupportInitialize)comboBoxEditSource.Properties).BeginInit();
      ((ISupportInitialize)comboBoxEditFile.Properties).BeginInit();
      ((ISupportInitialize)groupControlLog).BeginInit();
      groupControlLog.SuspendLayout();
      ((ISupportInitialize)memoEditLog.Properties).BeginInit();
      SuspendLayout();
      // 
      // ribbonControl1
      // 
      ribbonControl1.ExpandCollapseItem.Id = 0;
      ribbonControl1.Items.AddRange(new BarItem[] {
        ribbonControl1.ExpandCollapseItem,
        ribbonControl1.SearchEditItem});
      ribbonControl1.Location = new Point(0, 0);
      ribbonControl1.MaxItemId = 1;
      ribbonControl1.Name = "";
      ribbonControl1.OptionsPageCategories.ShowCaptions = false;
      ribbonControl1.RibbonStyle = RibbonControlStyle.Office2013;
      ribbonControl1.ShowApplicationButton = DefaultBoolean.False;
      ribbonControl1.ShowDisplayOptionsMenuButton = DefaultBoolean.False;
      ribbonControl1.ShowExpandCollapseButton = DefaultBoolean.False;
      ribbonControl1.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
      ribbonControl1.ShowQatLocationSelector = false;
      ribbonControl1.ShowToolbarCustomizeItem = false;
      ribbonControl1.Size = new Size(948, 36);
      ribbonControl1.Toolbar.ShowCustomizeItem = false;
      ribbonControl1.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
      // 
      // groupControlSelection
      // 
      groupControlSelection.Controls.Add(simpleButtonOpenFolder);
      groupControlSelection.Controls.Add(simpleButtonReload);
      groupControlSelection.Controls.Add(comboBoxEditFile);
      groupControlSelection.Controls.Add(labelControlFile);
      groupControlSelection.Controls.Add(comboBoxEditSource);
      groupControlSelection.Controls.Add(labelControlSource);
      groupControlSelection.Location = new Point(12, 47);
      groupControlSelection.Name = "";
      groupControlSelection.Size = new Size(924, 100);
      groupControlSelection.TabIndex = 21;
      groupControlSelection.Text = "";
      // 
      // labelControlSource
      // 
      labelControlSource.Location = new Point(14, 37);
      labelControlSource.Name = "";
      labelControlSource.Size = new Size(57, 13);
      labelControlSource.TabIndex = 0;
      labelControlSource.Text = "Source";
      // 
      // comboBoxEditSource
      // 
      comboBoxEditSource.Location = new Point(14, 56);
      comboBoxEditSource.MenuManager = ribbonControl1;
      comboBoxEditSource.Name = "";
      comboBoxEditSource.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo)});
      comboBoxEditSource.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      comboBoxEditSource.Size = new Size(165, 20);
      comboBoxEditSource.TabIndex = 1;
      comboBoxEditSource.SelectedIndexChanged += new EventHandler(comboBoxEditSource_SelectedIndexChanged);
      // 
      // comboBoxEditFile
      // 
      comboBoxEditFile.Location = new Point(341, 56);
      comboBoxEditFile.MenuManager = ribbonControl1;
      comboBoxEditFile.Name = "";
      comboBoxEditFile.Properties.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo)});
      comboBoxEditFile.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      comboBoxEditFile.Size = new Size(341, 20);
      comboBoxEditFile.TabIndex = 3;
      comboBoxEditFile.SelectedIndexChanged += new EventHandler(comboBoxEditFile_SelectedIndexChanged);
      // 
      // labelControlFile
      // 
      labelControlFile.Location = new Point(341, 37);
      labelControlFile.Name = "";
      labelControlFile.Size = new Size(40, 13);
      labelControlFile.TabIndex = 2;
      labelControlFile.Text = "File";
      // 
      // groupControlLog
      // 
      groupControlLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupControlLog.Controls.Add(memoEditLog);
      groupControlLog.Location = new Point(12, 153);
      groupControlLog.Name = "";
      groupControlLog.Size = new Size(924, 558);
      groupControlLog.TabIndex = 22;
      groupControlLog.Text = "";
      // 
      // memoEditLog
      // 
      memoEditLog.Dock = DockStyle.Fill;
      memoEditLog.Location = new Point(2, 23);
      memoEditLog.MenuManager = ribbonControl1;
      memoEditLog.Name = "";
      memoEditLog.Properties.ReadOnly = true;
      memoEditLog.Properties.ScrollBars = ScrollBars.Both;
      memoEditLog.Properties.UseReadOnlyAppearance = false;
      memoEditLog.Properties.WordWrap = false;
      memoEditLog.Size = new Size(920, 533);
      memoEditLog.TabIndex = 0;
      // 
      // simpleButtonClose
      // 
      simpleButtonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      simpleButtonClose.Location = new Point(859, 728);
      simpleButtonClose.Name = "";
      simpleButtonClose.Size = new Size(75, 23);
      simpleButtonClose.TabIndex = 23;
      simpleButtonClose.Text = "Close";
      simpleButtonClose.Click += new EventHandler(simpleButtonClose_Click);
      // 
      // timerRefresh
      // 
      timerRefresh.Enabled = true;
      timerRefresh.Interval = 500;
      timerRefresh.Tick += new EventHandler(timerRefresh_Tick);
      // 
      // simpleButtonReload
      // 
      simpleButtonReload.Location = new Point(688, 54);
      simpleButtonReload.Name = "";
      simpleButtonReload.Size = new Size(75, 23);
      simpleButtonReload.TabIndex = 4;
      simpleButtonReload.Text = "Reload";
      simpleButtonReload.Click += new EventHandler(simpleButtonReload_Click);
      // 
      // simpleButtonOpenFolder
      // 
      simpleButtonOpenFolder.Location = new Point(185, 54);
      simpleButtonOpenFolder.Name = "";
      simpleButtonOpenFolder.Size = new Size(75, 23);
      simpleButtonOpenFolder.TabIndex = 5;
      simpleButtonOpenFolder.Text = "Open Folder";
      simpleButtonOpenFolder.Click += new EventHandler(simpleButtonOpenFolder_Click);
      // 
      // LogViewerForm
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(948, 763);
      Controls.Add(simpleButtonClose);
      Controls.Add(groupControlLog);
      Controls.Add(groupControlSelection);
      Controls.Add(ribbonControl1);
      IconOptions.Icon = (Icon)resources.GetObject("");
      IconOptions.Image = Properties.Resources.LogViewerImage;
      Name = "";
      Ribbon = ribbonControl1;
      StartPosition = FormStartPosition.CenterParent;
      Text = "";
      FormClosing += new FormClosingEventHandler(LogViewerForm_FormClosing);
      Load += new EventHandler(LogViewerForm_Load);
      ((ISupportInitialize)ribbonControl1).EndInit();
      ((ISupportInitialize)groupControlSelection).EndInit();
      groupControlSelection.ResumeLayout(false);
      groupControlSelection.PerformLayout();
      ((ISupportInitialize)comboBoxEditSource.Properties).EndInit();
      ((ISupportInitialize)comboBoxEditFile.Properties).EndInit();
      ((ISupportInitialize)groupControlLog).EndInit();
      groupControlLog.ResumeLayout(false);
      ((ISupportInitialize)memoEditLog.Properties).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
