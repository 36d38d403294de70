/*
 * Runs as a Windows service that turns configured notices into emails and emailed reports, using
 * ActManager for record data and MailProcessor for sending. InitService builds the timers, empties
 * the watch folder and logs in. After that, timers do the work: a per-minute check runs every
 * enabled notice when the clock matches the configured start time, a 15-second poll runs notices
 * named in watch-folder files, and activity and field-change scans fill the qEmails queue that a
 * per-minute drain sends. The handlers that do work reload settings and tokens through
 * LogintoActIfNeeded and guard against re-entry with their own in-progress flags.
 */
using Automation.SmartNotice.Mail;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using Norbetec.Common;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Api;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;
using Norbetec.Db.Sdk;
using Norbetec.License;
using Norbetec.Mailmerge;
using Norbetec.Service.Properties;
using EVLEVAN.Logging;
using EVLEVAN.OAuth;
using EVLEVAN.OAuth.Enums;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using OAuthTokens = Norbetec.Config.OAuthTokens;

namespace Norbetec.Service
{
    public partial class NorbetecService : ServiceBase
    {
        /// <summary>
        /// Set only while LogintoActIfNeeded is performing a login, and cleared both after success
        /// and in its catch. Other callers of LogintoActIfNeeded poll it once a second and wait
        /// until it clears before they check the session.
        /// </summary>
        private bool IsLoggingIn
        {
            get;
            set;
        }
        /// <summary>
        /// Re-entry guard for timer_Elapsed: a tick that finds it set returns without doing
        /// anything. It is cleared in the finally block, and also explicitly on the early return
        /// when the clock does not match the start time.
        /// </summary>
        private bool IsInProgress;
        /// <summary>
        /// Single mail sender created in InitVars and shared by every send path. ReloadMailSettings
        /// copies the configured provider, server and credentials into it, and RefreshTokens swaps
        /// in a new OAuth access token. It is static, which lets the static PerformLicenseCheck
        /// send through it.
        /// </summary>
        private static MailProcessor _mail;
        /// <summary>
        /// Current settings. LogintoActIfNeeded and timer_Elapsed replace it with a fresh load on
        /// each call and substitute an empty Settings when the load returns null. As a result, the
        /// notice list and mail options follow edits to the stored configuration without a restart.
        /// </summary>
        private static Settings config;
        /// <summary>
        /// OAuth tokens used for non-SMTP mail. They are reloaded from TokenManager on every
        /// LogintoActIfNeeded call, with an empty OAuthTokens when nothing is stored, and replaced
        /// by RefreshTokens once ExpiryTime has passed.
        /// </summary>
        private static OAuthTokens _tokens;
        /// <summary>
        /// Set to ActManager.Instance in InitVars. Every record query, activity creation, history
        /// entry and field update goes through it.
        /// </summary>
        private static ActManager _act;
        /// <summary>
        /// Start-time timer. Once SyncStartTimer_Elapsed enables it, it ticks every 60 seconds and
        /// runs all enabled notices in the minute that matches EmailOptions.StartTime.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Polls the watch folder every 15 seconds for notices requested to run right away; it is
        /// enabled from the start.
        /// </summary>
        private Timer _manualTimer;
        /// <summary>
        /// Activity-notice scan, every 60 seconds. Like the start-time timer, it is enabled only at
        /// a whole minute by SyncStartTimer_Elapsed.
        /// </summary>
        private Timer _queueTimer;
        /// <summary>
        /// Drains qEmails every 60 seconds; it is enabled from the start.
        /// </summary>
        private Timer _emailTimer;
        /// <summary>
        /// Field-change scan, every 15 minutes. InitVars also runs its handler once immediately to
        /// take the first snapshots.
        /// </summary>
        private Timer _fieldChangeTimer;
        /// <summary>
        /// One-second timer that only waits for second 0 of a minute. It then enables the
        /// start-time and activity timers and turns itself off.
        /// </summary>
        private Timer _syncStartTimer;
        /// <summary>
        /// These four flags are per-handler re-entry guards. Each handler returns at once when its
        /// flag is set, sets the flag for its run and clears it when done.
        /// </summary>
        private bool _emailQueueInProgress = false;
        private bool _activityQueueInProgress = false;
        private bool _fieldChangeTimerInProgress = false;
        private bool _manualQueueProgress = false;
        /// <summary>
        /// Pending emails. Activity-notice and field-change scans enqueue one item per recipient
        /// contact, carrying the notice and the ids of the records to merge; ids an item does not
        /// set keep their default value. EmailQueueTimer_Elapsed dequeues and sends them. A
        /// ConcurrentQueue lets the producing and consuming timers, which fire on thread-pool
        /// threads, share it.
        /// </summary>
        private ConcurrentQueue<EmailQueueItem> qEmails;

        /// <summary>
        /// Last data set read for each field-change notice, which the next scan compares against.
        /// Keys join the notice name, the record type (or the table name for custom tables) and the
        /// field name. For example, notice "Renewal", type Contact and field "Status" give the key
        /// "RenewalContactStatus". A null value means no snapshot has been taken yet.
        /// </summary>
        private static Dictionary<string, DataTable> _fieldChangeList;
        /// <summary>
        /// Only runs the designer's InitializeComponent, which sets ServiceName. Timers, queues and
        /// the login are all set up later in OnStart.
        /// </summary>
        public NorbetecService()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Called by the service control manager at start. InitService does all setup on this
        /// thread before OnStart returns.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            InitService();
        }

        /// <summary>
        /// The order matters. InitVars creates the mail sender, queues and timers, and runs the
        /// first field-change scan, which itself logs in and loads settings. ClearQueue then drops
        /// stale manual requests, and a final login is attempted. Any exception ends the whole
        /// process with exit code -1, which also stops the timers InitVars already started. Login
        /// failures never reach this catch, because LogintoActIfNeeded logs and swallows its own
        /// exceptions.
        /// </summary>
        private void InitService()
        {
            try
            {
                InitVars();
                ClearQueue();
                LogintoActIfNeeded();
            }
            catch (Exception e)
            {
                Logger.Instance.Log("Error during service initialization. " + e, LogLevel.Error);
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Deletes the watch folder with its contents and recreates it empty. Notice-name files
        /// written before the service started are therefore discarded instead of being run by the
        /// manual timer.
        /// </summary>
        private void ClearQueue()
        {
            if (Directory.Exists(ProgramHelper.ServiceWatchFolder))
            {
                Directory.Delete(ProgramHelper.ServiceWatchFolder, true);
            }
            Directory.CreateDirectory(ProgramHelper.ServiceWatchFolder);
        }

        /// <summary>
        /// Intervals are in milliseconds: 60,000 for the start-time, activity and email timers,
        /// 900,000 (15 × 60 × 1000) for field changes, and 1,000 for the sync timer. The start-time
        /// and activity timers are created disabled and are enabled later by
        /// SyncStartTimer_Elapsed. The direct call at the end takes the first field-change
        /// snapshots, so the first timed scan fifteen minutes later has something to compare.
        /// </summary>
        private void InitVars()
        {
            _mail = new MailProcessor();

            _act = ActManager.Instance;

            timer = new Timer();
            _queueTimer = new Timer();
            qEmails = new ConcurrentQueue<EmailQueueItem>();
            _emailTimer = new Timer();
            _fieldChangeTimer = new Timer();
            _fieldChangeList = new Dictionary<string, DataTable>();
            _syncStartTimer = new Timer();

            timer.Interval = 1000 * 60;
            timer.Elapsed += timer_Elapsed;

            _manualTimer = new Timer();
            _manualTimer.Interval = 15000; //Check for manual queue every 15 seconds
            _manualTimer.Elapsed += manualTimer_Elapsed;
            _manualTimer.Enabled = true;

            _queueTimer.Interval = 1000 * 60;
            _queueTimer.Elapsed += QueueTimer_Elapsed;

            _emailTimer.Interval = 1000 * 60;
            _emailTimer.Elapsed += EmailQueueTimer_Elapsed;
            _emailTimer.Enabled = true;

            _fieldChangeTimer.Interval = 1000 * 60 * 15;
            _fieldChangeTimer.Elapsed += FieldChangeTimer_Elapsed;
            _fieldChangeTimer.Enabled = true;

            _syncStartTimer.Interval = 1000;
            _syncStartTimer.Elapsed += SyncStartTimer_Elapsed;
            _syncStartTimer.Enabled = true;

            // Null sender and event arguments are passed here; the handler reads neither.
            FieldChangeTimer_Elapsed(null, null);
        }

        /// <summary>
        /// Runs notices on request. Each file in the watch folder holds one notice name as UTF-8
        /// text. All files are read and deleted first, then each name is matched to a notice and
        /// processed. Names with no match are skipped silently. NoticeEnabled is not checked, so a
        /// disabled notice still runs when requested.
        /// </summary>
        private void manualTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_manualQueueProgress) return;
                _manualQueueProgress = true;
                // Mail settings are pushed from the config loaded on an earlier call. The config
                // and tokens themselves are reloaded by LogintoActIfNeeded on the next line,
                // before any name is matched.
                ReloadMailSettings();
                LogintoActIfNeeded();

                List<string> sNotices = new List<string>();

                if (!Directory.Exists(ProgramHelper.ServiceWatchFolder))
                {
                    Directory.CreateDirectory(ProgramHelper.ServiceWatchFolder);
                }

                // Each file is deleted right after it is read, so a request runs at most once even
                // if its notice later fails. Files that appear after the listing wait for the next
                // tick.
                foreach (var queueFile in Directory.GetFiles(ProgramHelper.ServiceWatchFolder))
                {
                    // The whole file text is taken as the name, including any trailing spaces or
                    // line breaks, so it must equal a notice name exactly.
                    string name = File.ReadAllText(queueFile, Encoding.UTF8);
                    sNotices.Add(name);
                    File.Delete(queueFile);
                }

                if (sNotices.Count > 0)
                {
                    foreach (string noticeName in sNotices)
                    {
                        // Exact, case-sensitive name match. When names are duplicated, the first
                        // notice in config order wins.
                        NoticeOptions notice = config.NoticeOptions.FirstOrDefault(x => x.Name == noticeName);
                        if (notice != null)
                        {
                            Logger.Instance.Log("** Manually Processing notice: " + notice.Name + " **");
                            ProcessNotice(notice);
                        }
                    }
                    Logger.Instance.Log("Manual Queue finished.");
                }

                // Cleared on success here and again in the catch. There is no finally, so both
                // paths reset it.
                _manualQueueProgress = false;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Error in manualTimer_Elapsed - " + ex.Message, LogLevel.Error);
                _manualQueueProgress = false;
            }
        }

        /// <summary>
        /// Routes a notice by its type. Email-style notices go to ProcessEmailNotice, the four
        /// report types to ProcessEmailReport, remote-database checks to ProcessRdbNotice, and
        /// limited-access updates to ProcessLimitedAccess. ActivityNotice is not listed and falls
        /// to the default, which does nothing; activity notices are handled only by
        /// QueueTimer_Elapsed.
        /// </summary>
        private void ProcessNotice(NoticeOptions notice)
        {
            switch (notice.NoticeType)
            {
                case Config.Enums.NoticeType.EmailNotice:
                case Config.Enums.NoticeType.Reporting4ActNotice:
                case Config.Enums.NoticeType.FollowUpEmail:
                    ProcessEmailNotice(notice);
                    break;
                case Config.Enums.NoticeType.EmailReportNotice:
                case Config.Enums.NoticeType.ChartReport:
                case Config.Enums.NoticeType.KpiReport:
                case Config.Enums.NoticeType.DatabaseReport:
                    ProcessEmailReport(notice);
                    break;
                case Config.Enums.NoticeType.RDBNotice:
                    ProcessRdbNotice(notice);
                    break;
                case Config.Enums.NoticeType.AutoLimitedAccess:
                    ProcessLimitedAccess(notice);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a notice's record type to the table name passed to ActManager. Contact and
        /// Opportunity get their fixed table names, custom tables get the notice's own TableName,
        /// and any other type gets an empty string.
        /// </summary>
        private string GetTableNameFromRecordType(NoticeOptions notice)
        {
            switch (notice.RecordType)
            {
                case Config.Enums.RecordType.Contact:
                    return Norbetec.Db.Helpers.TableName.CONTACT;
                case Config.Enums.RecordType.Opportunity:
                    return Norbetec.Db.Helpers.TableName.OPPORTUNITY;
                case Config.Enums.RecordType.CustomTable:
                    return notice.TableName;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Ticks every second until it sees second 0. It then enables the start-time and activity
        /// timers and disables itself. From then on those timers fire every 60 seconds counting
        /// from a whole minute.
        /// </summary>
        private void SyncStartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (DateTime.Now.Second == 0)
            {
                timer.Enabled = true;
                _queueTimer.Enabled = true;
                _syncStartTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Sends everything queued by the activity and field-change scans, and one tick drains the
        /// queue completely. For each item, the activity, contact and opportunity are read again by
        /// id, and the custom record only when the notice names a table. SendEmailToContact then
        /// merges and sends, followed by a pause of DelayEmailsBy milliseconds. An exception ends
        /// the drain for this tick, and items still queued wait for the next tick.
        /// </summary>
        private void EmailQueueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_emailQueueInProgress)
                return;

            try
            {
                _emailQueueInProgress = true;
                LogintoActIfNeeded();
                ReloadMailSettings();

                while (true)
                {
                    EmailQueueItem item = null;
                    // TryDequeue returns false only when the queue is empty, which ends the drain.
                    // Items added meanwhile by other timers are taken in the same loop.
                    if (!qEmails.TryDequeue(out item))
                        break;

                    NoticeOptions notice = item.notice;
                    GenericActivity activity = null;
                    GenericEntity contact = null;
                    GenericEntity opp = null;
                    GenericEntity customEntity = null;

                    // Records are read fresh at send time, so the email reflects changes made
                    // after the item was queued.
                    activity = ActManager.Instance.GetActivityById(item.ActivityID);
                    contact = ActManager.Instance.GetContactById(item.ContactID);
                    opp = ActManager.Instance.GetOpportunityById(item.OpportunityID);

                    // Only items for notices with a TableName get the custom record.
                    // CustomEntityID is set only by the custom-table field-change path.
                    if (!string.IsNullOrEmpty(item.notice.TableName))
                    {
                        customEntity = ActManager.Instance.GetCustomEntityById(item.notice.TableName, item.CustomEntityID);
                    }

                    SendEmailToContact(notice, contact, opp, customEntity, activity);
                    Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Exception in Email Queue Timer. " + ex.ToString(), LogLevel.Error);
            }
            finally
            {
                _emailQueueInProgress = false;
            }
        }

        /// <summary>
        /// Runs all enabled notices once a day. Every 60 seconds it reloads settings and compares
        /// the current hour and minute with EmailOptions.StartTime, returning at once outside that
        /// minute. In the matching minute it starts a new log file, reloads mail settings, checks
        /// the license (which may end the process), logs in, initializes ActManager and processes
        /// each enabled notice in configuration order. Each notice has its own try/catch, so a
        /// failing notice is logged and the rest still run.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (IsInProgress)
                return;

            try
            {

                IsInProgress = true;

                bool RunNoWindow = false;
                DateTime dtCurTime = DateTime.Now;

                List<DateTime> ScheduledTimes = new List<DateTime>();

                //load config
                ConfigManager cManager = new ConfigManager();
                config = cManager.Load();

                if (config == null)
                    config = new Settings();

                DateTime settingsTime = config.EmailOptions.StartTime;

                // Both times are formatted as 12-hour "hh:mm tt" with the invariant culture, so
                // only hour, minute and AM/PM count. For example, a start time of 08:30 AM matches
                // any tick from 08:30:00 to 08:30:59 on any day, but not 08:30 PM. The date part
                // of StartTime is ignored.
                if (DateTime.Now.ToString("hh:mm tt", CultureInfo.InvariantCulture) == settingsTime.ToString("hh:mm tt", CultureInfo.InvariantCulture))
                {
                    RunNoWindow = true;
                }

                // Outside the start minute, the flag is cleared and the method leaves; the finally
                // block would also clear it.
                if (!RunNoWindow)
                {
                    IsInProgress = false;
                    return;
                }

                Logger.Instance.RegenLogFile();
                ReloadMailSettings();
                // The license is checked before any notice runs. If it has expired,
                // PerformLicenseCheck ends the process and no notice is sent.
                PerformLicenseCheck(dtCurTime);

                LogintoActIfNeeded();

                // Initialize is called on every run, not only after a fresh login;
                // LogintoActIfNeeded calls it only when it actually logs in.
                _act.Initialize();

                foreach (NoticeOptions notice in config.NoticeOptions)
                {
                    try
                    {
                        // Disabled notices are skipped here; the manual queue does not make this
                        // check.
                        if (!notice.NoticeEnabled)
                            continue;

                        Logger.Instance.Log("** Processing notice: " + notice.Name + " **");
                        ProcessNotice(notice);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log("Error processing notice: " + notice.Name + " - " + ex, LogLevel.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the notice loop, such as loading settings, are logged by
                // message only.
                Logger.Instance.Log(ex.Message, LogLevel.Error);
            }
            finally
            {
                IsInProgress = false;
            }
        }

        /// <summary>
        /// Every 60 seconds, not tied to the start time, this finds the activities behind each
        /// enabled ActivityNotice. Through ProcessActivityNoticeList it queues one email per
        /// contact on those activities. It uses the settings that LogintoActIfNeeded has just
        /// reloaded. Each notice has its own try/catch, so an error in one is logged and the others
        /// still run.
        /// </summary>
        private void QueueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_activityQueueInProgress)
                return;

            try
            {
                _activityQueueInProgress = true;
                LogintoActIfNeeded();
                foreach (NoticeOptions notice in config.NoticeOptions)
                {
                    try
                    {
                        if (!notice.NoticeEnabled)
                            continue;
                        // Only ActivityNotice entries are handled by this timer; all other types
                        // continue to the next notice.
                        if (notice.NoticeType != Config.Enums.NoticeType.ActivityNotice)
                            continue;


                        if (notice.NoticeType == Config.Enums.NoticeType.ActivityNotice)
                        {
                            // Activity notices are driven by activities: each activity id returned
                            // for the notice yields one queued email per contact on that activity.
                            HashSet<Guid> lstActivityIDsToProcess = _act.GetActivityNoticeIds(notice);
                            // The activity ids come back as a HashSet, so each activity appears
                            // once per scan.
                            ProcessActivityNoticeList(notice, lstActivityIDsToProcess);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log("Error loading notice - " + notice.Name + " - " + ex.ToString(), LogLevel.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Exception in QueueTimer. " + ex.ToString(), LogLevel.Error);
            }
            finally
            {
                _activityQueueInProgress = false;
            }
        }

        /// <summary>
        /// Turns activity ids into queue items. For each activity, ActManager supplies the contact
        /// ids for this notice, and one item per contact is queued with the notice, the contact id
        /// and the activity id. Nothing is sent here; EmailQueueTimer_Elapsed does the sending. An
        /// error for one activity is logged with its id, and the loop moves on to the next.
        /// </summary>
        private void ProcessActivityNoticeList(NoticeOptions notice, HashSet<Guid> lstActivityIDsToProcess)
        {
            foreach (Guid activityId in lstActivityIDsToProcess)
            {
                try
                {
                    //Get all contacts for this notice.
                    List<Guid> lstContactsToProcess = new List<Guid>();
                    lstContactsToProcess = _act.GetActivityContactIds(notice, activityId);

                    foreach (Guid contactId in lstContactsToProcess)
                    {
                        qEmails.Enqueue(new EmailQueueItem()
                        {
                            notice = notice,
                            ContactID = contactId,
                            ActivityID = activityId
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.Log($"Exception in ProcessActivityNoticeList: {ex.Message}. Activity ID: {activityId.ToString()}", LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Acts only when the license has a valid expiration date that lies before today's date; an
        /// expiration date equal to today still passes. When expired, it logs a warning, sends the
        /// renewal email through _mail with the license prefix and key, and logs the send result.
        /// Then, in the finally block, it unregisters the license and ends the process with exit
        /// code 0, whether or not the email went out.
        /// </summary>
        private static void PerformLicenseCheck(DateTime dtCurTime)
        {
            if ((QLicenseManager.GetInstance.IsLicenseExpirationDateValid &&
                QLicenseManager.GetInstance.LicenseExpirationDate < dtCurTime.Date))
            {
                try
                {
                    EVLEVAN.Logging.Logger.Instance.Log("Norbetec subscription has expired.", LogLevel.Warning);
                    EVLEVAN.Logging.Logger.Instance.Log("Sending account owner email");
                    string sLicense = QLicenseManager.GetInstance.LicenseKey;
                    string sPrefix = QLicenseManager.GetInstance.LicensePrefix;
                    var b = _mail.SendLicenseRenewalEmail(sPrefix, sLicense);
                    EVLEVAN.Logging.Logger.Instance.Log("Email Sent Status: " + b);
                }
                catch (Exception e)
                {
                    EVLEVAN.Logging.Logger.Instance.Log(e.Message, LogLevel.Error);
                }
                finally
                {
                    QLicenseManager.GetInstance.Unregister();
                    EVLEVAN.Logging.Logger.Instance.Log("Exiting program...", LogLevel.Warning);
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Applies the notice's LimitedAccessSettings to every record returned for its query.
        /// GetRenewalRecords is called with day 0 and an empty date field name, the same pattern
        /// the date-free report paths use. Contact ids go to SetContactLimitedAccess and
        /// opportunity ids to SetOpportunityLimitedAccess.
        /// </summary>
        private void ProcessLimitedAccess(NoticeOptions notice)
        {
            string tableName = GetTableNameFromRecordType(notice);
            List<Guid> lstEN = _act.GetRenewalRecords(notice.RecordType, tableName, 0, "", notice.QueryList, false);

            // When the lookup returns null or no records, there is nothing to change.
            if (lstEN == null || lstEN.Count == 0)
            {
                return;
            }

            foreach (Guid id in lstEN)
            {
                if (notice.RecordType == RecordType.Contact)
                {
                    _act.SetContactLimitedAccess(id, notice.LimitedAccessSettings);
                }
                else if (notice.RecordType == RecordType.Opportunity)
                {
                    _act.SetOpportunityLimitedAccess(id, notice.LimitedAccessSettings);
                }
            }
        }

        /// <summary>
        /// For each remote-database rule on the notice, finds the remote database with exactly the
        /// same name. It emails the rule's recipients when the last successful sync fell exactly
        /// DaysSinceLastSync days ago, comparing dates only. With DaysSinceLastSync 3 and a last
        /// success three days back, today's run sends; tomorrow the gap is four and nothing is
        /// sent, so a notice run once a day emails once per lapse. A rule whose database is not
        /// found is skipped.
        /// </summary>
        private void ProcessRdbNotice(NoticeOptions notice)
        {
            // A null list from ActManager means no rule is checked and no email is sent.
            List<GenericRdb> lstRemoteDatabases = _act.GetAllRemoteSyncDBs();
            if (lstRemoteDatabases != null)
            {
                foreach (RDBNoticeSetting rdbSetting in notice.RDBNoticeSettings)
                {
                    GenericRdb rdb = lstRemoteDatabases.FirstOrDefault(x => x.Name == rdbSetting.RDBName);
                    if (rdb != null)
                    {
                        if (rdb.LastSuccessSyncDate.Date == DateTime.Now.Subtract(TimeSpan.FromDays(rdbSetting.DaysSinceLastSync)).Date)
                        {
                            SendRDBNoticeEmaiL(_mail, notice.RDBNoticeMessage, rdbSetting.EmailTo, rdb.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recipients are split on ';' and ','. Tokens are refreshed first, and if that fails
        /// nothing is sent. The message goes as a plain email with empty CC and BCC lists, the
        /// database name appended to a fixed subject, no reply-to change and no attachment.
        /// Failures are logged with the recipient string and the sender's LastError.
        /// </summary>
        private void SendRDBNoticeEmaiL(MailProcessor m, string sMessage, string sendEmailTo, string RDBName)
        {
            List<string> lstEmail = sendEmailTo.Split(new char[] { ';', ',' }).ToList();

            if (!RefreshTokens())
                return;

            if (m.SendPlainEmail(lstEmail, new List<string>(), new List<string>(), "Remote Database Synchronization Notice - " + RDBName, sMessage, false, "", ""))
            {
                Logger.Instance.Log("Email Sent.");
            }
            else
            {
                string sErrorMessage = "Unexpected error occurred while trying to send email to: " + sendEmailTo + "\r\n" + m.LastError;
                Logger.Instance.Log(sErrorMessage, LogLevel.Error);
            }
        }

        /// <summary>
        /// Builds a file name from a notice or report name. Single quote, double quote and slash
        /// are first swapped for look-alike typographic characters, so they keep their appearance.
        /// Every remaining character that Path.GetInvalidFileNameChars reports then becomes '_'.
        /// For example, "Q1/Q2 Sales" becomes "Q1⁄Q2 Sales", and "A:B" becomes "A_B" because ':' is
        /// invalid in Windows file names.
        /// </summary>
        private static string MakeValidFilename(string text)
        {
            text = text.Replace('\'', '’');
            text = text.Replace('"', '”');
            text = text.Replace('/', '⁄');
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                text = text.Replace(c, '_');
            }
            return text;
        }

        /// <summary>
        /// Detects field changes by comparing snapshots. It handles each enabled EmailNotice or
        /// FollowUpEmail whose trigger is "field change" in any case. For each, it reads a data set
        /// in which the code takes column 0 as the record id and column 1 as the watched value, and
        /// compares it with the table stored at the previous scan. Rows that differ lead to
        /// activity creation, field updates and queued emails, and the new table becomes the stored
        /// snapshot. The first scan for a notice only stores the table.
        /// </summary>
        private void FieldChangeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_fieldChangeTimerInProgress)
                return;

            try
            {
                _fieldChangeTimerInProgress = true;
                LogintoActIfNeeded();

                foreach (NoticeOptions notice in config.NoticeOptions)
                {
                    try
                    {
                        if (!notice.NoticeEnabled)
                            continue;
                        // Only these two notice types can be driven by field changes.
                        // ProcessEmailNotice returns early for the same trigger, so these notices
                        // are not sent by the start-time run.
                        if (notice.NoticeType == Config.Enums.NoticeType.EmailNotice || notice.NoticeType == Config.Enums.NoticeType.FollowUpEmail)
                        {
                            // A null TriggerType gives null here, and the notice is skipped.
                            if (notice.TriggerType?.ToLower() == "field change")
                            {
                                if (notice.RecordType == RecordType.Contact || notice.RecordType == RecordType.Opportunity)
                                {
                                    // The data set is read from the notice's own table, and the
                                    // record ids from it are used below.
                                    DataTable dt = _act.GetNativeEntityDataSet(notice.RecordType, GetTableNameFromRecordType(notice), notice.QueryList, notice.FieldChangeName);
                                    if (dt != null)
                                    {
                                        // The entry is first created with a null table, so the
                                        // lookup below always finds a key; a null value marks a
                                        // notice seen for the first time.
                                        if (!_fieldChangeList.Keys.Contains(notice.Name + notice.RecordType.ToString() + notice.FieldChangeName))
                                        {
                                            _fieldChangeList.Add(notice.Name + notice.RecordType.ToString() + notice.FieldChangeName, null);
                                        }
                                        DataTable dtCurrent = _fieldChangeList[notice.Name + notice.RecordType.ToString() + notice.FieldChangeName];

                                        if (dtCurrent != null)
                                        {
                                            IEnumerable<DataRow> changes = null;
                                            try
                                            {
                                                // Except with DataRowComparer.Default keeps each new
                                                // row whose column values do not all match some old
                                                // row. If a record held "Open" and now holds
                                                // "Closed", its new row is returned. A record added
                                                // since the last scan also appears, while a deleted
                                                // record does not. Except yields distinct rows, so
                                                // identical rows come back once.
                                                changes = dt.AsEnumerable().Except(dtCurrent.AsEnumerable(), DataRowComparer.Default);
                                                if (changes != null && changes.Count() > 0)
                                                {
                                                    // Mail settings are refreshed only when there is at
                                                    // least one change to act on.
                                                    ReloadMailSettings();
                                                    for (int i = 0; i < changes.Count(); i++)
                                                    {
                                                        DataRow row = changes.ElementAt(i);
                                                        // The record id is read from column 0 and the
                                                        // changed value from column 1, so the data set must
                                                        // keep that column order. A non-Guid in column 0
                                                        // fails the cast and ends this notice's scan, with
                                                        // the error logged by the per-notice catch.
                                                        Guid gdRecordID = (Guid)row[0];
                                                        object oChangedValue = row[1];

                                                        IEnumerable<DataRow> oldRows = dtCurrent.Rows.Cast<DataRow>().Where(myRow => (Guid)myRow[0] == gdRecordID);
                                                        // No old row for this id means the record is new
                                                        // since the last scan. A new record whose value is
                                                        // an empty string is ignored, and DBNull also prints
                                                        // as an empty string, so a new record with no value
                                                        // set is skipped too. A new record that already has
                                                        // a value counts as a change.
                                                        if (oldRows == null || oldRows.ToList().Count == 0)
                                                        {
                                                            if (oChangedValue?.ToString() == "")
                                                            {
                                                                continue;
                                                            }
                                                            Logger.Instance.Log("New record deteced.");
                                                        }

                                                        if (notice.RecordType == RecordType.Contact)
                                                        {
                                                            Logger.Instance.Log("Field change detected for notice: " + notice.Name);
                                                            GenericEntity contact = _act.GetContactById(gdRecordID);
                                                            try
                                                            {
                                                                Logger.Instance.Log("Field change detected for Record: " + contact.ToString());
                                                                // A true result from CreateActivity skips the
                                                                // record. Only on false are the fields updated and
                                                                // an email queued.
                                                                bool alreadyHasActivity = CreateActivity(notice, gdRecordID, 0);
                                                                if (alreadyHasActivity == false)
                                                                {
                                                                    UpdateActFields(notice, contact, null, null);
                                                                    // Only the contact id is queued; the email timer
                                                                    // reloads the contact when it sends.
                                                                    qEmails.Enqueue(new EmailQueueItem()
                                                                    {
                                                                        notice = notice,
                                                                        ContactID = contact.Id
                                                                    });
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                string err = $"An error occured while processing Contact records, and the email was not sent. Details: {ex.ToString()}";
                                                                if (contact != null)
                                                                {
                                                                    err += $"\r\nContact: {contact}";
                                                                }
                                                                Logger.Instance.Log(err);
                                                            }
                                                        }
                                                        if (notice.RecordType == RecordType.Opportunity)
                                                        {
                                                            Logger.Instance.Log("Field change detected for notice: " + notice.Name);
                                                            try
                                                            {
                                                                GenericEntity opp = _act.GetOpportunityById(gdRecordID);
                                                                Logger.Instance.Log("Field change detected for Record: " + opp.ToString());

                                                                // Each contact linked to the opportunity is handled
                                                                // on its own: the activity check, a pause of
                                                                // DelayEmailsBy milliseconds, the field update, and
                                                                // a queue item that also carries the opportunity id.
                                                                // That id lets the merge at send time include
                                                                // opportunity fields.
                                                                foreach (EntityLink contactLink in opp.ContactLinks)
                                                                {
                                                                    GenericEntity changedContact = _act.GetContactById(contactLink.Id);
                                                                    bool alreadyHasActivity = CreateActivity(notice, contactLink.Id, 0);
                                                                    if (alreadyHasActivity == false)
                                                                    {
                                                                        Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                                                        UpdateActFields(notice, changedContact, opp, null);

                                                                        qEmails.Enqueue(new EmailQueueItem()
                                                                        {
                                                                            notice = notice,
                                                                            ContactID = contactLink.Id,
                                                                            OpportunityID = opp.Id
                                                                        });
                                                                    }
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                string err = $"An error occured while processing Contact records, and the email was not sent. Details: {ex.ToString()}";
                                                                Logger.Instance.Log(err);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                throw ex;
                                            }
                                            finally
                                            {
                                                // The finally block runs whether or not the
                                                // comparison threw: the old table is disposed and
                                                // the new one is stored, so the next scan compares
                                                // against this read.
                                                _fieldChangeList[notice.Name + notice.RecordType.ToString() + notice.FieldChangeName]?.Dispose();
                                                _fieldChangeList[notice.Name + notice.RecordType.ToString() + notice.FieldChangeName] = null;
                                                _fieldChangeList[notice.Name + notice.RecordType.ToString() + notice.FieldChangeName] = dt;
                                            }
                                        }
                                        else
                                        {
                                            // This is the first scan for this key, so the table
                                            // becomes the baseline and nothing is sent.
                                            Logger.Instance.Log("Old values for field change notice were not found. Creating new entry. Notice name: " + notice.Name);
                                            _fieldChangeList[notice.Name + notice.RecordType.ToString() + notice.FieldChangeName] = dt;
                                        }
                                    }
                                }
                                else if (notice.RecordType == RecordType.CustomTable)
                                {
                                    // Custom tables use the same comparison, keyed by notice name,
                                    // table name and field name. Each changed record is loaded
                                    // from the notice's table and every linked contact is handled.
                                    // After the activity check, an item carrying the contact and
                                    // custom record ids is queued, and then the pause and the
                                    // field update follow.
                                    DataTable dt = _act.GetNativeEntityDataSet(RecordType.CustomTable, notice.TableName, notice.QueryList, notice.FieldChangeName);
                                    if (dt != null)
                                    {
                                        if (!_fieldChangeList.Keys.Contains(notice.Name + notice.TableName + notice.FieldChangeName))
                                        {
                                            _fieldChangeList.Add(notice.Name + notice.TableName + notice.FieldChangeName, null);
                                        }
                                        DataTable dtCurrent = _fieldChangeList[notice.Name + notice.TableName + notice.FieldChangeName];

                                        if (dtCurrent != null)
                                        {
                                            IEnumerable<DataRow> changes = null;
                                            try
                                            {
                                                changes = dt.AsEnumerable().Except(dtCurrent.AsEnumerable(), DataRowComparer.Default);
                                                if (changes != null && changes.Count() > 0)
                                                {
                                                    ReloadMailSettings();
                                                    for (int i = 0; i < changes.Count(); i++)
                                                    {
                                                        DataRow row = changes.ElementAt(i);
                                                        Guid gdRecordID = (Guid)row[0];
                                                        object oChangedValue = row[1];

                                                        IEnumerable<DataRow> oldRows = dtCurrent.Rows.Cast<DataRow>().Where(myRow => (Guid)myRow[0] == gdRecordID);
                                                        if (oldRows == null || oldRows.ToList().Count == 0)
                                                        {
                                                            if (oChangedValue?.ToString() == "")
                                                            {
                                                                continue;
                                                            }
                                                            Logger.Instance.Log("New record deteced.");
                                                        }

                                                        try
                                                        {
                                                            GenericEntity customEntity = _act.GetCustomEntityById(notice.TableName, gdRecordID);

                                                            // A custom record with null ContactLinks throws
                                                            // here. The catch below logs it, and the loop
                                                            // continues with the next change.
                                                            foreach (var contactLink in customEntity.ContactLinks)
                                                            {
                                                                bool alreadyHasActivity = CreateActivity(notice, contactLink.Id, 0);
                                                                if (alreadyHasActivity == false)
                                                                {
                                                                    qEmails.Enqueue(new EmailQueueItem()
                                                                    {
                                                                        notice = notice,
                                                                        ContactID = contactLink.Id,
                                                                        CustomEntityID = customEntity.Id
                                                                    });
                                                                    Thread.Sleep(config.EmailOptions.DelayEmailsBy);

                                                                    GenericEntity changedContact = _act.GetContactById(contactLink.Id);
                                                                    UpdateActFields(notice, changedContact, null, customEntity);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            string err = $"An error occured while processing Contact records, and the email was not sent. Details: {ex.ToString()}";
                                                            Logger.Instance.Log(err);
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                throw ex;
                                            }
                                            finally
                                            {
                                                _fieldChangeList[notice.Name + notice.TableName + notice.FieldChangeName]?.Dispose();
                                                _fieldChangeList[notice.Name + notice.TableName + notice.FieldChangeName] = null;
                                                _fieldChangeList[notice.Name + notice.TableName + notice.FieldChangeName] = dt;
                                            }
                                        }
                                        else
                                        {
                                            Logger.Instance.Log("Old values for field change notice were not found. Creating new entry. Notice name: " + notice.Name);
                                            _fieldChangeList[notice.Name + notice.TableName + notice.FieldChangeName] = dt;
                                        }
                                    }
                                }
                                else
                                {
                                    // Record types other than Contact, Opportunity and CustomTable
                                    // are logged as unsupported and get no snapshot.
                                    Logger.Instance.Log("Unsupported record type: " + notice.RecordType, LogLevel.Error);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log("Error loading notice - " + notice.Name + " - " + ex.ToString(), LogLevel.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Exception in FieldChangeTimer. " + ex.ToString(), LogLevel.Error);
            }
            finally
            {
                _fieldChangeTimerInProgress = false;
            }
        }

        /// <summary>
        /// Checks a report notice's Frequency against today, then builds and sends the report. Both
        /// passes when today's day number is in DOMList or today's weekday name is in DOWList.
        /// Monthly needs the day number, Weekly needs the weekday name, Daily always passes, and
        /// any other value logs an error and stops. DatabaseReport notices then go to
        /// ProcessDatabaseReport; the rest fetch record ids for their record type and pass them to
        /// CreateAndSendHTMLReport.
        /// </summary>
        private void ProcessEmailReport(NoticeOptions notice)
        {
            DateTime now = DateTime.Now;
            if (notice.Frequency == Frequency.Both)
            {
                bool pass = false;
                // DOMList holds strings, so the day is compared as text without a leading zero: on
                // the 5th the entry must be "5", not "05".
                if (notice.DOMList.Contains((now.Day).ToString()))
                {
                    pass = true;
                }
                // DayOfWeek.ToString() yields the English enum name, such as "Monday", whatever
                // the machine's culture.
                if (notice.DOWList.Contains(now.DayOfWeek.ToString()))
                {
                    pass = true;
                }
                if (!pass)
                {
                    return;
                }
            }
            else if (notice.Frequency == Frequency.Monthly)
            {
                if (!notice.DOMList.Contains((now.Day).ToString()))
                {
                    return;
                }
                else
                {
                    Logger.Instance.Log("Processing Day of month: " + now.Day.ToString());
                }
            }
            else if (notice.Frequency == Frequency.Weekly)
            {
                if (!notice.DOWList.Contains(now.DayOfWeek.ToString()))
                {
                    return;
                }
            }
            else if (notice.Frequency == Frequency.Daily)
            {
                //Process everyday...
            }
            else
            {
                Logger.Instance.Log("Valid frequency period was not found. ", LogLevel.Error);
                return;
            }

            Logger.Instance.Log("Processing notice: " + notice.Name);

            List<Guid> lstEN = null;
            #region DatabaseReportType
            // Database reports skip the record-type queries below and return after sending.
            if (notice.NoticeType == Config.Enums.NoticeType.DatabaseReport)
            {
                ProcessDatabaseReport(notice);
                return;
            }
            #endregion
            if (notice.RecordType == RecordType.Contact)
            {
                // With DoesNotNeedDateField set, the date field name is passed empty; otherwise
                // RenewalField is passed. Day is 0 in both cases.
                if (notice.DoesNotNeedDateField)
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.Contact, "Contact", 0, "", notice.QueryList, false);
                }
                else
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.Contact, "Contact", 0, notice.RenewalField, notice.QueryList, false);
                }

                // A null list from ActManager is reported as zero records.
                int ListCount = 0;
                if (lstEN != null)
                    ListCount = lstEN.Count;
                CreateAndSendHTMLReport(notice, lstEN, ListCount, Config.Enums.RecordType.Contact);
            }
            else if (notice.RecordType == RecordType.Opportunity)
            {
                if (notice.DoesNotNeedDateField)
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.Opportunity, Norbetec.Db.Helpers.TableName.OPPORTUNITY, 0, "", notice.QueryList, false);
                }
                else
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.Opportunity, Norbetec.Db.Helpers.TableName.OPPORTUNITY, 0, notice.RenewalField, notice.QueryList, false);
                }

                int ListCount = 0;
                if (lstEN != null)
                    ListCount = lstEN.Count;
                CreateAndSendHTMLReport(notice, lstEN, ListCount, Config.Enums.RecordType.Opportunity);
            }
            else if (notice.RecordType == RecordType.CustomTable)
            {
                if (notice.DoesNotNeedDateField)
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.CustomTable, notice.TableName, 0, "", notice.QueryList, false);
                }
                else
                {
                    lstEN = _act.GetRenewalRecords(Config.Enums.RecordType.CustomTable, notice.TableName, 0, notice.RenewalField, notice.QueryList, false);
                }

                int ListCount = 0;
                if (lstEN != null)
                    ListCount = lstEN.Count;
                CreateAndSendHTMLReport(notice, lstEN, ListCount, Config.Enums.RecordType.CustomTable);
            }
        }

        /// <summary>
        /// Each database report type fetches its own rows from ActManager and sends them through a
        /// matching builder. Opportunities go through CreateAndSendHTMLReport, while user logins,
        /// histories and activities use their own table layouts.
        /// </summary>
        private void ProcessDatabaseReport(NoticeOptions notice)
        {
            switch (notice.DatabaseReportType)
            {
                case DatabaseReportType.Contact:
                    break;
                case DatabaseReportType.OppReport:
                    ProcessDatabaseOppReport(notice);
                    break;
                case DatabaseReportType.UserLogin:
                    ProcessUserLoginReport(notice);
                    break;
                case DatabaseReportType.HistoryReport:
                    ProcessHistoryReport(notice);
                    break;
                case DatabaseReportType.ActivityReport:
                    ProcessActivityReport(notice);
                    break;
                default:
                    break;
            }
        }

        private void ProcessActivityReport(NoticeOptions notice)
        {
            List<GenericActivity> activities = _act.GetActivitiesForDbReport(notice);
            CreateAndSendActivityReport(notice, activities);
        }

        private void ProcessHistoryReport(NoticeOptions notice)
        {
            List<GenericHistory> histories = _act.GetHistoriesForDbReport(notice);
            CreateAndSendHistoryReport(notice, histories);
        }

        private void ProcessUserLoginReport(NoticeOptions notice)
        {
            List<GenericUserTeam> users = _act.GetUserLoginsForDbReport(notice);
            CreateAndSendUserReport(notice, users);
        }

        private void ProcessDatabaseOppReport(NoticeOptions notice)
        {
            List<Guid> opps = _act.GetOppsIdsForDbReport(notice);
            // A null result counts as zero records, and CreateAndSendHTMLReport replaces the null
            // list with an empty one.
            CreateAndSendHTMLReport(notice, opps, opps?.Count ?? 0, Config.Enums.RecordType.Opportunity);
        }

        /// <summary>
        /// Makes sure the OAuth access token is current before a send. SMTP never needs a token, so
        /// it always returns true. For other email types, once the current time is past ExpiryTime,
        /// the refresh token is exchanged. On success the new tokens replace _tokens, the settings
        /// are saved, and the mail sender gets the new access token and reloads its settings. A
        /// failed refresh is logged and returns false, and every caller then skips its send.
        /// </summary>
        private bool RefreshTokens()
        {
            if (config.EmailOptions.EmailType != EmailType.SMTP && DateTimeOffset.Now > _tokens.ExpiryTime)
            {
                OAuthTokens t = RefreshTokens(config.EmailOptions.EmailType, _tokens.RefreshToken);
                if (t == null)
                {
                    Logger.Instance.Log("Token could not be refreshed. Please re-authorize and try again.");
                    return false;
                }
                Logger.Instance.Log("Tokens refreshed.");
                _tokens = t;
                // Saves the Settings object. The new tokens themselves are stored by TokenManager
                // in the overload below.
                new ConfigManager().Save(config);
                _mail.OAuthAccessToken = t.AccessToken;
                _mail.ReloadSMTPSettings();
            }
            return true;
        }

        /// <summary>
        /// Calls the OAuth library with the email type mapped by position: its integer value minus
        /// one is cast to OAuthType, so an EmailType of 1 becomes OAuthType 0. A null result or an
        /// empty access token returns null. Otherwise the library tokens are copied into the
        /// config's OAuthTokens type and saved through TokenManager before being returned.
        /// </summary>
        private OAuthTokens RefreshTokens(Config.Enums.EmailType emailType, string refreshToken)
        {
            EVLEVAN.OAuth.OAuthTokens t = new OAuthFramework().RefreshToken((EVLEVAN.OAuth.Enums.OAuthType)((int)emailType - 1), refreshToken);
            if (!string.IsNullOrEmpty(t?.AccessToken))
            {
                Norbetec.Config.OAuthTokens nt = new OAuthTokens()
                {
                    AccessToken = t.AccessToken,
                    RefreshToken = t.RefreshToken,
                    ExpiryTime = t.ExpiryTime
                };
                new TokenManager().SaveConfig(nt);
                return nt;
            }

            return null;
        }

        /// <summary>
        /// Builds an HTML page with a styled table of activities and emails it to
        /// ReportEmailAddress. When ReportAsAttachment is set, MailMergeHelper converts the same
        /// HTML to a CSV file under the temp folder, and that file is attached. When ReportAsBody
        /// is off, the body is just the notice name. Zero or null activities still produce a report
        /// with a header row and a total of 0.
        /// </summary>
        private void CreateAndSendActivityReport(NoticeOptions notice, List<GenericActivity> activities)
        {
            string sHTML = "";
            sHTML += "<html>";
            sHTML += "<style>";
            sHTML += "body{font-family:verdana;}";
            sHTML += "h2,strong,.header{color: darkgreen;}";
            sHTML += ".header{font-weight:bold;}";
            sHTML += "table,tr,td{border:1px solid black;border-collapse:collapse;}";
            sHTML += "td{padding:5px;}";
            sHTML += ".alt{background-color:#d9d9d9;}";
            sHTML += "</style>";

            sHTML += "<h2>" + notice.Name + "</h2>";
            sHTML += "<strong>Report Frequency: </strong> " + notice.Frequency.ToString() + "<br/>";
            sHTML += "<strong>Date: </strong> " + DateTime.Now.ToShortDateString() + "<br/>";
            sHTML += "<strong>Total Records: </strong>" +
                     (activities?.Count ?? 0) + "<br/><br/>";
            sHTML += "<table>";
            sHTML += "<tr class=\"header\">";
            sHTML += "<td>Start</td>";
            sHTML += "<td>End</td>";
            sHTML += "<td>Type</td>";
            sHTML += "<td>Subject</td>";
            sHTML += "<td>ScheduledFor</td>";
            sHTML += "</tr>";

            // The flag starts true and is flipped before each row, so rows alternate plain, shaded
            // ("alt"), plain. The first data row is never shaded.
            bool blnAlternateRow = true;

            if (activities != null)
            {
                foreach (GenericActivity activity in activities)
                {
                    blnAlternateRow = !blnAlternateRow;
                    if (!blnAlternateRow)
                    {
                        sHTML += "<tr>";
                    }
                    else
                    {
                        sHTML += "<tr class=\"alt\">";
                    }

                    // StartTime and EndTime are shown as local times, formatted with the service's
                    // current culture.
                    sHTML += string.Format("<td>{0}</td>",
                                           activity.StartTime.LocalDateTime);

                    sHTML += string.Format("<td>{0}</td>",
                                           activity.EndTime.LocalDateTime);

                    sHTML += "<td>" +
                                           activity.ActivityTypeName +
                                           "</td>";
                    sHTML += "<td>" + activity.Subject + "</td>";
                    sHTML += "<td>" + activity.ScheduledFor + "</td>";
                    sHTML += "</tr>";
                }
            }

            sHTML += "</table>";
            sHTML += "</html>";

            // Report recipients are split on ';' and ','.
            List<string> lstEmail = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();

            Logger.Instance.Log("Sending report Email..");

            // Reports go into a Norbetec folder under the temp path, named after the notice. A
            // later run of the same notice overwrites the earlier file.
            string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".csv");

            // The temp subfolder is created even when no CSV will be written.
            if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
            }
            if (notice.ReportAsAttachment)
            {
                MailMergeHelper mmh = new MailMergeHelper();
                mmh.ConvertHtmlToCsv(sHTML, attachmentPath);
            }
            // When the report is not wanted in the body, the body becomes just the notice name.
            if (!notice.ReportAsBody)
            {
                sHTML = notice.Name;
            }

            // An empty attachment path is passed when ReportAsAttachment is off. SendHTMLEmail
            // checks tokens and sends with empty CC and BCC lists.
            SendHTMLEmail(lstEmail, notice.Subject, sHTML, notice.ReportAsAttachment ? attachmentPath : "");
        }

        /// <summary>
        /// Uses the same page layout and delivery as the activity report, with one row per history
        /// entry: date, result, duration, regarding and record manager.
        /// </summary>
        private void CreateAndSendHistoryReport(NoticeOptions notice, List<GenericHistory> histories)
        {
            string sHTML = "";
            sHTML += "<html>";
            sHTML += "<style>";
            sHTML += "body{font-family:verdana;}";
            sHTML += "h2,strong,.header{color: darkgreen;}";
            sHTML += ".header{font-weight:bold;}";
            sHTML += "table,tr,td{border:1px solid black;border-collapse:collapse;}";
            sHTML += "td{padding:5px;}";
            sHTML += ".alt{background-color:#d9d9d9;}";
            sHTML += "</style>";

            sHTML += "<h2>" + notice.Name + "</h2>";
            sHTML += "<strong>Report Frequency: </strong> " + notice.Frequency.ToString() + "<br/>";
            sHTML += "<strong>Date: </strong> " + DateTime.Now.ToShortDateString() + "<br/>";
            sHTML += "<strong>Total Records: </strong>" +
                     (histories?.Count ?? 0) + "<br/><br/>";
            sHTML += "<table>";
            sHTML += "<tr class=\"header\">";
            sHTML += "<td>Date</td>";
            sHTML += "<td>Result</td>";
            sHTML += "<td>Duration</td>";
            sHTML += "<td>Regarding</td>";
            sHTML += "<td>Record Manager</td>";
            sHTML += "</tr>";

            bool blnAlternateRow = true;

            if (histories != null)
            {
                foreach (GenericHistory history in histories)
                {
                    blnAlternateRow = !blnAlternateRow;
                    if (!blnAlternateRow)
                    {
                        sHTML += "<tr>";
                    }
                    else
                    {
                        sHTML += "<tr class=\"alt\">";
                    }

                    sHTML += string.Format("<td>{0}</td>",
                                           history.Date);

                    sHTML += "<td>" + history.Result + "</td>";
                    sHTML += "<td>" +
                                           history.Duration +
                                           "</td>";
                    sHTML += "<td>" + history.Regarding + "</td>";
                    sHTML += "<td>" + history.RecordManager + "</td>";
                    sHTML += "</tr>";
                }
            }

            sHTML += "</table>";
            sHTML += "</html>";

            List<string> lstEmail = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();

            Logger.Instance.Log("Sending report Email..");

            string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".csv");

            if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
            }

            if (notice.ReportAsAttachment)
            {
                MailMergeHelper mmh = new MailMergeHelper();
                mmh.ConvertHtmlToCsv(sHTML, attachmentPath);
            }
            if (!notice.ReportAsBody)
            {
                sHTML = notice.Name;
            }

            SendHTMLEmail(lstEmail, notice.Subject, sHTML, notice.ReportAsAttachment ? attachmentPath : "");
        }

        /// <summary>
        /// Uses the same layout and delivery again, listing each user's id, name and last login
        /// time.
        /// </summary>
        private void CreateAndSendUserReport(NoticeOptions notice, List<GenericUserTeam> users)
        {
            string sHTML = "";
            sHTML += "<html>";
            sHTML += "<style>";
            sHTML += "body{font-family:verdana;}";
            sHTML += "h2,strong,.header{color: darkgreen;}";
            sHTML += ".header{font-weight:bold;}";
            sHTML += "table,tr,td{border:1px solid black;border-collapse:collapse;}";
            sHTML += "td{padding:5px;}";
            sHTML += ".alt{background-color:#d9d9d9;}";
            sHTML += "</style>";

            sHTML += "<h2>" + notice.Name + "</h2>";
            sHTML += "<strong>Report Frequency: </strong> " + notice.Frequency.ToString() + "<br/>";
            sHTML += "<strong>Date: </strong> " + DateTime.Now.ToShortDateString() + "<br/>";
            sHTML += "<strong>Total Records: </strong>" +
                     (users?.Count ?? 0) + "<br/><br/>";
            sHTML += "<table>";
            sHTML += "<tr class=\"header\">";
            sHTML += "<td>Id</td>";
            sHTML += "<td>Username</td>";
            sHTML += "<td>Last Login Date</td>";
            sHTML += "</tr>";

            bool blnAlternateRow = true;

            if (users != null)
            {
                foreach (GenericUserTeam user in users)
                {
                    blnAlternateRow = !blnAlternateRow;
                    if (!blnAlternateRow)
                    {
                        sHTML += "<tr>";
                    }
                    else
                    {
                        sHTML += "<tr class=\"alt\">";
                    }

                    sHTML += string.Format("<td>{0}</td>",
                                           user.Id);

                    sHTML += "<td>" + user.Name + "</td>";
                    sHTML += string.Format("<td>{0}</td>",
                                           user.LastLoginTime);
                    sHTML += "</tr>";
                }
            }

            sHTML += "</table>";
            sHTML += "</html>";

            List<string> lstEmail = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();

            Logger.Instance.Log("Sending report Email..");

            string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".csv");

            if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
            }

            if (notice.ReportAsAttachment)
            {
                MailMergeHelper mmh = new MailMergeHelper();
                mmh.ConvertHtmlToCsv(sHTML, attachmentPath);
            }
            if (!notice.ReportAsBody)
            {
                sHTML = notice.Name;
            }

            SendHTMLEmail(lstEmail, notice.Subject, sHTML, notice.ReportAsAttachment ? attachmentPath : "");
        }

        /// <summary>
        /// Builds and sends a report for a list of record ids, choosing the path by notice type.
        /// ChartReport collects one argument/value pair per record into a DataTable and renders it
        /// with a DevExpress chart. KpiReport hands the ids to ProcessKpiReport. Every other type
        /// builds an HTML table from the configured ReportColumns. The chart path sends through
        /// _mail.SendMail with CC and BCC, while the HTML path uses SendHTMLEmail.
        /// </summary>
        private void CreateAndSendHTMLReport(NoticeOptions notice, List<Guid> lstEN, int ListCount, Config.Enums.RecordType type)
        {
            Logger.Instance.Log("Enter CreateAndSendHTMLReport");
            // A null id list becomes an empty one, so the branches below can iterate without
            // checks.
            if (lstEN == null)
            {
                lstEN = new List<Guid>();
            }

            // Large result sets only log a warning: a notice returning 1,500 ids still builds all
            // 1,500 rows.
            if (lstEN?.Count > 1000)
            {
                Logger.Instance.Log($"Notice returned {lstEN.Count} records. Please consider changing your filters to ensure a smaller data set is returned if this is unexpected.", LogLevel.Warning);
            }

            #region ChartReportType
            if (notice.NoticeType == Config.Enums.NoticeType.ChartReport)
            {
                using (DataTable dt = new DataTable("table"))
                {
                    // The table columns are named by the configured display names. DataTable
                    // rejects a second column with the same name, so argument and value must name
                    // different fields.
                    dt.Columns.Add(notice.ChartReportSettings.ArgumentDataMember);
                    dt.Columns.Add(notice.ChartReportSettings.ValueField);
                    GenericField argumentField = null;
                    GenericField valueField = null;
                    if (type == Config.Enums.RecordType.Contact)
                    {
                        List<GenericField> fields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.CONTACT);

                        // Field lookup ignores case. If no field matches, the variable stays null
                        // and the first record read below throws, ending the report.
                        argumentField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ArgumentDataMember.ToLower());
                        valueField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ValueField.ToLower());
                    }
                    else if (type == Config.Enums.RecordType.Opportunity)
                    {
                        List<GenericField> fields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.OPPORTUNITY);

                        argumentField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ArgumentDataMember.ToLower());
                        valueField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ValueField.ToLower());
                    }
                    else if (type == Config.Enums.RecordType.CustomTable)
                    {
                        List<GenericField> fields = _act.GetAllFields(notice.TableName);

                        argumentField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ArgumentDataMember.ToLower());
                        valueField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.ChartReportSettings.ValueField.ToLower());
                    }
                    // One row is added per record, and only the two fields the chart needs are
                    // requested for each.
                    foreach (Guid id in lstEN)
                    {
                        GenericEntity entity = null;
                        var row = dt.NewRow();
                        if (type == Config.Enums.RecordType.Contact)
                        {
                            entity = _act.GetContactById(id, new List<string> { argumentField.FieldDisplayName, valueField.FieldDisplayName });
                        }
                        else if (type == Config.Enums.RecordType.Opportunity)
                        {
                            entity = _act.GetOpportunityById(id, new List<string> { argumentField.FieldDisplayName, valueField.FieldDisplayName });
                        }
                        else if (type == Config.Enums.RecordType.CustomTable)
                        {
                            entity = _act.GetCustomEntityById(notice.TableName, id, new List<string> { argumentField.FieldDisplayName, valueField.FieldDisplayName });
                        }

                        // The value is looked up by the matched field's display name but stored
                        // under the configured column name; the two differ at most in case.
                        row[notice.ChartReportSettings.ArgumentDataMember] = entity.GetValueByFieldDisplayName(argumentField.FieldDisplayName);
                        row[notice.ChartReportSettings.ValueField] = entity.GetValueByFieldDisplayName(valueField.FieldDisplayName);

                        dt.Rows.Add(row);
                    }

                    using (ChartControl chartControl = new ChartControl())
                    {
                        chartControl.Size = new Size(1024, 768);

                        // The series is named after notice.TableName and drawn with the stored
                        // view type, cast to the DevExpress ViewType enum.
                        Series series = new Series(notice.TableName, (DevExpress.XtraCharts.ViewType)notice.ChartReportSettings.ViewType);
                        series.DataSource = dt;
                        // In DevExpress patterns, {S} is the series name, {A} the argument and {V}
                        // the value, so a label reads like "West - 12".
                        series.ToolTipSeriesPattern = "{S}";
                        series.Label.TextPattern = "{A} - {V}";
                        // Count ignores the value column and counts rows per argument.
                        if (notice.ChartReportSettings.ValueFunction == ValueFunction.Count)
                        {
                            series.QualitativeSummaryOptions.SummaryFunction = "COUNT()";
                        }
                        else if (notice.ChartReportSettings.ValueFunction == ValueFunction.Average)
                        {
                            // Average and Sum wrap the value column name in brackets: a ValueField
                            // of "Amount" gives "AVERAGE([Amount])" or "SUM([Amount])". Any other
                            // ValueFunction leaves the summary unset.
                            series.QualitativeSummaryOptions.SummaryFunction = $"AVERAGE([{notice.ChartReportSettings.ValueField}])";
                        }
                        else if (notice.ChartReportSettings.ValueFunction == ValueFunction.Sum)
                        {
                            series.QualitativeSummaryOptions.SummaryFunction = $"SUM([{notice.ChartReportSettings.ValueField}])";
                        }
                        chartControl.Series.Add(series);
                        chartControl.Show();
                        chartControl.Series[0].ArgumentDataMember = notice.ChartReportSettings.ArgumentDataMember;
                        chartControl.Refresh();
                        // The diagram is an XYDiagram only for axis-based views. For others, such
                        // as pie views, the cast gives null and the axis titles are skipped.
                        XYDiagram d = chartControl.Diagram as XYDiagram;
                        if (d != null)
                        {
                            d.AxisX.Title.Visibility = DefaultBoolean.True;
                            d.AxisY.Title.Visibility = DefaultBoolean.True;
                            d.AxisX.Title.Text = notice.ChartReportSettings.ArgumentDataMember;
                            // The Y-axis title names the summary. Count uses the argument name, as
                            // in "Region (Count)", while Sum and Average use the value name, as in
                            // "Amount (Sum)".
                            if (notice.ChartReportSettings.ValueFunction == ValueFunction.Count)
                            {
                                d.AxisY.Title.Text = notice.ChartReportSettings.ArgumentDataMember + " (Count)";
                            }
                            else if (notice.ChartReportSettings.ValueFunction == ValueFunction.Sum)
                            {
                                d.AxisY.Title.Text = notice.ChartReportSettings.ValueField + " (Sum)";
                            }
                            else if (notice.ChartReportSettings.ValueFunction == ValueFunction.Average)
                            {
                                d.AxisY.Title.Text = notice.ChartReportSettings.ValueField + " (Average)";
                            }
                        }

                        Application.DoEvents();
                        chartControl.Legend.Name = notice.Name;
                        chartControl.Legend.Visibility = DefaultBoolean.True;
                        // Top and Bottom center the legend outside the chart; a position not
                        // listed keeps the control's default alignment.
                        if (notice.ChartReportSettings.LegendPosition == LegendPosition.Top)
                        {
                            chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.TopOutside;
                            chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
                        }
                        else if (notice.ChartReportSettings.LegendPosition == LegendPosition.Bottom)
                        {
                            chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
                            chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
                        }
                        else if (notice.ChartReportSettings.LegendPosition == LegendPosition.Left)
                        {
                            chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.Top;
                            chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.RightOutside;
                        }
                        else if (notice.ChartReportSettings.LegendPosition == LegendPosition.Right)
                        {
                            chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.Top;
                            chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.LeftOutside;
                        }
                        // Both files go under a Norbetec folder in the temp path and are named
                        // after the notice. The PNG is attached, and the MHT export becomes the
                        // body.
                        string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".png");
                        string bodyPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".mht");

                        if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
                        }
                        if (notice.ReportAsAttachment)
                        {
                            // An earlier PNG for the same notice is deleted before the export.
                            if (File.Exists(attachmentPath))
                            {
                                File.Delete(attachmentPath);
                            }
                            chartControl.ExportToImage(attachmentPath, ImageFormat.Png);
                        }

                        if (notice.ReportAsBody)
                        {
                            chartControl.ExportToMht(bodyPath);
                        }

                        // Unlike the HTML reports, chart and KPI reports also send to the notice's
                        // CC and BCC lists.
                        List<string> toList = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();
                        List<string> ccList = notice.CC.Split(new char[] { ';', ',' }).ToList();
                        List<string> bccList = notice.BCC.Split(new char[] { ';', ',' }).ToList();

                        // If tokens cannot be refreshed, the exported files are left in place and
                        // nothing is sent.
                        if (!RefreshTokens())
                            return;

                        // Paths, not contents, are passed. The attachment is the PNG path or an
                        // empty string, and the body is the MHT path or an empty string.
                        _mail.SendMail(toList, ccList, bccList, notice.Subject, notice.ReportAsAttachment ? attachmentPath : "", notice.ReportAsBody ? bodyPath : "");
                    }
                }
            }
            #endregion
            #region KpiReportType
            else if (notice.NoticeType == Config.Enums.NoticeType.KpiReport)
            {
                // KPI reports get the same record ids and record type; the id list is already
                // non-null here.
                ProcessKpiReport(notice, lstEN, type);
            }
            #endregion
            #region EmailReportType

            else
            {
                // HTML table report: a header row built from ReportColumns, then rows whose layout
                // depends on the record type.
                string sHTML = "";
                sHTML += "<html>";
                sHTML += "<style>";
                sHTML += "body{font-family:verdana;}";
                sHTML += "h2,strong,.header{color: darkgreen;}";
                sHTML += ".header{font-weight:bold;}";
                sHTML += "table,tr,td{border:1px solid black;border-collapse:collapse;}";
                sHTML += "td{padding:5px;}";
                sHTML += ".alt{background-color:#d9d9d9;}";
                sHTML += "</style>";

                sHTML += "<h2>" + notice.Name + "</h2>";
                sHTML += "<strong>Report Frequency: </strong> " + notice.Frequency.ToString() + "<br/>";
                sHTML += "<strong>Date: </strong> " + DateTime.Now.ToShortDateString() + "<br/>";
                sHTML += "<strong>Total Records: </strong>" +
                         ListCount + "<br/><br/>";
                sHTML += "<table>";
                sHTML += "<tr class=\"header\">";
                // Each ReportColumns entry has the form "Type:Field", and the header shows the
                // part after the first colon, so "Contact:Company" gives "Company". An entry
                // without a colon throws on the index, is logged, and leaves the header cell
                // empty.
                foreach (string col in notice.ReportColumns)
                {
                    sHTML += "<td>";
                    try
                    {
                        sHTML += col.Split(new char[] { ':' })[1];
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log($"Error while parsing values for template header. COL: {col} - {ex.Message}", LogLevel.Error);
                    }
                    sHTML += "</td>";
                }
                sHTML += "</tr>";
                // Contact and opportunity field lists are loaded once and used to resolve display
                // names in the cells, ignoring case.
                List<GenericField> cFields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.CONTACT);
                List<GenericField> oFields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.OPPORTUNITY);
                bool blnAlternateRow = true;

                if (type == Config.Enums.RecordType.Contact && lstEN != null)
                {
                    foreach (Guid id in lstEN)
                    {
                        // For contacts, every column is requested after cutting off its first
                        // eight characters, the length of "Contact:". So "Contact:Company" asks
                        // for "Company".
                        List<string> lstFieldDisplayNames = notice.ReportColumns.Select(s => s.Substring("Contact:".Length)).ToList();
                        GenericEntity contact = _act.GetContactById(id, lstFieldDisplayNames);
                        blnAlternateRow = !blnAlternateRow;
                        if (!blnAlternateRow)
                        {
                            sHTML += "<tr>";
                        }
                        else
                        {
                            sHTML += "<tr class=\"alt\">";
                        }
                        foreach (string col in notice.ReportColumns)
                        {
                            sHTML += "<td>";
                            try
                            {
                                string sFieldName = col.Split(new char[] { ':' })[1];
                                // The cell shows the contact's value for the matching field,
                                // HTML-encoded so characters such as < and & in the data do not
                                // break the markup. A column with no matching field throws, is
                                // logged and leaves the cell empty.
                                GenericField field = cFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                object value = contact.GetValueByFieldDisplayName(field.FieldDisplayName);
                                sHTML += HttpUtility.HtmlEncode(value);
                            }
                            catch (Exception ex)
                            {
                                Logger.Instance.Log($"Error while parsing values for template. COL: {col} - {ex.Message}", LogLevel.Error);
                            }
                            sHTML += "</td>";
                        }
                        sHTML += "</tr>";
                    }
                }
                else if (type == Config.Enums.RecordType.Opportunity && lstEN != null)
                {
                    foreach (Guid id in lstEN)
                    {
                        // Only columns starting with "Opportunity" are requested, after cutting
                        // off "Opportunity:", so "Opportunity:Stage" asks for "Stage".
                        List<string> lstFieldDisplayNames = notice.ReportColumns.Where(x => x.StartsWith("Opportunity")).Select(s => s.Substring("Opportunity:".Length)).ToList();
                        GenericEntity opp = _act.GetOpportunityById(id, lstFieldDisplayNames);
                        // An opportunity without linked contacts gets one row in which only its
                        // opportunity columns are filled; contact columns stay empty. With
                        // contacts, each linked contact gets its own row that repeats the
                        // opportunity values, so an opportunity with three contacts gives three
                        // rows.
                        if (opp.ContactLinks == null || opp.ContactLinks.Count == 0)
                        {
                            blnAlternateRow = !blnAlternateRow;
                            if (!blnAlternateRow)
                            {
                                sHTML += "<tr>";
                            }
                            else
                            {
                                sHTML += "<tr class=\"alt\">";
                            }
                            foreach (string col in notice.ReportColumns)
                            {
                                sHTML += "<td>";
                                try
                                {
                                    // The column's type prefix decides which record supplies the
                                    // value. In rows without contacts, only "opportunity" columns
                                    // are filled.
                                    string sType = col.Split(new char[] { ':' })[0];
                                    string sFieldName = col.Split(new char[] { ':' })[1];
                                    GenericField field = oFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                    if (sType.ToLower() == "opportunity")
                                    {
                                        object value = opp.GetValueByFieldDisplayName(field.FieldDisplayName);
                                        sHTML += HttpUtility.HtmlEncode(value);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Instance.Log($"Error while parsing values for template. COL: {col} - {ex.Message}", LogLevel.Error);
                                }
                                sHTML += "</td>";
                            }
                            sHTML += "</tr>";
                        }
                        else
                        {
                            // Contact columns are requested after cutting off "Contact:".
                            List<string> lstContactFieldDisplayNames = notice.ReportColumns.Where(x => x.StartsWith("Contact")).Select(s => s.Substring("Contact:".Length)).ToList();
                            foreach (EntityLink contact in opp.ContactLinks)
                            {
                                blnAlternateRow = !blnAlternateRow;
                                if (!blnAlternateRow)
                                {
                                    sHTML += "<tr>";
                                }
                                else
                                {
                                    sHTML += "<tr class=\"alt\">";
                                }

                                foreach (string col in notice.ReportColumns)
                                {
                                    sHTML += "<td>";
                                    try
                                    {
                                        string sType = col.Split(new char[] { ':' })[0];
                                        string sFieldName = col.Split(new char[] { ':' })[1];
                                        if (sType.ToLower() == "opportunity")
                                        {
                                            GenericField field = oFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                            object value = opp.GetValueByFieldDisplayName(field.FieldDisplayName);
                                            sHTML += HttpUtility.HtmlEncode(value);
                                        }
                                        else if (sType.ToLower() == "contact")
                                        {
                                            GenericField field = cFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                            object value = _act.GetContactById(contact.Id, lstContactFieldDisplayNames).GetValueByFieldDisplayName(field.FieldDisplayName);
                                            sHTML += HttpUtility.HtmlEncode(value);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Instance.Log($"Error while parsing values for template. COL: {col} - {ex.Message}", LogLevel.Error);
                                    }
                                    sHTML += "</td>";
                                }

                                sHTML += "</tr>";
                            }
                        }
                    }
                }
                else if (type == Config.Enums.RecordType.CustomTable && lstEN != null)
                {
                    // Custom-table rows alternate with their own flag, which also starts true, so
                    // the first row is plain.
                    bool blnAlternateCustomRow = true;
                    // Custom-table columns are requested after cutting off "CustomTable:".
                    List<string> lstFieldDisplayNames = notice.ReportColumns.Where(x => x.StartsWith("CustomTable")).Select(s => s.Substring("CustomTable:".Length)).ToList();
                    List<GenericField> cstmFields = _act.GetAllFields(notice.TableName);
                    foreach (Guid id in lstEN)
                    {

                        // Only the custom-table fields are requested for the record itself;
                        // contact values are read separately per linked contact.
                        GenericEntity cstmEntity = _act.GetCustomEntityById(notice.TableName, id, lstFieldDisplayNames);
                        // Custom records follow the opportunity pattern: one row when no contact
                        // is linked, otherwise one row per linked contact with the record's values
                        // repeated.
                        if (cstmEntity.ContactLinks == null || cstmEntity.ContactLinks.Count == 0)
                        {

                            blnAlternateCustomRow = !blnAlternateCustomRow;
                            if (!blnAlternateCustomRow)
                            {
                                sHTML += "<tr>";
                            }
                            else
                            {
                                sHTML += "<tr class=\"alt\">";
                            }


                            foreach (string col in notice.ReportColumns)
                            {
                                sHTML += "<td>";

                                try
                                {
                                    string sType = col.Split(new char[] { ':' })[0];
                                    string sFieldName = col.Split(new char[] { ':' })[1];
                                    // Column types "customtable" and "custom table" are both
                                    // accepted, in any case.
                                    if (sType.ToLower() == "customtable" || sType.ToLower() == "custom table")
                                    {
                                        GenericField field = cstmFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                        object value = cstmEntity.GetValueByFieldDisplayName(field.FieldDisplayName);
                                        sHTML += HttpUtility.HtmlEncode(value);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Instance.Log($"Error while parsing values for template. COL: {col} - {ex.Message}", LogLevel.Error);
                                }


                                sHTML += "</td>";
                            }

                            sHTML += "</tr>";

                        }
                        else
                        {
                            List<string> lstContactFieldDisplayNames = notice.ReportColumns.Where(x => x.StartsWith("Contact")).Select(x => x.Substring("Contact:".Length)).ToList();
                            foreach (EntityLink contact in cstmEntity.ContactLinks)
                            {
                                blnAlternateCustomRow = !blnAlternateCustomRow;
                                if (!blnAlternateCustomRow)
                                {
                                    sHTML += "<tr>";
                                }
                                else
                                {
                                    sHTML += "<tr class=\"alt\">";
                                }


                                foreach (string col in notice.ReportColumns)
                                {
                                    sHTML += "<td>";

                                    try
                                    {
                                        string sType = col.Split(new char[] { ':' })[0];
                                        string sFieldName = col.Split(new char[] { ':' })[1];
                                        if (sType.ToLower() == "customtable")
                                        {
                                            GenericField field = cstmFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                            object value = cstmEntity.GetValueByFieldDisplayName(field.FieldDisplayName);
                                            sHTML += HttpUtility.HtmlEncode(value);
                                        }
                                        else if (sType.ToLower() == "contact")
                                        {
                                            GenericField field = cFields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == sFieldName?.ToLower());
                                            object value = _act.GetContactById(contact.Id, lstContactFieldDisplayNames).GetValueByFieldDisplayName(field.FieldDisplayName);
                                            sHTML += HttpUtility.HtmlEncode(value);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Instance.Log($"Error while parsing values for template. COL: {col} - {ex.Message}", LogLevel.Error);
                                    }


                                    sHTML += "</td>";
                                }

                                sHTML += "</tr>";
                            }
                        }
                    }
                }
                else
                {
                    // By this point lstEN is never null, so this row appears only for a record
                    // type outside the three above. An empty id list gives a table with just its
                    // header.
                    sHTML += "<tr><td>No records coming up for renewal</td></tr>";
                }

                sHTML += "</table>";
                sHTML += "</html>";

                List<string> lstEmail = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();

                Logger.Instance.Log("Sending report Email..");

                string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".csv");

                if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
                }

                // As in the database reports, the CSV is made from the finished HTML and attached.
                // When ReportAsBody is off, the body is just the notice name.
                if (notice.ReportAsAttachment)
                {
                    MailMergeHelper mmh = new MailMergeHelper();
                    mmh.ConvertHtmlToCsv(sHTML, attachmentPath);
                }
                if (!notice.ReportAsBody)
                {
                    sHTML = notice.Name;
                }

                SendHTMLEmail(lstEmail, notice.Subject, sHTML, notice.ReportAsAttachment ? attachmentPath : "");
            }
            #endregion
        }

        /// <summary>
        /// Shared sender for the HTML reports. After the token check, it falls back to the subject
        /// "Renewal Report" when none is set, logs the first recipient, and sends the body and
        /// optional attachment with empty CC and BCC lists. Split always returns at least one
        /// element, so lstEmail[0] exists even for an empty address string. Failures are logged
        /// with the sender's LastError.
        /// </summary>
        private void SendHTMLEmail(List<string> lstEmail, string Subject, string sHTML, string attachment = "")
        {
            if (!RefreshTokens())
                return;

            string sSubject = "";
            if (string.IsNullOrEmpty(Subject))
            {
                sSubject = "Renewal Report";
            }
            else
            {
                sSubject = Subject;
            }

            Logger.Instance.Log("Sending email to: " + lstEmail[0]);

            if (_mail.SendMailWithAttachment(lstEmail,
                                             new List<string>(), new List<string>(), sSubject, sHTML, attachment))
            {
                Logger.Instance.Log("Email Sent.");
            }
            else
            {
                string sErrorMessage = "Unexpected error occurred while trying to send email to: " + lstEmail[0] + "\r\n" + _mail.LastError;
                Logger.Instance.Log(sErrorMessage, LogLevel.Error);
            }
        }

        /// <summary>
        /// Builds a KPI pivot from the records and mails it as an image, an MHT body, or both. A
        /// DataTable gets one column for the KPI field, one for the column field when the type is
        /// Complex, and one for the summary field; each record fills a row. The pivot puts the KPI
        /// field in the row area, the column field (for non-Simple types) in the column area, and
        /// the summary field in the data area with the chosen summary function. It then formats
        /// currency and date fields and exports.
        /// </summary>
        private void ProcessKpiReport(NoticeOptions notice, List<Guid> lstEN, Config.Enums.RecordType type)
        {
            using (DataTable dt = new DataTable("table"))
            {
                using (PivotGridControl pivotGridControl = new PivotGridControl())
                {
                    // Columns are named after the display names given in the KPI settings.
                    dt.Columns.Add(notice.KpiReportSettings.KpiFieldName);
                    if (notice.KpiReportSettings.KpiType == KpiType.Complex)
                    {
                        dt.Columns.Add(notice.KpiReportSettings.ColumnFieldName);
                    }
                    // The summary column is added only when its name differs and is not already
                    // present. With KPI and summary both "Status", one column both groups the rows
                    // and supplies the summarized values.
                    if (notice.KpiReportSettings.KpiFieldName != notice.KpiReportSettings.SummaryFieldName)
                    {
                        if (!dt.Columns.Contains(notice.KpiReportSettings.SummaryFieldName))
                        {
                            dt.Columns.Add(notice.KpiReportSettings.SummaryFieldName);
                        }
                    }

                    GenericField kpiField = null;
                    GenericField columnField = null;
                    GenericField valueField = null;
                    List<GenericField> fields = null;
                    if (type == Config.Enums.RecordType.Contact)
                    {
                        fields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.CONTACT);
                    }
                    else if (type == Config.Enums.RecordType.Opportunity)
                    {
                        fields = _act.GetAllFields(Norbetec.Db.Helpers.TableName.OPPORTUNITY);
                    }
                    else if (type == Config.Enums.RecordType.CustomTable)
                    {
                        fields = _act.GetAllFields(notice.TableName);
                    }
                    // Display names are matched ignoring case. The ?. on the setting names makes a
                    // missing name match nothing instead of throwing.
                    kpiField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.KpiReportSettings.KpiFieldName?.ToLower());
                    valueField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.KpiReportSettings.SummaryFieldName?.ToLower());
                    if (notice.KpiReportSettings.KpiType == KpiType.Complex)
                    {
                        columnField = fields.FirstOrDefault(x => x.FieldDisplayName.ToLower() == notice.KpiReportSettings.ColumnFieldName?.ToLower());
                    }
                    // Each record adds one row: the KPI value, the column value for Complex, and
                    // the summary value.
                    foreach (Guid id in lstEN)
                    {
                        DataRow dr = dt.NewRow();
                        GenericEntity contact = new GenericEntity();
                        if (type == Config.Enums.RecordType.Contact)
                        {
                            // For Simple KPIs, columnField is null, so the requested field
                            // list contains a null entry.
                            contact = _act.GetContactById(id, new List<string> { kpiField.FieldDisplayName, columnField?.FieldDisplayName, valueField.FieldDisplayName });
                        }
                        else if (type == Config.Enums.RecordType.Opportunity)
                        {
                            contact = _act.GetOpportunityById(id, new List<string> { kpiField.FieldDisplayName, columnField?.FieldDisplayName, valueField.FieldDisplayName });
                        }
                        else if (type == Config.Enums.RecordType.CustomTable)
                        {
                            contact = _act.GetCustomEntityById(notice.TableName, id, new List<string> { kpiField.FieldDisplayName, columnField?.FieldDisplayName, valueField.FieldDisplayName });
                        }
                        // Row columns use the names from the settings, while the entity lookup
                        // uses the matched field's display name; both refer to the same field
                        // apart from case.
                        dr[notice.KpiReportSettings.KpiFieldName] = contact.GetValueByFieldDisplayName(kpiField.FieldDisplayName);
                        if (notice.KpiReportSettings.KpiType == KpiType.Complex)
                        {
                            dr[notice.KpiReportSettings.ColumnFieldName] = contact.GetValueByFieldDisplayName(columnField.FieldDisplayName);
                        }
                        dr[notice.KpiReportSettings.SummaryFieldName] = contact.GetValueByFieldDisplayName(valueField.FieldDisplayName);
                        dt.Rows.Add(dr);
                    }

                    // RetrieveFields creates one pivot field per DataTable column, named after the
                    // column.
                    pivotGridControl.DataSource = dt;
                    pivotGridControl.RetrieveFields();

                    // RetrieveFields creates a field for every column. All are hidden first, then
                    // only the KPI row field and, for Complex KPIs, the column field are made
                    // visible.
                    foreach (PivotGridField field in pivotGridControl.Fields)
                    {
                        field.Visible = false;
                    }

                    // Filter, data and column header areas are turned off before export.
                    pivotGridControl.OptionsView.ShowFilterHeaders = false;
                    pivotGridControl.OptionsView.ShowDataHeaders = false;
                    pivotGridControl.OptionsView.ShowColumnHeaders = false;

                    if (notice.KpiReportSettings.KpiType == KpiType.Complex)
                    {
                        // For Complex KPIs, the retrieved column field is shown again. The KPI
                        // field is shown and placed in the row area.
                        pivotGridControl.Fields[notice.KpiReportSettings.ColumnFieldName].Visible = true;
                    }
                    pivotGridControl.Fields[notice.KpiReportSettings.KpiFieldName].Visible = true;
                    pivotGridControl.Fields[notice.KpiReportSettings.KpiFieldName].Area = PivotArea.RowArea;

                    // Every type other than Simple also gets a new column-area field bound to
                    // ColumnFieldName, with a blank caption.
                    if (notice.KpiReportSettings.KpiType != KpiType.Simple)
                    {
                        var field = new PivotGridField();
                        field.Caption = "";
                        field.Area = PivotArea.ColumnArea;
                        field.FieldName = notice.KpiReportSettings.ColumnFieldName;

                        pivotGridControl.Fields.Add(field);
                    }


                    // The data-area field is added as a new field bound to the summary column,
                    // with a blank caption.
                    var kpiValueField = new PivotGridField();
                    kpiValueField.Caption = "";
                    kpiValueField.Area = PivotArea.DataArea;
                    kpiValueField.FieldName = notice.KpiReportSettings.SummaryFieldName;
                    // A value other than these four leaves the pivot's default summary type.
                    if (notice.KpiReportSettings.SummaryFunction == SummaryFunction.Min)
                    {
                        kpiValueField.SummaryType = PivotSummaryType.Min;
                    }
                    else if (notice.KpiReportSettings.SummaryFunction == SummaryFunction.Max)
                    {
                        kpiValueField.SummaryType = PivotSummaryType.Max;
                    }
                    else if (notice.KpiReportSettings.SummaryFunction == SummaryFunction.Average)
                    {
                        kpiValueField.SummaryType = PivotSummaryType.Average;
                    }
                    else if (notice.KpiReportSettings.SummaryFunction == SummaryFunction.Count)
                    {
                        kpiValueField.SummaryType = PivotSummaryType.Count;
                    }
                    pivotGridControl.Fields.Add(kpiValueField);

                    pivotGridControl.BestFit();

                    // Formatting matches pivot field names to display names exactly, including
                    // case. Currency fields use the "c" format of the current culture. DateTime,
                    // AnnualEvent and Date fields are grouped by month and year and shown as the
                    // full month name with a four-digit year.
                    foreach (PivotGridField field in pivotGridControl.Fields)
                    {
                        var genericField = fields.FirstOrDefault(x => x.FieldDisplayName == field.FieldName);
                        if (genericField != null)
                        {
                            if (genericField.FieldType == GenericFieldType.Currency)
                            {
                                field.ValueFormat.FormatType = FormatType.Numeric;
                                field.ValueFormat.FormatString = "c";
                            }
                            else if (genericField.FieldType == GenericFieldType.DateTime
                                || genericField.FieldType == GenericFieldType.AnnualEvent
                                || genericField.FieldType == GenericFieldType.Date)
                            {
                                field.GroupInterval = PivotGroupInterval.DateMonthYear;
                                field.ValueFormat.FormatType = FormatType.DateTime;
                                field.ValueFormat.FormatString = "MMMM yyyy";
                            }
                        }
                    }

                    // After the field changes, the data is refreshed and the column, data-header
                    // and row areas are fitted again before export.
                    pivotGridControl.RefreshData();
                    pivotGridControl.BestFitColumnArea();
                    pivotGridControl.BestFitDataHeaders(true);
                    pivotGridControl.BestFitRowArea();

                    // Uses the same temp naming as the chart report: the PNG is the attachment and
                    // the MHT is the body.
                    string attachmentPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".png");
                    string bodyPath = Path.Combine(System.IO.Path.GetTempPath(), "Norbetec", MakeValidFilename(notice.Name) + ".mht");

                    if (!Directory.Exists(Path.GetDirectoryName(attachmentPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(attachmentPath));
                    }
                    if (notice.ReportAsAttachment)
                    {
                        if (File.Exists(attachmentPath))
                        {
                            File.Delete(attachmentPath);
                        }

                        // The attachment is a PNG rendered at 300 dpi.
                        ImageExportOptions options = new ImageExportOptions()
                        {
                            Format = ImageFormat.Png,
                            Resolution = 300
                        };

                        pivotGridControl.ExportToImage(attachmentPath, options);
                    }

                    if (notice.ReportAsBody)
                    {
                        // SingleFile with inline CSS gives one self-contained MHT file, which is
                        // sent as the body.
                        MhtExportOptions options = new MhtExportOptions()
                        {
                            ExportMode = HtmlExportMode.SingleFile,
                            InlineCss = true
                        };
                        pivotGridControl.ExportToMht(bodyPath, options);
                    }

                    List<string> toList = notice.ReportEmailAddress.Split(new char[] { ';', ',' }).ToList();
                    List<string> ccList = notice.CC.Split(new char[] { ';', ',' }).ToList();
                    List<string> bccList = notice.BCC.Split(new char[] { ';', ',' }).ToList();

                    if (!RefreshTokens())
                        return;

                    _mail.SendMail(toList, ccList, bccList, notice.Subject, notice.ReportAsAttachment ? attachmentPath : "", notice.ReportAsBody ? bodyPath : "");
                }
            }
        }

        /// <summary>
        /// Sends one notice email to one contact. For every type except Reporting4ActNotice, a
        /// merge table fills the notice's template into an MHT file whose text becomes the body.
        /// That table is built from the current user's record, the contact, the opportunity, the
        /// custom record and the activity. Reporting4ActNotice instead runs an external report and
        /// mails its PDF as a plain email. CC and BCC come from the notice, plus the record manager
        /// when asked. After a successful send, a history entry is optional, the merged file is
        /// deleted and the sender pauses.
        /// </summary>
        private void SendEmailToContact(NoticeOptions notice, GenericEntity contact, GenericEntity opportunity, GenericEntity customEntity, GenericActivity activity)
        {
            Logger.Instance.Log("Processing Contact: " + contact);

            string path = "";

            string subject = "";
            bool emailSendSuccess = false;
            string body = "";

            // A failed token refresh skips this contact; RefreshTokens has already logged why.
            if (!RefreshTokens())
                return;

            // The notice's settings choose which address fields are used: primary, contact fields
            // or custom-table fields. The custom record is passed for the custom fields.
            List<string> emailAddresses = _act.GetEmailAddressByFields(contact, notice.UsePrimaryEmailField, notice.UseContactEmailFields, notice.ListOfContactEmailFields, notice.UseCustomEmailFields, notice.ListOfCustomEmailFields, notice.TableName, customEntity);

            if (notice.NoticeType != Config.Enums.NoticeType.Reporting4ActNotice)
            {
                // The merge's user data comes from the contact record looked up by ActManager's
                // CurrentUserId.
                GenericEntity userEntity = _act.GetContactById(_act.CurrentUserId);

                DataTable dtMergeValue = _act.CreateMergeTable(userEntity, contact, opportunity, customEntity, notice.TableName, activity, null);

                MailMergeHelper mm = new MailMergeHelper();

                path = mm.PerformMailMergeToMHT(notice.TemplatePath, dtMergeValue);

                // If the merge produced no file, the error is logged and no email is sent.
                if (!File.Exists(path))
                {
                    Logger.Instance.Log("Error loading template.", LogLevel.Error);
                    return;
                }

                body = File.ReadAllText(path, Encoding.Default);
            }

            // Without a subject, the notice name plus " Notice" is used, so a notice named
            // "Renewal" gets "Renewal Notice".
            if (string.IsNullOrEmpty(notice.Subject))
            {
                subject = notice.Name + " Notice";
            }
            else
            {
                subject = notice.Subject;
            }

            _mail.ReloadSMTPSettings();


            // The notice's CC and BCC lists are split on ';' and ','. The record manager's address
            // may be added below.
            List<string> lstCC = notice.CC.Split(new char[] { ';', ',' }).ToList();
            List<string> lstBCC = notice.BCC.Split(new char[] { ';', ',' }).ToList();

            string sRecordManager = "";
            // The record manager is taken from the most specific record: the custom record if
            // there is one, else the opportunity, else the contact. An opportunity notice with no
            // custom record therefore uses the opportunity's manager.
            if (customEntity != null)
            {
                sRecordManager = customEntity.RecordManager;
            }
            else if (opportunity != null)
            {
                sRecordManager = opportunity.RecordManager;
            }
            else
            {
                sRecordManager = contact.RecordManager;
            }
            string sRecordManagerEmail = _act.GetRecordManagerEmail(sRecordManager);
            // The manager's address is added only when the option is on and a non-empty address
            // was found.
            if (notice.CCRecordManager && !string.IsNullOrEmpty(sRecordManagerEmail))
            {
                lstCC.Add(sRecordManagerEmail);
            }
            if (notice.BCCRecordManager && !string.IsNullOrEmpty(sRecordManagerEmail))
            {
                lstBCC.Add(sRecordManagerEmail);
            }

            Logger.Instance.Log("Sending email to: " + emailAddresses[0]);
            Logger.Instance.Log("CC: " + notice.CC);
            Logger.Instance.Log("BCC: " + notice.BCC);
            Logger.Instance.Log("Attempting to send email...");

            #region Change Reply To

            // Only one reply-to override applies, checked in this order: record manager, then the
            // custom address, then the user the activity is scheduled for. When none is set,
            // bChangeReplyTo stays false.
            bool bChangeReplyTo = false;

            string sReplyTo = "";
            if (notice.ChangeReplyToRecordManager)
            {
                bChangeReplyTo = true;
                sReplyTo = _act.GetRecordManagerEmail(sRecordManager);
            }
            else if (notice.ChangeReplyToCustom)
            {
                bChangeReplyTo = true;
                sReplyTo = notice.ReplyToAddress;
            }
            else if (notice.ChangeReplyToActivityUser)
            {
                bChangeReplyTo = true;
                // For a notice with no activity, GetActivityUsersEmail catches the resulting error
                // and returns an empty string.
                sReplyTo = GetActivityUsersEmail(activity);
            }

            #endregion

            if (notice.NoticeType == Config.Enums.NoticeType.Reporting4ActNotice)
            {
                string sR4AReportPath = "";
                // The report PDF is attached to a plain email with the notice's R4AEmailBody and
                // then deleted, whether or not the send succeeded.
                sR4AReportPath = CreateR4AReport(notice);
                emailSendSuccess = _mail.SendPlainEmail(emailAddresses, lstCC, lstBCC, subject, notice.R4AEmailBody, bChangeReplyTo, sReplyTo, sR4AReportPath);
                if (File.Exists(sR4AReportPath))
                {
                    File.Delete(sR4AReportPath);
                }
            }
            else
            {
                // Other types send the merged body together with the MHT path.
                emailSendSuccess = _mail.SendMail(emailAddresses,
                     lstCC, lstBCC,
                     subject, body, path, bChangeReplyTo, sReplyTo);
            }

            if (emailSendSuccess)
            {
                // History is written for the contact only, with the merged file path for
                // AttachMessageFile. For Reporting4ActNotice that path is empty.
                if (notice.RecordHistory)
                {
                    _act.CreateHistory(contact, notice, notice.AttachMessageFile, path);
                }
                Logger.Instance.Log("Email sent successfully.");
                // The merged file is deleted only after a successful send; after a failure it
                // stays in place.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // After a successful send, the pause is DelayEmailsBy milliseconds, as in the other
                // DelayEmailsBy sleeps. Zero or negative skips the pause.
                if (config.EmailOptions.DelayEmailsBy > 0)
                {
                    Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                }
            }
            else
            {
                string sErrorMessage = "Unexpected error occurred while trying to send email to: " + emailAddresses[0] + "\r\n" + _mail.LastError;
                Logger.Instance.Log(sErrorMessage, LogLevel.Error);
            }
        }

        /// <summary>
        /// Runs an external report and returns the PDF path it told the report to write. The
        /// returned path is the same whether or not the process produced the file; the caller
        /// checks File.Exists only before deleting it.
        /// </summary>
        private string CreateR4AReport(NoticeOptions notice)
        {
            // Both file names come from R4AReportName through MakeValidFilename and sit directly
            // in the temp folder, not its Norbetec subfolder.
            string workingPath = Path.Combine(System.IO.Path.GetTempPath(), MakeValidFilename(notice.R4AReportName) + ".PDF");
            string parameterFilePath = Path.Combine(System.IO.Path.GetTempPath(), MakeValidFilename(notice.R4AReportName) + ".XML");
            string paramsText = Resources.R4ASettings;
            // The {settings} and {report} placeholders of the resource template are filled with
            // the connection details and the output path. The decrypted passwords are written to
            // the parameter file, which is deleted after the run, or when it fails.
            paramsText = paramsText.Replace("{settings}",
                                            string.Format(
                                                "ini=\"{0}\" user=\"{1}\" password=\"{2}\" ActUserName=\"{3}\" ActPassword=\"{4}\" filename=\"{6}\" output=\"file\" database=\"{7}\" ",
                                                config.EmailOptions.R4AReportsFolder, notice.R4AUsername, ConfigManager.Decrypt(notice.R4APassword), config.Username, ConfigManager.Decrypt(config.Password), notice.R4AReportName, workingPath, _act.CurrentDatabase));
            // {report} gets the report name and the same PDF path, so the PDF lands where this
            // method's return value points.
            paramsText = paramsText.Replace("{report}",
                                            string.Format(" name=\"{0}\" filename=\"{1}\"",
                                                          notice.R4AReportName, workingPath));

            File.WriteAllText(parameterFilePath, paramsText, Encoding.Default);
            try
            {
                // The install folder is read from HKEY_CURRENT_USER, which for a service is the
                // hive of the account the service runs under. A missing value leads to the
                // exception below.
                string runString = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ReportingSolution", "SFQuery Location", null);
                if (runString != null)
                {
                    Process proc = new Process();
                    string ExecuteLocation = Path.Combine(runString, "sfquery.exe");
                    proc.StartInfo.FileName = ExecuteLocation;
                    // The arguments are the quoted parameters= pair with the parameter file path,
                    // followed by noshow and exit.
                    proc.StartInfo.Arguments = String.Format("  \"parameters={0}\" noshow exit", parameterFilePath);
                    Logger.Instance.Log("Starting Reporting4Act Process.");
                    proc.Start();
                    // WaitForExit has no timeout, so the email send waits until the report process
                    // ends.
                    proc.WaitForExit();
                    Logger.Instance.Log("R4A Exit code: " + proc.ExitCode);
                }
                else
                {
                    throw new Exception("Reporting4Act installation path not found in registry.");
                }
            }
            finally
            {
                if (File.Exists(parameterFilePath))
                {
                    File.Delete(parameterFilePath);
                }
            }
            return workingPath;
        }

        /// <summary>
        /// Returns the email address of the user the activity is scheduled for. Any error,
        /// including a null activity, is logged and gives an empty string.
        /// </summary>
        private string GetActivityUsersEmail(GenericActivity activity)
        {
            try
            {
                Guid userId = activity.ScheduledForId;
                return _act.GetEmailById(userId);
            }
            catch(Exception e)
            {
                Logger.Instance.Log("Error while getting user email from activity - " + e.Message, LogLevel.Error);
            }
            return "";
        }

        /// <summary>
        /// Sends date-driven and calendar-driven notice emails directly, without the queue. Day
        /// settings become signed offsets: Before keeps the number and After negates it, so "7
        /// before" gives 7 and "3 after" gives -3. A missing trigger defaults to "Date Field", and
        /// field-change notices return early. Date Field sends once per offset to the records
        /// GetRenewalRecords returns for it. Day of Week and Date of Month first check today
        /// against DOWList or DOMList, then send to every record the query returns.
        /// </summary>
        private void ProcessEmailNotice(NoticeOptions notice)
        {
            List<int> lstDays = new List<int>();
            foreach (DayObject daySetting in notice.DaySettings)
            {
                if (daySetting.BeforeOrAfter == Config.Enums.BeforeOrAfter.Before)
                {
                    lstDays.Add(daySetting.Day);
                }
                else
                {
                    // After-days are stored as negative offsets.
                    lstDays.Add(daySetting.Day * -1);
                }
            }

            if (string.IsNullOrEmpty(notice.TriggerType))
            {
                // The default is written into the notice object itself and lasts until the
                // settings are next reloaded.
                notice.TriggerType = "Date Field";
            }

            if (notice.TriggerType.ToLower() == "field change")
                return;

            // From here on, trigger names are compared exactly, including case. A trigger other
            // than the three handled values sends nothing.
            if (notice.TriggerType == "Date Field")
            {
                foreach (int day in lstDays)
                {
                    Logger.Instance.Log("Processing day: " + day);
                    if (notice.RecordType == RecordType.Contact)
                    {
                        // The offset and RenewalField go to GetRenewalRecords. A null list is
                        // logged and the loop moves on to the next offset, while an empty list
                        // simply sends nothing.
                        List<Guid> lstContacts = _act.GetRenewalRecords(Config.Enums.RecordType.Contact, "CONTACT", day, notice.RenewalField, notice.QueryList, false);
                        if (lstContacts == null)
                        {
                            Logger.Instance.Log("No Contacts found.");
                            continue;
                        }

                        foreach (Guid id in lstContacts)
                        {
                            try
                            {
                                GenericEntity contact = _act.GetContactById(id);
                                // A false result from CreateActivity is the cue to send. The email
                                // is followed by a pause of DelayEmailsBy milliseconds and then
                                // the field update.
                                if (!CreateActivity(notice, contact.Id, day))
                                {
                                    SendEmailToContact(notice, contact, null, null, null);
                                    Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                    UpdateActFields(notice, contact, null, null);
                                }
                            }
                            catch (Exception ex)
                            {
                                string err = "An error occurred while processing Contact records, and the email was not sent. Details: " + ex;
                                Logger.Instance.Log(err);
                            }
                        }
                    }
                    else if (notice.RecordType == RecordType.CustomTable)
                    {
                        List<Guid> lstRecords = _act.GetRenewalRecords(Config.Enums.RecordType.CustomTable, notice.TableName, day, notice.RenewalField, notice.QueryList, false);
                        if (lstRecords == null || lstRecords.Count == 0)
                        {
                            Logger.Instance.Log("No records coming up for renewal");
                        }
                        else
                        {
                            Logger.Instance.Log("Found " + lstRecords.Count + " records.");
                            foreach (Guid id in lstRecords)
                            {
                                GenericEntity customEntity = _act.GetCustomEntityById(notice.TableName, id);
                                // Only custom records with a contact list are used. Each linked
                                // contact is handled in its own try, so one failure does not stop
                                // the rest.
                                if (customEntity.ContactLinks != null)
                                {
                                    foreach (EntityLink contactLink in customEntity.ContactLinks)
                                    {
                                        try
                                        {
                                            if (!CreateActivity(notice, contactLink.Id, day))
                                            {
                                                GenericEntity contact = _act.GetContactById(contactLink.Id);
                                                SendEmailToContact(notice, contact, null, customEntity, null);
                                                Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                                UpdateActFields(notice, contact, null, customEntity);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            string err = "Error occurred while trying to process record and the email was not sent. Details: " + ex;
                                            Logger.Instance.Log(err, LogLevel.Error);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (notice.RecordType == RecordType.Opportunity)
                    {
                        List<Guid> lstOpps = _act.GetRenewalRecords(Config.Enums.RecordType.Opportunity, "OPPORTUNITY", day, notice.RenewalField, notice.QueryList, false);
                        if (lstOpps == null)
                        {
                            Logger.Instance.Log("No Contacts found.");
                            continue;
                        }

                        foreach (Guid id in lstOpps)
                        {
                            GenericEntity opp = _act.GetOpportunityById(id);
                            // Recipients are the opportunity's linked contacts.
                            if (opp.ContactLinks == null || opp.ContactLinks.Count == 0)
                            {
                                Logger.Instance.Log("The opportunity is not linked to any Contacts. Skipping...", LogLevel.Warning);
                            }
                            else
                            {
                                foreach (EntityLink contactLink in opp.ContactLinks)
                                {
                                    try
                                    {
                                        GenericEntity contact = _act.GetContactById(contactLink.Id);
                                        // The opportunity is passed to CreateActivity as well.
                                        if (!CreateActivity(notice, contactLink.Id, day, opp))
                                        {
                                            SendEmailToContact(notice, contact, opp, null, null);
                                            Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                            UpdateActFields(notice, contact, opp, null);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        string err = "An error occured while processing Contact records, and the email was not sent. Details: " + ex.ToString();
                                        Logger.Instance.Log(err, LogLevel.Error);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Logger.Instance.Log("Unsupported record type: " + notice.RecordType, LogLevel.Error);
                    }
                }
            }
            else if (notice.TriggerType == "Day of Week" || notice.TriggerType == "Date of Month")
            {
                if (notice.TriggerType == "Day of Week")
                {
                    if (!notice.DOWList.Contains(DateTime.Now.DayOfWeek.ToString()))
                    {
                        Logger.Instance.Log("Today is not one of the specified 'Day of Week'. Skipping...");
                        return;
                    }
                }
                else if (notice.TriggerType == "Date of Month")
                {
                    // "Last day of month" adds this month's last day number to the list: "30" in a
                    // 30-day month, "29" in a leap-year February. The check below then matches on
                    // that day. The added entry stays in the in-memory settings until they are
                    // reloaded.
                    if (notice.DOMList.Contains("Last day of month"))
                    {
                        string sLastDay = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month).ToString();
                        if (!notice.DOMList.Contains(sLastDay))
                        {
                            notice.DOMList.Add(sLastDay);
                        }
                    }
                    if (!notice.DOMList.Contains(DateTime.Now.Day.ToString()))
                    {
                        Logger.Instance.Log("Today's date is not specified in 'Day of Month' list. Skipping...");
                        return;
                    }
                }

                if (notice.RecordType == RecordType.Contact)
                {
                    // Calendar triggers pass day 0 and an empty date field name, along with
                    // QueryList.
                    List<Guid> lstContacts = _act.GetRenewalRecords(Config.Enums.RecordType.Contact, "Contact", 0, "", notice.QueryList, false);
                    if (lstContacts == null)
                    {
                        Logger.Instance.Log("No Contacts found.");
                        return;
                    }

                    foreach (Guid id in lstContacts)
                    {
                        try
                        {
                            GenericEntity contact = _act.GetContactById(id);
                            if (!CreateActivity(notice, contact.Id, 0))
                            {
                                SendEmailToContact(notice, contact, null, null, null);
                                Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                UpdateActFields(notice, contact, null, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            string err = "An error occured while processing Contact records, and the email was not sent. Details: " + ex;
                            Logger.Instance.Log(err);
                        }
                    }
                }
                else if (notice.RecordType == RecordType.CustomTable)
                {
                    List<Guid> lstRecords = _act.GetRenewalRecords(Config.Enums.RecordType.CustomTable, notice.TableName, 0, "", notice.QueryList, false);
                    if (lstRecords == null || lstRecords.Count == 0)
                    {
                        Logger.Instance.Log("No records coming up for renewal");
                        return;
                    }

                    Logger.Instance.Log("Found " + lstRecords.Count + " records.");
                    foreach (Guid id in lstRecords)
                    {
                        GenericEntity customEntity = _act.GetCustomEntityById(notice.TableName, id);
                        // Custom records without a contact list are passed over.
                        if (customEntity.ContactLinks != null)
                        {
                            foreach (EntityLink contactLink in customEntity.ContactLinks)
                            {
                                try
                                {
                                    GenericEntity contact = _act.GetContactById(contactLink.Id);
                                    if (!CreateActivity(notice, contact.Id, 0))
                                    {
                                        SendEmailToContact(notice, contact, null, customEntity, null);
                                        Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                        UpdateActFields(notice, contact, null, customEntity);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string err = "Error occured while trying to process record and the email was not sent. Details: " + ex.ToString();
                                    Logger.Instance.Log(err);
                                }
                            }
                        }
                    }
                }
                else if (notice.RecordType == RecordType.Opportunity)
                {
                    // Opportunity records are found the same way, and each linked contact is
                    // handled in its own try.
                    List<Guid> lstOpps = _act.GetRenewalRecords(Config.Enums.RecordType.Opportunity, "Opportunity", 0, "", notice.QueryList, false);
                    if (lstOpps == null)
                    {
                        Logger.Instance.Log("No Contacts found.");
                        return;
                    }

                    foreach (Guid id in lstOpps)
                    {
                        GenericEntity opp = _act.GetOpportunityById(id);
                        if (opp.ContactLinks == null || opp.ContactLinks.Count == 0)
                        {
                            Logger.Instance.Log("The opportunity is not linked to any Contacts. Skipping...", LogLevel.Warning);
                        }
                        else
                        {
                            foreach (EntityLink contactLink in opp.ContactLinks)
                            {
                                try
                                {
                                    if (!CreateActivity(notice, contactLink.Id, 0, opp))
                                    {
                                        GenericEntity contact = _act.GetContactById(contactLink.Id);
                                        SendEmailToContact(notice, contact, opp, null, null);
                                        Thread.Sleep(config.EmailOptions.DelayEmailsBy);
                                        UpdateActFields(notice, contact, opp, null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string err = "An error occured while processing Contact records, and the email was not sent. Details: " + ex.ToString();
                                    Logger.Instance.Log(err);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logger.Instance.Log("Unsupported record type: " + notice.RecordType, LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Delegates to ActManager. Every caller treats true as "skip this contact" and false as
        /// "send"; the field-change paths name the result alreadyHasActivity.
        /// </summary>
        private bool CreateActivity(NoticeOptions notice, Guid contactId, int day, GenericEntity opp = null)
        {
            return _act.CreateActivity(notice, contactId, day, opp);
        }

        protected override void OnStop()
        {
            Cleanup();
        }

        private void Cleanup()
        {
        }
        /// <summary>
        /// Reloads settings and OAuth tokens on every call, even when a session is already open, so
        /// each handler works with the stored configuration as it is now. It then waits while
        /// another thread is logging in and returns if ActManager reports a session. Otherwise it
        /// logs in with the stored database location, name, user and decrypted password, then
        /// initializes ActManager. Errors are logged and swallowed, so callers carry on without
        /// knowing whether the login worked.
        /// </summary>
        private void LogintoActIfNeeded()
        {
            try
            {

                ConfigManager cManager = new ConfigManager();
                config = cManager.Load();

                if (config == null)
                    config = new Settings();

                _tokens = new TokenManager().LoadConfig();
                if (_tokens == null)
                    _tokens = new OAuthTokens();

                // Waits in one-second steps while another call is logging in, with no upper limit
                // on the wait.
                while (true)
                {
                    if (IsLoggingIn)
                        Thread.Sleep(1000);
                    else
                        break;
                }

                // Check session first.
                if (_act.IsLoggedIn)
                    return;

                IsLoggingIn = true;
                Logger.Instance.Log("Logging in to Act. Connection Type: " + config.ConnectionType);
                // The stored ConnectionType value is cast to ActConnectionType, so the two must
                // share numbering.
                _act.Login(config.DatabaseLocation, config.DatabaseName, config.Username,
                           ConfigManager.Decrypt(config.Password), (ActConnectionType)config.ConnectionType);

                _act.Initialize();
                Logger.Instance.Log("Logged in successfully");
                IsLoggingIn = false;
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e.ToString(), LogLevel.Error);
                IsLoggingIn = false;
            }
        }

        /// <summary>
        /// Wraps ActManager.UpdateActFields so that a failed field update is logged and does not
        /// stop the surrounding batch of sends.
        /// </summary>
        private void UpdateActFields(NoticeOptions notice, GenericEntity contact, GenericEntity opp, GenericEntity cse)
        {
            try
            {
                _act.UpdateActFields(notice, contact, opp, cse);
            }
            catch (Exception e)
            {
                Logger.Instance.Log("Error during field update. " + e.Message, LogLevel.Error);
            }

        }

        /// <summary>
        /// Copies the current mail settings into the shared sender and then has it reload. The
        /// settings are the provider type, the OAuth access token (null when no tokens are loaded),
        /// server, user, decrypted password, sender name and address, port, SSL and TLS. Errors are
        /// logged and swallowed, and any values already assigned stay in place.
        /// </summary>
        private void ReloadMailSettings()
        {
            try
            {
                #region settin email provider
                _mail.EmailType = config.EmailOptions.EmailType;
                _mail.OAuthAccessToken = _tokens?.AccessToken;
                _mail.SMTPHost = config.EmailOptions.SMTPServer;
                _mail.SMTPUsername = config.EmailOptions.EmailUsername;
                _mail.SMTPPassword = ConfigManager.Decrypt(config.EmailOptions.EmailPassword);
                _mail.EmailFrom = config.EmailOptions.FullName;
                _mail.EmailAddress = config.EmailOptions.EmailAddress;
                _mail.SMTPPort = config.EmailOptions.SMTPPort;
                _mail.UseSSL = config.EmailOptions.UseSSL;
                _mail.UseTLS = config.EmailOptions.UseTLS;
                #endregion
                _mail.ReloadSMTPSettings();
            }
            catch (Exception e)
            {
                Logger.Instance.Log("Error reloading mail settings. " + e.Message, LogLevel.Error);
            }

        }
    }
}
