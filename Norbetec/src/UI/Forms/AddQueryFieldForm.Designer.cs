namespace Norbetec.UI.Forms
{
    partial class AddQueryFieldForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.FormAssistant formAssistant;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SimpleButton applyQueryDetailsBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        protected internal DevExpress.XtraEditors.ComboBoxEdit cbFieldName;
        protected internal DevExpress.XtraEditors.ComboBoxEdit cbOperator;
        protected internal DevExpress.XtraEditors.CheckedComboBoxEdit cbValue;
        private DevExpress.XtraEditors.LabelControl lblTable;
        protected internal DevExpress.XtraEditors.ComboBoxEdit cbTable;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddQueryFieldForm));
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.cbFieldName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbOperator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbValue = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.applyQueryDetailsBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.formAssistant = new DevExpress.XtraBars.FormAssistant();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.cbTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.cbFieldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTable
            // 
            this.lblTable.Location = new System.Drawing.Point(14, 40);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(30, 13);
            this.lblTable.TabIndex = 36;
            this.lblTable.Text = "Table:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(184, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Field Name:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(416, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Operator:";
            // 
            // cbFieldName
            // 
            this.cbFieldName.Location = new System.Drawing.Point(184, 59);
            this.cbFieldName.Name = "cbFieldName";
            this.cbFieldName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFieldName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFieldName.Size = new System.Drawing.Size(226, 20);
            this.cbFieldName.TabIndex = 0;
            this.cbFieldName.SelectedIndexChanged += new System.EventHandler(this.CbFieldName_SelectedIndexChanged);
            // 
            // cbOperator
            // 
            this.cbOperator.Location = new System.Drawing.Point(416, 59);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbOperator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbOperator.Size = new System.Drawing.Size(164, 20);
            this.cbOperator.TabIndex = 1;
            this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.CbOperator_SelectedIndexChanged);
            // 
            // cbValue
            // 
            this.cbValue.EditValue = "";
            this.cbValue.Location = new System.Drawing.Point(586, 59);
            this.cbValue.MenuManager = this.ribbonControl1;
            this.cbValue.Name = "cbValue";
            this.cbValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbValue.Properties.SeparatorChar = ';';
            this.cbValue.Size = new System.Drawing.Size(223, 20);
            this.cbValue.TabIndex = 2;
            this.cbValue.Popup += new System.EventHandler(this.CbValue_Popup);
            // 
            // applyQueryDetailsBtn
            // 
            this.applyQueryDetailsBtn.Location = new System.Drawing.Point(653, 104);
            this.applyQueryDetailsBtn.Name = "applyQueryDetailsBtn";
            this.applyQueryDetailsBtn.Size = new System.Drawing.Size(75, 23);
            this.applyQueryDetailsBtn.TabIndex = 3;
            this.applyQueryDetailsBtn.Text = "Apply";
            this.applyQueryDetailsBtn.Click += new System.EventHandler(this.ApplyQueryDetailsBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(734, 104);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(586, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 37;
            this.label4.Text = "Value (s) :";
            // 
            // cbTable
            // 
            this.cbTable.Location = new System.Drawing.Point(14, 59);
            this.cbTable.Name = "cbTable";
            this.cbTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTable.Properties.ReadOnly = true;
            this.cbTable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTable.Size = new System.Drawing.Size(164, 20);
            this.cbTable.TabIndex = 33;
            this.cbTable.SelectedIndexChanged += new System.EventHandler(this.CbTable_SelectedIndexChanged);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.barButtonItem1});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 2;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsPageCategories.ShowCaptions = false;
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(827, 37);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Clear";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // AddQueryFieldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 139);
            this.Controls.Add(this.cbValue);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.applyQueryDetailsBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbFieldName);
            this.Controls.Add(this.cbTable);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = global::Norbetec.Properties.Resources.Norbetec_3_0_Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddQueryFieldForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add query details";
            this.Load += new System.EventHandler(this.AddQueryFieldForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbFieldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
