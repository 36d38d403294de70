using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Norbetec.Config;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norbetec.Common;
using Norbetec.Components;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Events

        private void daySettingsDataGridView_DoubleClick(object sender, EventArgs e)
        {
            using (DayForm f = new DayForm())
            {
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                DayObject dObj = (DayObject)f.Tag;

                // Contains relies on DayObject equality, so a day rule equal to an existing one is
                // silently dropped and the grid is left unchanged.
                if (NoticeOptions.DaySettings.Contains(dObj))
                    return;

                NoticeOptions.DaySettings.Add(dObj);

                RefreshDayList();
            }
        }

        private void RefreshDayList()
        {
            // Rows and columns are rebuilt from NoticeOptions.DaySettings every time, so grid row
            // i always maps to DaySettings[i]; edit and delete depend on that index match.
            cLmJYD6PGi.Rows.Clear();
            cLmJYD6PGi.Columns.Clear();

            cLmJYD6PGi.Columns.Add("", "");
            cLmJYD6PGi.Columns.Add("", "");

            foreach (DayObject obj in NoticeOptions.DaySettings)
            {
                int i = cLmJYD6PGi.Rows.Add();

                cLmJYD6PGi.Rows[i].Cells[0].Value = obj.SignVal;
                cLmJYD6PGi.Rows[i].Cells[1].Value = obj.Expression;
            }

            // Sorting is turned off because a sorted grid would break the row index to DaySettings
            // index mapping.
            foreach (DataGridViewColumn c in cLmJYD6PGi.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void bbiEditDay_ItemClick(object sender, EventArgs e)
        {
            using DayForm f = new DayForm();

            System.Windows.Forms.DataGridViewSelectedRowCollection dgvrc = cLmJYD6PGi.SelectedRows;

            if (dgvrc == null || dgvrc.Count <= 0)
                return;

            // Only the first selected row is used even when several rows are selected.
            DayObject dObj = NoticeOptions.DaySettings[dgvrc[0].Index];

            f.Tag = dObj;

            if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Remove then insert at the same index keeps the edited rule in its original position
            // in the list.
            NoticeOptions.DaySettings.RemoveAt(dgvrc[0].Index);
            NoticeOptions.DaySettings.Insert(dgvrc[0].Index, (DayObject)f.Tag);

            RefreshDayList();
        }

        private void bbiDeleteDay_ItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection dgvrc = cLmJYD6PGi.SelectedRows;

            if (dgvrc == null || dgvrc.Count <= 0)
                return;

            DayObject dObj = NoticeOptions.DaySettings[dgvrc[0].Index];

            // The null-conditional keeps a null entry from throwing; the prompt then shows just
            // two quote marks.
            String str = "\"" + dObj?.ToString() + "\"";

            if (MessageBox.Show(str, Path.GetApplicationName(),
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            // Nothing is removed unless the user answers Yes.
            NoticeOptions.DaySettings.RemoveAt(dgvrc[0].Index);

            RefreshDayList();
        }

        private void bbiCheckedAll_ItemClick(object sender, EventArgs e)
        {
            for (int i = 0; i < RHGJwYDXM6.Items.Count; i++)
            {
                // The flag's current value is applied to every item before the flip, so repeated
                // clicks alternate between checking all and unchecking all.
                RHGJwYDXM6.SetItemChecked(i, dnPQztRpJc);
            }

            dnPQztRpJc = !dnPQztRpJc;
        }

        #endregion

        private void LoadFields(string a)
        {
            // Lists are cleared before the empty-source check, so choosing no source leaves every
            // picker empty instead of showing fields from the previous source.
            X0nd26jloQ.Items.Clear();
            wiX3W4fQX0.Properties.Items.Clear();
            QFe3svT6I4.Properties.Items.Clear();
            aNY3yflI7R.Properties.Items.Clear();
            NZL3liZ7KB.Properties.Items.Clear();
            lBj3hsDA59.Properties.Items.Clear();
            Yl03G3so9v.Properties.Items.Clear();
            U0f3PlXEEn.Properties.Items.Clear();

            if (string.IsNullOrEmpty(a))
                return;

            sQRimvtiTU = ActManager.Instance.GetAllFields(a);

            // Only fields of the three date-time kinds go into aNY3yflI7R, so that picker can stay
            // empty while the others are filled.
            IEnumerable<GenericField> dateFields = sQRimvtiTU.Where(x => x.GenericFieldType == GenericFieldType.DateTime || x.GenericFieldType == GenericFieldType.NtkDateTime || x.GenericFieldType == GenericFieldType.DateTimeNewDay);

            X0nd26jloQ.Items.AddRange(sQRimvtiTU.Select(x => x.Tag).ToArray());

            wiX3W4fQX0.Properties.Items.AddRange(sQRimvtiTU.Select(x => x.Tag).ToArray());

            // A selection is made only when items exist; setting index 0 on an empty list would
            // leave no valid item to select.
            if (wiX3W4fQX0.Properties.Items.Count > 0)
                wiX3W4fQX0.SelectedIndex = 0;

            QFe3svT6I4.Properties.Items.AddRange(sQRimvtiTU.Select(x => x.Tag).ToArray());

            if (QFe3svT6I4.Properties.Items.Count > 0)
                QFe3svT6I4.SelectedIndex = 0;

            aNY3yflI7R.Properties.Items.AddRange(dateFields.Select(x => x.Tag).ToArray());

            if (aNY3yflI7R.Properties.Items.Count > 0)
                aNY3yflI7R.SelectedIndex = 0;

            // These entries are fixed and do not depend on the source, so index 0 is always valid
            // here.
            NZL3liZ7KB.Properties.Items.Add("");
            NZL3liZ7KB.Properties.Items.Add("");
            NZL3liZ7KB.Properties.Items.Add("");
            NZL3liZ7KB.SelectedIndex = 0;

            lBj3hsDA59.Properties.Items.AddRange(sQRimvtiTU.Select(x => x.Tag).ToArray());

            Yl03G3so9v.Properties.Items.AddRange(sQRimvtiTU.Select(x => x.Tag).ToArray());

            // Yl03G3so9v gets a preselection only when there are at least two fields; with a
            // single field it is left unselected.
            if (sQRimvtiTU?.Count > 0)
                lBj3hsDA59.SelectedIndex = 0;

            if (sQRimvtiTU?.Count > 1)
                Yl03G3so9v.SelectedIndex = 0;

            // These five entries are fixed too; the list is cleared at the top like the others.
            U0f3PlXEEn.Properties.Items.Add("");
            U0f3PlXEEn.Properties.Items.Add("");
            U0f3PlXEEn.Properties.Items.Add("");
            U0f3PlXEEn.Properties.Items.Add("");
            U0f3PlXEEn.Properties.Items.Add("");
            U0f3PlXEEn.SelectedIndex = 0;
        }

        private void FileListComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order matters: RQRcq4aTQw runs before the fields are reloaded and fMPQcfoXBI
            // after, once the pickers hold the new source's fields.
            RQRcq4aTQw();

            LoadFields((string)MTEJXc21Jt.SelectedItem);

            fMPQcfoXBI();
        }

        private void LoadDateFields()
        {
            // An empty or missing selection leaves sDYJ6K0dOQ untouched, keeping its previous
            // items.
            if (string.IsNullOrEmpty((string)GCrJP3SQGT.SelectedItem))
                return;

            List<string> dateFields = ActManager.Instance.GetDateFields((string)GCrJP3SQGT.SelectedItem);

            sDYJ6K0dOQ.Items.Clear();

            sDYJ6K0dOQ.Items.AddRange(dateFields.ToArray());
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When no notice type is chosen the wizard falls back to the LCEJ0cRdCY page.
            if (string.IsNullOrEmpty((string)lxoJr5evU7.SelectedItem))
            {
                iW3JRYDI6x.SelectedTab = LCEJ0cRdCY;
                return;
            }

            // Pages follow the item order of lxoJr5evU7; any index past 3 leaves the current page
            // as it is.
            switch (lxoJr5evU7.SelectedIndex)
            {
                case 0:
                    iW3JRYDI6x.SelectedTab = OOQJ1QsmsP;
                    break;

                case 1:
                    iW3JRYDI6x.SelectedTab = DUBJHXu7jM;
                    break;

                case 2:
                    iW3JRYDI6x.SelectedTab = oDtJUSfoqw;
                    break;

                case 3:
                    iW3JRYDI6x.SelectedTab = I2UdeJnFgM;
                    break;
            }
        }
    }
}
