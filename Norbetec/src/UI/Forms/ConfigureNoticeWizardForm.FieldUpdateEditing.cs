using System;
using System.Windows.Forms;
using Norbetec.Config;
using Norbetec.Localization;

namespace Norbetec.UI.Forms
{
    partial class ConfigureNoticeWizardForm
    {
        private void btnEditFieldUpdate_Click(object sender, EventArgs e)
        {
            if (dgvFieldUpdates.SelectedRows.Count <= 0)
                return;

            var form = new UpdateFieldForm();

            if (cbRecordTable.SelectedIndex == 2)
                form.UseColumnValues = true;
            if (cbRecordTable.SelectedIndex == 1)
                form.ShowColumnDropDown = true;

            int index = dgvFieldUpdates.SelectedRows[0].Index;
            DataGridViewRow row = dgvFieldUpdates.Rows[index];
            var action = NoticeOptions.FieldUpdateActions[row.Index];

            form.IsEditMode = true;
            form.UpdateActionName = cbSourceTable.Text;
            form.FieldValue2.Text = action.NewValue;
            form.FieldValue1.Text = action.Action;
            form.FieldValue3.Text = action.NewValue2;

            if (form.ShowDialog() != DialogResult.Yes)
                return;

            try
            {
                NoticeOptions.FieldUpdateActions.RemoveAt(index);
                var updateAction = new FieldUpdateObject();
                updateAction.Action = form.FieldValue1.Text;
                updateAction.NewValue = form.FieldValue2.Text;
                updateAction.NewValue2 = form.FieldValue3.Text;
                NoticeOptions.FieldUpdateActions.Insert(index, updateAction);
                RefreshFieldUpdateActions();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }        
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvFieldUpdates.SelectedRows.Count <= 0)
                return;

            int index = dgvFieldUpdates.SelectedRows[0].Index;
            int actionIndex = dgvFieldUpdates.Rows[index].Index;

            if (MessageBox.Show(LocalizationElements.Get(37314), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            NoticeOptions.FieldUpdateActions.RemoveAt(actionIndex);
            RefreshFieldUpdateActions();
        }

        private void rbTextValue_CheckedChanged(object sender, EventArgs e)
        {
            txtValue.Enabled = rbTextValue.Checked;
        }

        private void rbListValue_CheckedChanged(object sender, EventArgs e)
        {
            cbValueField.Enabled = rbListValue.Checked;
        }
    }
}
