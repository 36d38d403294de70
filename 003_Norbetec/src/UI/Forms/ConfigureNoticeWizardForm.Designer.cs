using System;
using System.Windows.Forms;
using Norbetec.Config;
using Norbetec.Localization;

namespace Norbetec.UI.Forms
{
    partial class ConfigureNoticeWizardForm
    {
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (BnpdqZJEiu.SelectedRows.Count <= 0)
                return;

            var form = new UpdateFieldForm();

            if (GCrJP3SQGT.SelectedIndex == 2)
                form.UseColumnValues = true;
            if (GCrJP3SQGT.SelectedIndex == 1)
                form.ShowColumnDropDown = true;

            int index = BnpdqZJEiu.SelectedRows[0].Index;
            DataGridViewRow row = BnpdqZJEiu.Rows[index];
            var action = NoticeOptions.FieldUpdateActions[row.Index];

            form.IsEditMode = true;
            form.UpdateActionName = MTEJXc21Jt.Text;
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
            if (BnpdqZJEiu.SelectedRows.Count <= 0)
                return;

            int index = BnpdqZJEiu.SelectedRows[0].Index;
            int actionIndex = BnpdqZJEiu.Rows[index].Index;

            if (MessageBox.Show(LocalizationElements.Get(37314), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            NoticeOptions.FieldUpdateActions.RemoveAt(actionIndex);
            RefreshFieldUpdateActions();
        }

        private void rbTextValue_CheckedChanged(object sender, EventArgs e)
        {
            q9OJplMmoe.Enabled = VsKdSQrLOj.Checked;
        }

        private void rbListValue_CheckedChanged(object sender, EventArgs e)
        {
            Yl03G3so9v.Enabled = RiG3ErsDOr.Checked;
        }
    }
}
