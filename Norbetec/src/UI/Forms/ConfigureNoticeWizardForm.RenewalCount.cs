/*
 * Counts the records a renewal would affect for the record type chosen in lbType, and shows the
 * count or a localized message in a message box. The click handler reads the control values, runs
 * the ActManager query on a background task, then restores the progress indicator and the button
 * whatever the outcome.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using Norbetec.Config;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;
using Norbetec.Localization;
using Norbetec.License;
using Norbetec.UI.UserControls;
using Norbetec.UI.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Norbetec.Config.Enums;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private async void btnActionRenew_Click(object sender, EventArgs e)
        {
            try
            {
                progressActionRenew.Show();
                btnActionRenew.Enabled = false;
                string sTotal = "";
                // The index and table text are read here on the UI thread because the lambda below
                // runs on a pool thread, where WinForms controls must not be touched.
                int index = lbType.SelectedIndex;
                string sTableName = cLBTable.Text;
                await Task.Run(() =>
                {
                    // Any other index, such as -1 when nothing is selected, leaves this list
                    // empty, so the box shows 0.
                    List<Guid> records = new List<Guid>();
                    if (index == 0) // Contact
                    {
                        records = ActManager.Instance.GetRenewalRecords(RecordType.Contact, TableName.CONTACT, 0, "", bCancelFutureMeetings, true);
                    }
                    else if (index == 1) // Opportunity
                    {
                        records = ActManager.Instance.GetRenewalRecords(RecordType.Opportunity, TableName.OPPORTUNITY, 0, "", bCancelFutureMeetings, true);
                    }
                    else if (index == 2) // Other Module
                    {
                        records = ActManager.Instance.GetRenewalRecords(RecordType.Table, sTableName, 0, "", bCancelFutureMeetings, true);
                    }
                    // A null result shows a localized message instead of a count.
                    sTotal = records == null ? LocManager.Instance.GetLocalized(53958) : records.Count.ToString();
                });
                XtraMessageBox.Show(string.Concat(sTotal, ""), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside Task.Run come back at the await and land here, shown
                // after a localized prefix.
                XtraMessageBox.Show(string.Concat(LocManager.Instance.GetLocalized(54008), ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Running in finally means an error cannot leave the button disabled or the
                // progress indicator visible.
                progressActionRenew.Hide();
                btnActionRenew.Enabled = true;
            }
        }
    }
}
