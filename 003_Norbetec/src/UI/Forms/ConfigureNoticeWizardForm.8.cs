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
            // The dependent option is usable for every mode except the first entry; index 0
            // disables it.
            aNY3yflI7R.Enabled = NZL3liZ7KB.SelectedIndex != 0;
        }

        private void OnUserListSelectedValueChanged(object sender, System.EventArgs e)
        {

        }

        private void OnAddClick(object sender, System.EventArgs e)
        {
            // Any tab other than the first is treated as the team tab, so only tab index 0 adds
            // users.
            if (k8e3kWuSUE.SelectedTabPageIndex != 0)
            {
                AddSelectedTeam();
                return;
            }

            AddSelectedUser();
        }

        private void AddSelectedTeam()
        {
            // Nothing is selected, so there is nothing to add.
            if (E4X3wwPCRC.SelectedIndex < 0)
            {
                return;
            }

            // List entries are expected to be GenericUserTeam; any other item type leaves team
            // null and the next line throws.
            GenericUserTeam team = E4X3wwPCRC.SelectedItem as GenericUserTeam;

            LimitedAccessItem item = new LimitedAccessItem();
            item.Id = team.Id;
            item.Name = team.Name;
            item.Type = LimitedAccessItemType.Team;

            // The duplicate check depends on how LimitedAccessItem defines equality, because a
            // freshly built item is compared against the existing entries.
            if (q7W3HD4jS0.Items.Contains(item))
            {
                return;
            }

            q7W3HD4jS0.Items.Add(item);
        }

        private void AddSelectedUser()
        {
            if (vbM38IXV5w.SelectedIndex < 0)
            {
                return;
            }

            GenericUserTeam user = vbM38IXV5w.SelectedItem as GenericUserTeam;

            LimitedAccessItem item = new LimitedAccessItem();
            item.Id = user.Id;
            item.Name = user.Name;
            item.Type = LimitedAccessItemType.User;

            if (q7W3HD4jS0.Items.Contains(item))
            {
                return;
            }

            q7W3HD4jS0.Items.Add(item);
        }

        private void OnRemoveClick(object sender, System.EventArgs e)
        {
            // With no selection, the access list is left unchanged.
            if (q7W3HD4jS0.SelectedIndex < 0)
            {
                return;
            }
            q7W3HD4jS0.Items.RemoveAt(q7W3HD4jS0.SelectedIndex);
        }

        private void OnRestrictAccessCheckedChanged(object sender, System.EventArgs e)
        {
            // Each checkbox state sets both labels, so they always change together.
            if (!LjN3742PVJ.Checked)
            {
                lZF9nqKwuU.Text = vRnmgEFW5CnI6kONLmh(37542);
                iFG3bjQxgp.Text = vRnmgEFW5CnI6kONLmh(37592);
                return;
            }

            lZF9nqKwuU.Text = vRnmgEFW5CnI6kONLmh(37470);
            iFG3bjQxgp.Text = vRnmgEFW5CnI6kONLmh(37522);
        }

        protected override void Dispose(bool disposing)
        {
            // The extra component is released before base disposal, and only on an explicit
            // dispose.
            if (disposing && tEwil7Gv7I != null)
            {
                tEwil7Gv7I.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
