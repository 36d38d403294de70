/*
 * Fills the notice wizard's pick lists (custom tables, their date fields, history types, users and
 * teams, activity types, trigger types and remote sync databases) from ActManager and handles the
 * check-all, uncheck-all and enable toggles for the user and activity-type lists. The connection
 * type decides which remote sync parts apply: on a server connection the sync databases are loaded
 * and the edit trigger is offered, and otherwise the sync controls are turned off. The remote grid
 * is bound to the rdbNoticeSettings field, which AddRemoteSyncDBs rebuilds before every binding.
 * WizDataBinding reads the chosen custom table, so the table list must be filled and a table
 * chosen first.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSpellChecker;
using Norbetec.Checker;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using Norbetec.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Norbetec.UI.Forms
{
  public partial class ConfigureNoticeWizardForm : RibbonForm
  {
    private void WizDataBinding()
    {
      // With no table chosen, this returns early and the field list keeps whatever items it
      // already had.
      if (string.IsNullOrEmpty(CBB_CustomTable.Text))
        return;

      // The target field list offers only the date fields of the chosen custom table.
      var targetFields = ActManager.GetDateFields(CBB_CustomTable.Text);

      CBB_TargetField.Items.Clear();
      CBB_TargetField.Items.AddRange(targetFields.ToArray());
    }

    private void CB_RemoteSyncDB_EditValueChanged(object sender, EventArgs e)
    {

    }

    private void DisableRemoteSyncControls()
    {
      // On a server connection the controls are left as they are.
      if (ActManager.ActConnectionType == ActConnectionType.Server)
        return;

      linkLabel2.Enabled = false;
      chK_NewOccurred.Enabled = false;
      chk_UpdateOccurred.Enabled = false;
    }

    private void AddRemoteSyncDBs()
    {
      if (ActManager.ActConnectionType != ActConnectionType.Server)
        return;

      // A new list replaces the old one on each call, so reloading does not duplicate rows.
      rdbNoticeSettings = new List<RDBNoticeSetting>();

      var syncDBs = ActManager.GetAllRemoteSyncDBs();

      // A null result leaves the list empty, and the grid is still bound so that it shows no rows.
      if (syncDBs != null)
      {
        foreach (var syncDb in syncDBs)
        {
          // Only DBName is filled, and every other setting keeps its default value.
          var rdbNoticeSetting = new RDBNoticeSetting() { DBName = syncDb.Name };
          rdbNoticeSettings.Add(rdbNoticeSetting);
        }
      }

      BindRemoteDbGrid();
    }

    private void BindRemoteDbGrid()
    {
      // The grid is initialized first so that its view exists before its columns are cleared.
      GC_RemoteDb.ForceInitialize();

      try
      {
        GV_RemoteDb.Columns.Clear();
        // Clearing the data source before assigning the list makes the grid bind again even when
        // the same list instance is given.
        GC_RemoteDb.DataSource = null;
        GC_RemoteDb.DataSource = rdbNoticeSettings;
      }
      finally
      {
        // PopulateColumns runs in the finally block, so the columns are rebuilt from the list's
        // element type even if binding throws.
        GV_RemoteDb.PopulateColumns();
      }

      // The captions below index the generated columns by position, so the element type must
      // produce at least three columns.
      GV_RemoteDb.Columns[0].OptionsColumn.AllowEdit = false;
      GV_RemoteDb.Columns[0].Caption = "";
      GV_RemoteDb.Columns[1].Caption = "";
      GV_RemoteDb.Columns[2].Caption = "";
    }

    private void AddTriggerTypes()
    {
      foreach (TriggerType triggerType in Enum.GetValues(typeof(TriggerType)))
      {
        // Import is never offered as a trigger, and enum values not tested below add no item.
        if (triggerType == TriggerType.Import)
          continue;

        if (triggerType == TriggerType.ActivityType)
          CBB_Triggers.Items.Add(CheckStrings.Comment);
        else if (triggerType == TriggerType.ActivityTypePrivateComment)
          CBB_Triggers.Items.Add(CheckStrings.Comment);
        else if (triggerType == TriggerType.CreateNew)
          CBB_Triggers.Items.Add(CheckStrings.NewText);
        else if (triggerType == TriggerType.EditValues && ActManager.ActConnectionType == ActConnectionType.Server)
          CBB_Triggers.Items.Add(CheckStrings.EditText);
      }

      // This selects the first trigger added.
      CBB_Triggers.SelectedIndex = 0;
    }

    private void AddCustomTables()
    {
      CBB_CustomTable.Items.Clear();

      foreach (var tableName in ActManager.CustomTables.Select(table => table.SafeName))
      {
        CBB_CustomTable.Items.Add(tableName);
      }

      // Pending window messages are handled here so the form can repaint between slow loads.
      Application.DoEvents();
    }

    private void AddHistoryTypes()
    {
      foreach (var historyType in ActManager.GetAllHistoryTypes())
      {
        CBB_HistoryTypes.Properties.Items.Add(historyType);
      }

      Application.DoEvents();
    }

    private void AddUsers()
    {
      var users = ActManager.GetAllUsers();
      // Ascending order is set before items are added, so team names sort in among the user names.
      chk_cb_UserList.SortOrder = SortOrder.Ascending;
      users.ForEach(userName => chk_cb_UserList.Items.Add(userName));
      ActManager.GetAllTeams().ForEach(group => chk_cb_UserList.Items.Add(group.TeamName));
    }

    private void AddActivityTypes()
    {
      var commentTypess = ActManager.GetAllActivityTypes();
      checkedListBoxControl1.SortOrder = SortOrder.Ascending;
      commentTypess.ForEach(ct => checkedListBoxControl1.Items.Add(ct));

      Application.DoEvents();
    }

    private void CheckAllUsers(object sender, EventArgs e)
    {
      for (var i = 0; i < chk_cb_UserList.Items.Count; i++)
      {
        chk_cb_UserList.Items[i].CheckState = CheckState.Checked;
      }
    }

    private void UncheckAllUsers(object sender, EventArgs e)
    {
      for (var i = 0; i < chk_cb_UserList.Items.Count; i++)
      {
        chk_cb_UserList.Items[i].CheckState = CheckState.Unchecked;
      }
    }

    private void UserList_Changed(object sender, EventArgs e)
    {
    }

    private void CheckAllActivityTypes(object sender, EventArgs e)
    {
      for (var i = 0; i < checkedListBoxControl1.Items.Count; i++)
      {
        checkedListBoxControl1.Items[i].CheckState = CheckState.Checked;
      }
    }

    private void UncheckAllActivityTypes(object sender, EventArgs e)
    {
      for (var i = 0; i < checkedListBoxControl1.Items.Count; i++)
      {
        checkedListBoxControl1.Items[i].CheckState = CheckState.Unchecked;
      }
    }

    private void ActivityTypeList_Changed(object sender, EventArgs e)
    {
    }

    private void chk_SelectUsers_CheckedChanged(object sender, EventArgs e)
    {
      // The user list can be used only while the select-users box is checked.
      chk_cb_UserList.Enabled = chk_SelectUsers.Checked;
    }

    private void chk_SelectUsers_EditValueChanged(object sender, EventArgs e)
    {
      chk_cb_UserList.Enabled = chk_SelectUsers.Checked;
    }

    private void chk_SelectActivityTypes_CheckedChanged(object sender, EventArgs e)
    {
      checkedListBoxControl1.Enabled = chk_SelectActivityTypes.Checked;
    }

    private void chk_SelectActivityTypes_EditValueChanged(object sender, EventArgs e)
    {
      checkedListBoxControl1.Enabled = chk_SelectActivityTypes.Checked;
    }
  }
}
