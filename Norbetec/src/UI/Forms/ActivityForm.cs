using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norbetec.Config;
using DevExpress.XtraBars.Ribbon;

namespace Norbetec.UI.Forms
{
    /// <summary>
    /// An activity a notice schedules: on which of the notice's days, of what type and priority,
    /// for which user, and about what.
    /// </summary>
    public partial class ActivityForm : RibbonForm
    {
        public List<DayObject> Days { get; set; }
        public List<string> ActivityTypes { get; set; }
        public List<string> Priorities { get; set; }
        public List<string> Users { get; set; }

        /// <summary>
        /// The activity shown on opening; after OK, a new activity with the values chosen.
        /// </summary>
        public ActivitySetting Activity { get; set; }

        public ActivityForm()
        {
            InitializeComponent();
        }

        private void ActivityForm_Load(object sender, EventArgs e)
        {
            cbDay.Properties.Items.AddRange(Days);
            cbActivityType.Properties.Items.AddRange(ActivityTypes);
            cbPriority.Properties.Items.AddRange(Priorities);
            cbScheduleWith.Properties.Items.AddRange(Users);
            if (Activity != null)
            {
                cbDay.EditValue = Activity.DaySetting;
                cbActivityType.Text = Activity.ActivityCategory;
                cbPriority.Text = Activity.Priority;
                cbScheduleWith.Text = Activity.ScheduleWith;
                teRegarding.Text = Activity.Regarding;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (cbDay.SelectedItem == null || string.IsNullOrEmpty(cbActivityType.Text) || string.IsNullOrEmpty(cbScheduleWith.Text))
            {
                MessageBox.Show("Please choose the day, the activity type and the user.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Activity = new ActivitySetting
            {
                DaySetting = (DayObject)cbDay.SelectedItem,
                ActivityCategory = cbActivityType.Text,
                Priority = cbPriority.Text,
                ScheduleWith = cbScheduleWith.Text,
                Regarding = teRegarding.Text
            };
            DialogResult = DialogResult.OK;
        }
    }
}
