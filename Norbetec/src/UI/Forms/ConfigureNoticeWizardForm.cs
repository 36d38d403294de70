/*
 * Configures a notice wizard and fills its choice lists. The page-changing handler acts on two
 * forward moves only. Leaving the source page sets the attachment and template options. Leaving
 * the notice-kind page hides every other page, resets panels and controls to a common baseline,
 * and then shows the pages and settings for the chosen kind. The loaders each get an ActManager
 * from Company.ConnectDb, read a list of names and put them into a combo box; LoadLists runs them
 * in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraWizard;
using Norbetec.Common;
using Norbetec.Db;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : RibbonForm
    {
        private void OnWizardSelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.PrevPage == _wpSource && e.Direction == Direction.Forward)
            {
                _chbAttachments.Enabled = true;
                // Attachments stay enabled, and template mode is forced to index 1, only when the
                // template box is checked; otherwise attachments are turned back off.
                if (_chbUseTemplate.Checked)
                {
                    _rgTemplateMode.SelectedIndex = 1;
                    return;
                }

                _chbAttachments.Enabled = false;
                return;
            }

            // Backward moves, and forward moves from any other page, leave pages and controls
            // unchanged.
            if (e.PrevPage != _wpNoticeKind || e.Direction != Direction.Forward)
                return;

            // Hiding everything first means each kind starts from a blank set, so switching kinds
            // cannot leave another kind's pages visible. Items in the collection that are not
            // WizardPage are skipped.
            foreach (object item in wzWizard.Pages)
            {
                if (!(item is WizardPage))
                    continue;

                var wp = item as WizardPage;
                if (wp == _wpNoticeKind) continue;
                if (wp == _wpConfirmation) continue;
                wp.Visible = false;
            }

            // This baseline holds for any kind whose branch below does not override a control. For
            // example, overdue keeps all three option panels visible and send mode 0.
            _pnlKindHint.Visible = true;
            _lblCustomHint.Visible = false;
            _pnlDateOptions.Visible = true;
            _pnlFieldOptions.Visible = true;
            _pnlStatusOptions.Visible = true;
            _rgTemplateMode.Visible = true;
            _cbSendMode.SelectedIndex = 0;
            _chbRepeat.Enabled = false;
            _chbSendOnce.Enabled = true;
            _chbAttachments.Enabled = true;
            _chbIncludeLink.Enabled = true;
            _wpSource.Visible = false;
            _rgTemplateMode.Visible = true;

            // The radio buttons are tested in this order and only the first checked one applies.
            // If none is checked, only the baseline takes effect and no further pages are shown.
            if (_rbNewRecord.Checked)
            {
                _pnlStatusOptions.Visible = false;
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _wpRecipients.Visible = true;
                _wpSourceFilter.Visible = true;
                _wpMessage.Visible = true;
                _cbSendMode.SelectedIndex = 1;
                _chbAttachments.Enabled = false;
                _chbIncludeLink.Enabled = false;
            }
            else if (_rbChangedRecord.Checked)
            {
                // This kind shows the source page instead of recipients. The next forward move
                // from that page goes through the first branch of this handler, so attachments
                // then follow the template checkbox.
                _wpMessage.Visible = true;
                _cbSendMode.SelectedIndex = 1;
                _wpSource.Visible = true;
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _wpRecipients.Visible = false;
                _pnlStatusOptions.Visible = false;
            }
            else if (_rbDeletedRecord.Checked)
            {
                _pnlDateOptions.Visible = false;
                _pnlStatusOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _wpRecipients.Visible = true;
                _wpSourceDetails.Visible = true;
                _wpMessage.Visible = true;
                _cbSendMode.SelectedIndex = 1;
                _chbAttachments.Enabled = false;
                _chbIncludeLink.Enabled = false;
            }
            else if (_rbDueDate.Checked)
            {
                _pnlDateOptions.Visible = true;
                _pnlFieldOptions.Visible = true;
                _pnlStatusOptions.Visible = true;
                _wpRecipients.Visible = true;
                _wpCondition.Visible = true;
                _wpMessage.Visible = true;
                _wpSchedule.Visible = true;
                _wpInterval.Visible = true;
                _cbSendMode.SelectedIndex = 0;
            }
            else if (_rbOverdue.Checked)
            {
                // No message page is shown for this kind, and it is the only kind that disables
                // send-once.
                _wpRecipients.Visible = true;
                _wpCondition.Visible = true;
                _wpInterval.Visible = true;
                _chbSendOnce.Enabled = false;
                _cbSendMode.SelectedIndex = 0;
            }
            else if (_rbStatus.Checked)
            {
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _pnlStatusOptions.Visible = false;
                _wpRecipients.Visible = true;
                _wpCondition.Visible = true;
                _wpMessage.Visible = true;
                // This is the only kind that enables the repeat option.
                _chbRepeat.Enabled = true;
                _cbSendMode.SelectedIndex = 1;
            }
            else if (_rbCustom.Checked)
            {
                // Only this branch turns on the custom hint; the baseline above turns it off again
                // for any other kind. The confirmation page is never hidden by the loop above.
                _lblCustomHint.Visible = true;
                _wpConfirmation.Visible = true;
                _wpCustomQuery.Visible = true;
                _wpCustomRecipients.Visible = true;
                _wpCustomFields.Visible = true;
                _wpMessage.Visible = true;
                _wpSchedule.Visible = true;
                // The kind hint panel is hidden for this kind only; every other kind keeps the
                // baseline setting.
                _pnlKindHint.Visible = false;
            }
            else if (_rbScript.Checked)
            {
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _pnlStatusOptions.Visible = false;
                _wpScript.Visible = true;
            }
            else if (_rbReport.Checked)
            {
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _pnlStatusOptions.Visible = false;
                _wpRecipients.Visible = true;
                _wpReport.Visible = true;
            }
            else if (_rbReminder.Checked)
            {
                _pnlDateOptions.Visible = false;
                _pnlFieldOptions.Visible = false;
                _pnlStatusOptions.Visible = false;
                _wpReminder.Visible = true;
                _wpRecipients.Visible = true;
                _wpCondition.Visible = true;
                _wpMessage.Visible = true;
                _wpSchedule.Visible = true;
                _cbSendMode.SelectedIndex = 0;
                // Template mode is fixed at index 0 and then hidden so it cannot be changed. The
                // source page stays hidden, so its handler cannot switch the mode to 1 for this
                // kind.
                _rgTemplateMode.SelectedIndex = 0;
                _rgTemplateMode.Visible = false;
            }
        }

        private void LoadShortMessageFields()
        {
            List<string> fields;
            ActManager am = Company.ConnectDb();
            fields = am.GetEmailFields("short_messages");
            // The sort uses the default string comparer, so entries appear alphabetically rather
            // than in the order they were returned.
            fields.Sort();
            // Entries are appended without clearing, so each call adds to whatever the combo
            // already holds.
            _cbRetentionEmplCM.Properties.Items.AddRange(fields.ToArray());
        }

        /// <summary>
        /// Each loader opens its own connection through Company.ConnectDb. DoEvents then processes
        /// pending window messages, so the form can repaint after these synchronous loads.
        /// </summary>
        private void LoadLists()
        {
            InitializeFieldLists();
            LoadHistoryTypes();
            FillChoices();
            LoadShortMessageFields();
            LoadContactFields();
            Application.DoEvents();
        }

        private void LoadHistoryTypes()
        {
            List<string> fields;
            ActManager am = Company.ConnectDb();
            fields = am.GetAllHistoryTypes();

            // Clearing first makes a reload replace the list rather than extend it, and
            // SelectedIndex 0 then preselects the first returned type.
            _cbEmailTypes.Properties.Items.Clear();
            _cbEmailTypes.Properties.Items.AddRange(
                fields.ToArray()
            );
            _cbEmailTypes.SelectedIndex = 0;
        }

        private void FillChoices()
        {
            _lboxChoices.Items.Clear();
            _lboxChoices.Items.Add("");
            _lboxChoices.Items.Add("");
            _lboxChoices.Items.Add("");
            _lboxChoices.Items.Add("");
        }

        private void LoadContactFields()
        {
            // With no table name configured, the contact combo keeps its existing items; it is not
            // cleared.
            if (string.IsNullOrEmpty(_miSettings.SvCaseTblNm))
                return;

            List<string> fields;
            ActManager am = Company.ConnectDb();
            fields = am.GetEmailFields(_miSettings.SvCaseTblNm);
            fields.Sort();
            _cbContact.Properties.Items.Clear();
            _cbContact.Properties.Items.AddRange(fields.ToArray());
        }
    }
}
