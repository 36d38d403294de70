/*
 * Event handlers for the main ribbon form. One button starts or stops the Windows service named by
 * _serviceName and always finishes by refreshing the search results and status. Menu items set the
 * auto flag on notice options in Config.NoticeOptions, either all at once through the shared
 * _allAuto toggle or for the selected grid rows. Every notice change calls SaveSettings and then
 * RefreshGrid, so the stored settings and the grid match. Other handlers re-run the search, enable
 * popup menu items, block editing on one grid column, and open modal dialogs.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Norbetec.Common;
using Norbetec.License;
using Norbetec.Mail;
using Norbetec.UI;
using EVLEVAN.Logging;
using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;
using Norbetec.Config;
using Norbetec.Db;
using Norbetec.Localization;
using DevExpress.XtraRichEdit.Model;
using DevExpress.SpellChecker;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Norbetec.Forms
{
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{

		//------------------------------
		// Event handler
		//------------------------------

		// Start or stop the service
		private void btnStartStop_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveSettings();
				if (ServiceExists(_serviceName))
				{
					ServiceController service = new System.ServiceProcess.ServiceController(_serviceName);
					// Only Stopped and Running are acted on; any pending or paused state falls
					// through to the warning. Each wait gives up after 30000 ms (30 s), and
					// WaitForStatus then throws a timeout exception that the catch below shows.
					if (service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
					{
						service.Start();
						service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, System.TimeSpan.FromMilliseconds(30000));
					}
					else if (service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
					{
						service.Stop();
						service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, System.TimeSpan.FromMilliseconds(30000));
					}
					else
					{
						XtraMessageBox.Show(Strings.MainForm_btnStartStop_Click_The_service_is_pending_a_start_or_stop_operation__Please_wait_a_few_seconds_and_try_again_, Strings.AppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					// A missing service goes through the same catch as any other failure, so the
					// user sees a message box instead of an unhandled exception.
					throw new Exception(_serviceName + " is not installed in your environment.");
				}
			}
			catch (System.Exception ex)
			{
				// Lowercasing makes the marker test case-insensitive. Both branches append the
				// exception text and use the Hand icon.
				if (ex.Message.ToLower().Contains("message_pattern"))
				{
					XtraMessageBox.Show(Strings.MainForm_btnStartStop_Click_Error_starting_stopping_service__Please_try_again_ + ex.Message, Strings.AppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				else
				{
					XtraMessageBox.Show(Strings.MainForm_btnStartStop_Click_ + "MESSAGE_SEPARATOR" + ex.Message, Strings.AppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
			finally
			{
				// Runs on success and on failure, so the list and status show the service's real
				// state even after an error.
				Search();
				UpdateStatus();
			}
		}

		// Search
		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			Search();
		}

		// Dropdown list event
		private void ddbtnMenu_BeforePopup(object sender, System.EventArgs e)
		{
			EnableMenuItems(popupMenu1);
		}

		// All notices
		private void bhrAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The flag flips before it is applied. For example, if _allAuto is false, one click
			// sets every notice to auto, and the next click clears them all, whatever was changed
			// per row in between.
			_allAuto = !_allAuto;
			foreach (Norbetec.Config.NoticeOptions noticeOption in Config.NoticeOptions)
			{
				SetNoticeAuto(noticeOption, _allAuto);
			}

			SaveSettings();
			RefreshGrid();
		}

		// Auto check selected notices
		private void bhrAuto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// A negative handle means no data row is focused, such as an empty grid or a group
			// row, so nothing is changed or saved.
			if (gridViewNotice.FocusedRowHandle < 0)
				return;

			// Selected row handles are turned into data-source indexes into Config.NoticeOptions,
			// so a filtered grid still changes the notices shown.
			foreach (int i in gridViewNotice.GetSelectedRows())
			{
				SetNoticeAuto(Config.NoticeOptions[gridViewNotice.GetDataSourceRowIndex(i)], true);
			}

			SaveSettings();
			RefreshGrid();
		}

		// Clear selected notices
		private void bhrManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (gridViewNotice.FocusedRowHandle < 0)
				return;

			foreach (int i in gridViewNotice.GetSelectedRows())
			{
				SetNoticeAuto(Config.NoticeOptions[gridViewNotice.GetDataSourceRowIndex(i)], false);
			}

			SaveSettings();
			RefreshGrid();
		}

		// Block the editor on the notify column
		private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Matches the column by Name, not caption. Cancelling here keeps only this column
			// read-only.
			if (gridViewNotice.FocusedColumn.Name == "notifyAndNegotiate")
			{
				e.Cancel = true;
			}
		}

		// Information (What's new)
		private void bhWhatsNew_ItemClick(object sender, EventArgs e)
		{
			// The using block disposes the modal dialog once it closes.
			using (WhatsNewForm dialog = new WhatsNewForm())
			{
				dialog.ShowDialog();
			}
		}

        // Log viewer
        private void bhLogViewer_ItemClick(object sender, EventArgs e)
        {
            using (LogViewerForm dialog = new LogViewerForm())
            {
                dialog.ShowDialog();
            }
		}

		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and may be null when the designer added
			// none.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

	}

}
