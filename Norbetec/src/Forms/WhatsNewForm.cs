/*
 * Shows release notes in a read-only rich-text view that fills the form. InitializeComponents
 * builds the editor and hooks the Load handler. On Load the localized title is set and the HTML
 * resource is loaded into the editor, so content appears only once the form loads, not at
 * construction.
 */
using DevExpress.XtraRichEdit;
using Norbetec.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetec.Forms
{
    public class WhatsNewForm : DevExpress.XtraEditors.XtraForm
    {

        public WhatsNewForm()
        {
            InitializeComponents();
        }
        private void WhatsNewForm_Load(object sender, EventArgs e)
        {
            LoadStrings();
            // Setting HtmlText parses the resource as HTML and replaces the editor's document;
            // ReadOnly, set in InitializeComponents, stops the user from editing it.
            richEditControlWhatsNew.HtmlText = Properties.Resources.WhatsNew;
        }
        private void LoadStrings()
        {
            // Replaces the placeholder title assigned in InitializeComponents with the localized
            // string.
            Text = Strings.WhatsNewForm_LoadStrings_What_s_New;
        }
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when it exists; child controls such as the rich edit
            // control are disposed by base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required by Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponents()
        {
            this.richEditControlWhatsNew = new DevExpress.XtraRichEdit.RichEditControl();
            // Layout is suspended while the control and form are configured; ResumeLayout(false)
            // at the end resumes it without forcing an immediate layout pass.
            this.SuspendLayout();
            // 
            // richEditControlWhatsNew
            // 
            this.richEditControlWhatsNew.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControlWhatsNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControlWhatsNew.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.richEditControlWhatsNew.Location = new System.Drawing.Point(0, 0);
            this.richEditControlWhatsNew.Name = "richEditControlWhatsNew";
            this.richEditControlWhatsNew.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControlWhatsNew.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControlWhatsNew.ReadOnly = true;
            this.richEditControlWhatsNew.Size = new System.Drawing.Size(978, 764);
            this.richEditControlWhatsNew.TabIndex = 0;
            // 
            // WhatsNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 764);
            this.Controls.Add(this.richEditControlWhatsNew);
            this.Name = "WhatsNewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WhatsNewForm";
            // This subscription is what makes WhatsNewForm_Load run; without it the form keeps the
            // placeholder title and an empty editor.
            this.Load += new System.EventHandler(this.WhatsNewForm_Load);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlWhatsNew;
    }
}
