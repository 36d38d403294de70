/*
 * Helper methods that each append one value to a list control on the wizard form; string values
 * added to checked lists are wrapped in items that start out checked.
 */
#pragma warning disable IDE1006
using DevExpress.XtraEditors.Controls;
using Norbetec.Db.Entities;
using System.Windows.Forms;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm  : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Appends the value as a choice in the cbSourceTable combo box.
        /// </summary>
        private void SetDateLimitField(string a)
        {
            cbSourceTable.Items.Add(a);
        }

        private void SetAddFieldItems(string a)
        {
            // The same string also goes unwrapped into lbUsers.
            clbAddFields.Items.Add(new CheckedListBoxItem { CheckState = CheckState.Checked, Value = a });

            lbUsers.Items.Add(a);
        }

        private void SetUserTeamField(GenericUserTeam a)
        {
            // Stores the GenericUserTeam object itself, not a string.
            lbTeams.Items.Add(a);
        }

        private void SetClbEmailsToInclude(string a)
        {
            clbEmailsToInclude.Items.Add(new CheckedListBoxItem { CheckState = CheckState.Checked, Value = a });
        }
    }
}
#pragma warning restore IDE1006
