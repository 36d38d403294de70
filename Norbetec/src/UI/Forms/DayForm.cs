using System;
using System.Windows.Forms;
using Norbetec.Config;
using Norbetec.Config.Enums;
using DevExpress.XtraBars.Ribbon;

namespace Norbetec.UI.Forms
{
    /// <summary>
    /// One day rule of a notice: a number of days before or after the record's date field.
    /// </summary>
    public partial class DayForm : RibbonForm
    {
        /// <summary>
        /// The day shown on opening; after OK, a new day with the values chosen.
        /// </summary>
        public DayObject Day { get; set; }

        public DayForm()
        {
            InitializeComponent();
            cbBeforeOrAfter.Properties.Items.AddRange(Enum.GetValues(typeof(BeforeOrAfter)));
            cbBeforeOrAfter.SelectedIndex = 0;
        }

        private void DayForm_Load(object sender, EventArgs e)
        {
            if (Day != null)
            {
                nudDay.Value = Day.Day;
                cbBeforeOrAfter.EditValue = Day.BeforeOrAfter;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            Day = new DayObject((int)nudDay.Value, (BeforeOrAfter)cbBeforeOrAfter.EditValue);
            DialogResult = DialogResult.OK;
        }
    }
}
