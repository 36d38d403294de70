using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Norbetec.Base;
using Norbetec.Common;
using Norbetec.Common.CoreUpdate;
using Norbetec.Common.Monitor;
using Norbetec.Forms.Contacts;
using Norbetec.Indexing;
using Norbetec.Jobs;
using Norbetec.License;
using Norbetec.Mail;
using Norbetec.Profiles;
using Norbetec.UI;
using EVLEVAN.Logging;
using EVLEVAN.OAuth.Google;
using EVLEVAN.OAuth.EWS;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ServiceProcess;
using Norbetec.Config;
using Norbetec.Db;
using Language = Norbetec.Localization.Localization.Menu;
using DevExpress.XtraRichEdit.Model;
using DevExpress.SpellChecker;
using DevExpress.XtraBars;
using Norbetec.Forms.Trim;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Norbetec.UI.Map;
using System.DirectoryServices.AccountManagement;

namespace Norbetec.Forms
{
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{

		//------------------------------
		// Event handler
		//------------------------------

		// Reload settings
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bhRReload_ItemClick(object sender, System.EventArgs e)
		{
			// The finally block always reruns Search and UpdateStatus, so the grid and status
			// refresh even when starting or stopping the service fails or times out.
			try
			{
				Settings();
				if (IsServiceInstalled("NorbetecService"))
				{
					ServiceController service = new System.ServiceProcess.ServiceController("NorbetecService");
					// Reload toggles the service: a stopped service is started and a running one
					// is stopped; pending states such as StartPending fall through to the warning
					// below.
					if (service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
					{
						service.Start();
						// WaitForStatus throws System.ServiceProcess.TimeoutException after 30
						// seconds, which the catch below reports like any other failure.
						service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, System.TimeSpan.FromMilliseconds(30000));
					}
					else if (service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
					{
						service.Stop();
						service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, System.TimeSpan.FromMilliseconds(30000));
					}
					else
					{
						XtraMessageBox.Show(Norbetec.Localization.Localization.Message.ReloadingNotSupported, Norbetec.Localization.Localization.Message.Information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					// Thrown rather than shown so that the missing service is reported through the
					// same catch path as other errors.
					throw new Exception("NorbetecService is not installed in your environment.");
				}
			}
			catch (System.Exception ex)
			{
				// The message is lowercased before matching, so the test is case-insensitive on
				// the exception text.
				if (ex.Message.ToLower().Contains("message_pattern"))
				{
					XtraMessageBox.Show(Norbetec.Localization.Localization.Message.ReloadingFailed + ex.Message, Norbetec.Localization.Localization.Message.Information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				else
				{
					XtraMessageBox.Show(Norbetec.Localization.Localization.Message.Exception + "MESSAGE_SEPARATOR" + ex.Message, Norbetec.Localization.Localization.Message.Information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
			finally
			{
				Search();
				UpdateStatus();
			}
		}

		// Search
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			Search();
		}

		// Dropdown list event
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ddbtnMenu_BeforePopup(object sender, System.EventArgs e)
		{
			Adjust(oO4BR7gyx5);
		}

		// All notices
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bhrAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each click flips the shared flag, so "All" alternates between checking and clearing
			// every notice option.
			Pe5B3grDRs = !Pe5B3grDRs;
			foreach (Norbetec.Config.NoticeOptions noticeOption in Config.NoticeOptions)
			{
				Check(noticeOption, Pe5B3grDRs);
			}

			Settings();
			RefreshGrid();
		}

		// Auto check selected notices
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bhrAuto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// A negative focused handle means no data row is focused (no rows, or a group or
			// filter row), so nothing is changed.
			if (SNbBEytovK.FocusedRowHandle < 0)
				return;

			// Selected row handles are used directly as indexes into Config.NoticeOptions, which
			// assumes grid rows map one-to-one to that list in order.
			foreach (int i in SNbBEytovK.GetSelectedRows())
			{
				Check(Config.NoticeOptions[i], true);
			}

			Settings();
			RefreshGrid();
		}

		// Clear selected notices
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bhrManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (SNbBEytovK.FocusedRowHandle < 0)
				return;

			foreach (int i in SNbBEytovK.GetSelectedRows())
			{
				Check(Config.NoticeOptions[i], false);
			}

			Settings();
			RefreshGrid();
		}

		// Block the editor on the notify column
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling here keeps the in-place editor from opening for this column; it has to be
			// changed through the menu commands.
			if (SNbBEytovK.FocusedColumn.Name == "notifyAndNegotiate")
			{
				e.Cancel = true;
			}
		}

		// Information (What's new)
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bhOpenFile_ItemClick(object sender, EventArgs e)
		{
			using (WhatsNewForm dialog = new WhatsNewForm())
			{
				dialog.ShowDialog();
			}
		}

        // Log viewer
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bhLogViewer_ItemClick(object sender, EventArgs e)
        {
            using (LogViewerForm dialog = new LogViewerForm())
            {
                dialog.ShowDialog();
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Only the managed resource is released when disposing is true; the base call must
			// still run in every case.
			if (disposing && (this.YbMB9f9E8q != null))
			{
				this.YbMB9f9E8q.Dispose();
			}

			base.Dispose(disposing);
		}

	}

}
