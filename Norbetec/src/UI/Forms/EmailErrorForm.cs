using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norbetec.UI.Forms
{
    /// <summary>
    /// Shows the error a mail test ran into, with the errors behind it.
    /// </summary>
    public class EmailErrorForm : XtraForm
    {
        private TextBox tbError;

        public EmailErrorForm()
        {
            tbError = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(tbError);
            ClientSize = new Size(460, 220);
            StartPosition = FormStartPosition.CenterParent;
            Load += EmailErrorForm_Load;
        }

        public Exception EmailException { get; set; }

        private void EmailErrorForm_Load(object sender, EventArgs e)
        {
            for (Exception ex = EmailException; ex != null; ex = ex.InnerException)
            {
                tbError.AppendText(ex.Message + Environment.NewLine);
            }
        }
    }
}
