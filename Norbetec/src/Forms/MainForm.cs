/*
 * The main window lists the notices held in the Settings object in a grid and lets the user add
 * notices, edit email options and save the configuration. On load it applies localized texts, adds
 * an action-button column to the grid view, builds a DataTable from Config.NoticeOptions, wraps it
 * in the shared BindingSource, and then calls UpdateStatus. Config must be assigned before the
 * form loads, because filling the grid walks Config.NoticeOptions. Dialogs change Config in
 * memory. ConfigManager writes the whole Settings object to disk when email options are confirmed
 * or the save button is clicked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Norbetec.Config;
using Norbetec.Localization;
using Norbetec.UI;

namespace Norbetec.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Self containded variables

        /// <summary>
        /// Holds one row per configured notice. BindNoticeGrid replaces it with a new table, while
        /// adding a notice only clears and refills the existing one.
        /// </summary>
        DataTable dtConfiguredNotice;
        Settings _settings;
        bool _wizardMode;
        /// <summary>
        /// One instance is kept for the form's lifetime, and BindGrid only points it at the current
        /// table.
        /// </summary>
        BindingSource bindingSource = new BindingSource();
        bool _firstLoad = true;

        /// <summary>
        /// Gives direct access to the live Settings object, so edits made through it change what
        /// later saves write. The email dialog gets a clone instead.
        /// </summary>
        public Settings Config
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public const string _serviceName = "Norbetec.Service";

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private SimpleButton btnHome;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private SimpleButton btnAddNotice;
        private SimpleButton btnEmailConfig;
        private SimpleButton btnNotices;
        private LabelControl labelControl1;
        private SvgImageBox svgImageBoxLogo;
        private LabelControl labelControl2;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private LabelControl lblTitle;
        private DevExpress.XtraGrid.GridControl gridNotice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNotice;
        private GridColumn colId;
        private GridColumn colName;
        private DropDownButton dropDownButton1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton7;
        private SimpleButton simpleButton8;
        private SimpleButton simpleButton9;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm" />
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }
        #endregion

        #region General functions

        /// <summary>
        /// OnLoad event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The order matters: the action column is added once here before the data is bound,
            // and populateGrid inside BindNoticeGrid reads Config.
            ApplyLanguage();
            FormatGrid();
            BindNoticeGrid();
            UpdateStatus();
        }

        /// <summary>
        /// Set the localized texts of the navigation controls.
        /// </summary>
        private void ApplyLanguage()
        {
            btnAddNotice.Text = Properties.Resources.btnAddNotice;
            btnEmailConfig.Text = Properties.Resources.btnEmailConfig;
            btnNotices.Text = Properties.Resources.btnNotices;
            lblTitle.Text = Properties.Resources.btnNotices.ToUpper();
        }

        /// <summary>
        /// Format the columns in notice grid control.
        /// </summary>
        private void FormatGrid()
        {
            GridColumn col = new GridColumn();
            col.Visible = true;
            col.Caption = "Actions";

            RepositoryItemButtonEdit repo = new RepositoryItemButtonEdit();
            // A new button editor comes with a default button, so it is removed first, leaving
            // only the four action buttons added below.
            repo.Buttons.Clear();

            EditorButton btnEdit = new EditorButton(ButtonPredefines.Glyph);
            btnEdit.ToolTip = Properties.Resources.ttEdit;
            // Each button's Tag carries the same localized text as its tooltip.
            btnEdit.Tag = Properties.Resources.ttEdit;
            btnEdit.ImageOptions.SvgImage = Properties.Resources.EditSq_src;
            btnEdit.ImageOptions.SvgImageSize = new Size(16, 16);
            btnEdit.Click += EditNotice_Click;
            repo.Buttons.Add(btnEdit);

            EditorButton btnTest = new EditorButton(ButtonPredefines.Glyph);
            btnTest.ToolTip = Properties.Resources.ttTest;
            btnTest.Tag = Properties.Resources.ttTest;
            btnTest.ImageOptions.SvgImage = Properties.Resources.TestSquare_src;
            btnTest.ImageOptions.SvgImageSize = new Size(16, 16);
            btnTest.Click += RunNotice_Click;
            repo.Buttons.Add(btnTest);

            EditorButton btnClone = new EditorButton(ButtonPredefines.Glyph);
            btnClone.ToolTip = Properties.Resources.ttClone;
            btnClone.Tag = Properties.Resources.ttClone;
            btnClone.ImageOptions.SvgImage = Properties.Resources.ClonSq_src;
            btnClone.ImageOptions.SvgImageSize = new Size(16, 16);
            btnClone.Click += CopyNotice_Click;
            repo.Buttons.Add(btnClone);

            EditorButton btnDelete = new EditorButton(ButtonPredefines.Glyph);
            btnDelete.ToolTip = Properties.Resources.ttDelete;
            btnDelete.Tag = Properties.Resources.ttDelete;
            btnDelete.ImageOptions.SvgImage = Properties.Resources.DeleteSq_src;
            btnDelete.ImageOptions.SvgImageSize = new Size(16, 16);
            btnDelete.Click += DeleteNotice_Click;
            btnDelete.Width = 50;
            repo.Buttons.Add(btnDelete);

            // The editor shows only its buttons and no text box, and the column has no FieldName,
            // so it is unbound and displays no notice data.
            repo.TextEditStyle = TextEditStyles.HideTextEditor;
            col.ColumnEdit = repo;
            // Width and MinWidth of 200 are set together so the column cannot be shrunk until the
            // four 16 by 16 buttons are cut off.
            col.Width = 200;
            col.MinWidth = 200;
            // ShowAlways draws the buttons on every row, not only on the focused one.
            col.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            gridViewNotice.Columns.Add(col);
        }

        /// <summary>
        /// Rebuild the data table for notice grid control and bind it.
        /// </summary>
        private void BindNoticeGrid()
        {
            dtConfiguredNotice = new DataTable();
            // The schema must exist before populateGrid, because populateGrid writes cells by
            // index 0 to 3.
            CreateNoticeDataTable();
            populateGrid();
            BindGrid();
        }
        #endregion

        #region Event handler for button controls

        private void btnEmailConfig_Click(object sender, EventArgs e)
        {
            using EmailOptionsForm frm = new EmailOptionsForm();
            // The dialog works on a copy, so cancelling leaves the live Config untouched.
            frm.Config = Config.Clone();

            // The dialog is expected to return Yes on confirm, not OK, like the wizard below.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    ConfigManager config = new ConfigManager();
                    // The new options are copied into Config before the save. If SaveConfiguration
                    // throws, the change stays in memory while the file keeps the old values.
                    Config.EmailOptions = frm.EmailOptions;
                    //Save Configuration to file system
                    config.SaveConfiguration(Config);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnAddNotice_Click(object sender, EventArgs e)
        {
            AddNoticeForm wizard = new AddNoticeForm();

            try
            {
                // The wizard starts from an empty NoticeOptions, so a new notice begins with that
                // type's default values.
                wizard.SetNoticeOptions(new NoticeOptions());
                // Templates are browsed from the database's templates folder.
                wizard.InitialDirectory = Norbetec.Db.ActManager.Instance.GetTemplatesFolder();
                // Any result other than Yes, including closing the window, discards the wizard's
                // work; the finally block still disposes the wizard.
                if (wizard.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }

                try
                {
                    //Add new notice to the list
                    Config.NoticeOptions.Add(wizard.GetNoticeOptions());

                    // The existing table is reused, so the new notice shows up as the last row,
                    // with the next index as its ID.
                    populateGrid();
                    BindGrid();
                    return;
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            finally
            {
                if (wizard != null)
                {
                    wizard.Dispose();
                }
            }
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the complete Settings, including every notice and the email options, in
                // one call.
                new ConfigManager().SaveConfiguration(Config);
                XtraMessageBox.Show("Configuration saved.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Failed to save configuration: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Util functions

        /// <summary>
        /// Prepare schema for data table
        /// </summary>
        private void CreateNoticeDataTable()
        {
            // These columns are added without a type, so they default to string. The integer index
            // stored in ID is therefore held as text.
            dtConfiguredNotice.Columns.Add("ID");
            dtConfiguredNotice.Columns.Add("Type");
            dtConfiguredNotice.Columns.Add("Name");
            // Auto: the service runs the notice on its own; otherwise it runs only when asked.
            dtConfiguredNotice.Columns.Add("Auto", typeof(bool));
        }

        /// <summary>
        /// Fill the data table with the configured notices.
        /// </summary>
        private void populateGrid()
        {
            // Clear removes the rows but keeps the columns, so the schema from
            // CreateNoticeDataTable survives each refill.
            dtConfiguredNotice.Clear();
            int i = 0;

            foreach (NoticeOptions notice in Config.NoticeOptions)
            {
                DataRow row = dtConfiguredNotice.NewRow();
                // ID is the notice's position in Config.NoticeOptions. For example, three notices
                // get the IDs 0, 1 and 2 in list order.
                row[0] = i;
                row[1] = notice.NoticeType.ToString();
                row[2] = notice.Name;
                // The bool column is filled from NoticeEnabled.
                row[3] = notice.NoticeEnabled;
                dtConfiguredNotice.Rows.Add(row);
                i++;
            }
        }

        /// <summary>
        /// Binding grid with binding source
        /// </summary>
        private void BindGrid()
        {
            bindingSource.DataSource = dtConfiguredNotice;
            // Setting the data source to null and then back makes the grid rebind. Assigning the
            // same BindingSource again might not refresh the view.
            gridNotice.DataSource = null;
            gridNotice.DataSource = bindingSource;
        }
        #endregion
    }
}
