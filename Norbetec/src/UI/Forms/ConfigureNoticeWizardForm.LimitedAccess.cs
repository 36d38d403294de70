/*
 * Manages the notice's limited-access list: a user or team picked from one of two lists is wrapped
 * as a LimitedAccessItem and added to the access list, and the selected entry can be removed. The
 * date-mode combo turns the date field on or off, and the restrict-access checkbox swaps the texts
 * of the two access labels. Dispose releases the form's components container before the base
 * form's own cleanup.
 */
namespace Norbetec.UI.Forms
{
    using Norbetec.Config;
    using Norbetec.Db.Entities;
    using Norbetec.Localization;
    using System;
    using System.Linq;

    public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void OnModeSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The date field is disabled while the first mode (index 0) is selected, and enabled
            // for any other index.
            cbDateField.Enabled = cbDateMode.SelectedIndex != 0;
        }

        private void OnUserListSelectedValueChanged(object sender, System.EventArgs e)
        {

        }

        private void OnAddClick(object sender, System.EventArgs e)
        {
            // Tab index 0 is the users page, and any other tab adds from the teams list instead.
            if (xtcUsersTeams.SelectedTabPageIndex != 0)
            {
                AddSelectedTeam();
                return;
            }

            AddSelectedUser();
        }

        private void AddSelectedTeam()
        {
            // A negative index means no team is selected, so the click does nothing.
            if (lbTeams.SelectedIndex < 0)
            {
                return;
            }

            GenericUserTeam team = lbTeams.SelectedItem as GenericUserTeam;

            LimitedAccessItem item = new LimitedAccessItem();
            item.Id = team.Id;
            item.Name = team.Name;
            item.Type = LimitedAccessItemType.Team;

            // Contains compares through LimitedAccessItem's equality, so whether picking the same
            // team twice is skipped depends on how that type defines Equals.
            if (lbLimitedAccess.Items.Contains(item))
            {
                return;
            }

            lbLimitedAccess.Items.Add(item);
        }

        private void AddSelectedUser()
        {
            if (lbUsers.SelectedIndex < 0)
            {
                return;
            }

            GenericUserTeam user = lbUsers.SelectedItem as GenericUserTeam;

            LimitedAccessItem item = new LimitedAccessItem();
            item.Id = user.Id;
            item.Name = user.Name;
            item.Type = LimitedAccessItemType.User;

            // Same duplicate check as for teams, applied to the user item built above.
            if (lbLimitedAccess.Items.Contains(item))
            {
                return;
            }

            lbLimitedAccess.Items.Add(item);
        }

        private void OnRemoveClick(object sender, System.EventArgs e)
        {
            if (lbLimitedAccess.SelectedIndex < 0)
            {
                return;
            }
            // Only the selected entry is removed, and the click does nothing when no entry is
            // selected.
            lbLimitedAccess.Items.RemoveAt(lbLimitedAccess.SelectedIndex);
        }

        private void OnRestrictAccessCheckedChanged(object sender, System.EventArgs e)
        {
            // Each checkbox state loads both labels from its own pair of text ids.
            if (!chkRestrictAccess.Checked)
            {
                lblAccessList.Text = GetAccessLabelText(37542);
                lblAccessHint.Text = GetAccessLabelText(37592);
                return;
            }

            lblAccessList.Text = GetAccessLabelText(37470);
            lblAccessHint.Text = GetAccessLabelText(37522);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the form has no designer-created components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
