/*
 * Runs one scheduled notice pass each time a timer fires. It checks the licence and compares the
 * current time with the configured start time, then logs on to the database and goes through each
 * active notice in settings.NoticeOptions. Renewal-style notices select contacts, custom table
 * rows or opportunities either by day offsets or by weekly or monthly schedules. For each linked
 * contact it sends an email, waits, and records the send. Error notices build one summary and mail
 * it to an address list, and remote database notices compare the last sync dates of linked
 * databases. The serviceIsRunning field is shared between ticks. Failures for one notice or one
 * contact are logged and skipped, so the rest of the pass continues.
 */
using Act.Framework;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Opportunities;
using Act.Framework.Synchronization;
using Act.Shared.Collections;
using AME.Framework;
using Norreren.Utilities;
using Norbetec.CTM;
using Norbetec.Config;
using Norbetec.Lic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Automation.SmartNotice.Service
{
   public partial class Service1 : ServiceBase
   {
      #region Private Methods

      /// <summary>
      /// Handles the Elapsed event of a System.Timers.Timer. Neither argument is read; all input
      /// comes from fields such as settings, logger, actFramework, customTableManager and
      /// LogFileName.
      /// </summary>
      private void tmr_Elapsed(object o, ElapsedEventArgs x)
      {
         // Declared outside the try but assigned only in the remote database branch. It is
         // reassigned for each RDB setting and is not read after the loop.
         SyncDB tDB = null;

         // Reentrancy guard: a run can take longer than the timer interval, so a tick that
         // arrives while a run is still in progress returns at once, before the try whose finally
         // clears the flag. The flag is set only after the licence check.
         if (serviceIsRunning)
            return;

         try
         {

            // The licence is checked on every tick before anything else. An invalid licence ends
            // the whole process with exit code -1, so there is no run state to undo.
            if (!IsLicenseValid(GetLicense()))
            {
               logger.Log(StringDecryption.Value(2886), LogLevel.ERROR);
               Environment.Exit(-1);
            }

            // The flag is set here, after the guard and the licence check, so the finally below
            // always clears a flag that this tick set itself.
            serviceIsRunning = true;

            // The logger is initialised again on every tick. The licence failure message above is
            // written through the logger as it was before this call.
            InitializeLogger(LogFileName);

            bool canIRun = false;

            DateTime today = DateTime.Now;

            // The start time is taken from the settings field as it stands now. LoadSettings runs
            // only after the time match, so a changed start time is seen from the tick after the
            // next successful load.
            DateTime startTime = GetStartTime(GetServiceSettings(settings));

            string adminEmail = "";
            string adminName = "";

            // A trial licence whose expiration date is today or earlier ends the service. The
            // administrator is mailed, the licence is marked expired and the process exits with
            // code 0.
            if (IsTrialLicense(GetLicense()) && GetExpirationDate(GetLicense()) <= today.Date)
            {
               try
               {
                  logger.Log(StringDecryption.Value(2986), LogLevel.WARNING);

                  logger.Log(StringDecryption.Value(3062));

                  // The admin email and name are read inside the inner try, so a failure to read
                  // them is logged like a mail failure, and the finally still runs.
                  adminEmail = GetAdminEmail(GetLicense());
                  adminName = GetAdminName(GetLicense());

                  bool result = SendServiceExpiringMail(LogFileName, adminName, adminEmail);
                  logger.Log(StringDecryption.Value(3120) + result.ToString());
               }
               catch (Exception ex)
               {
                  // Mail errors are only logged. Expiry and exit happen in the finally whether or
                  // not the mail was sent.
                  logger.Log(ex.Message, LogLevel.ERROR);
               }
               finally
               {
                  // Expiring the licence and exiting sit in the finally, so an expired trial
                  // always stops here and never reaches the notice loop.
                  ExpireLicense(GetLicense());
                  logger.Log(StringDecryption.Value(3162), LogLevel.WARNING);
                  Environment.Exit(0);
               }
            }
            DateTime currentDate = DateTime.Now;
            // Both times are formatted with the same format string and provider and compared as
            // text. The pass runs only on ticks whose formatted current time equals the formatted
            // start time, so how often it runs depends on that format and on the timer interval.
            if (currentDate.ToString(StringDecryption.Value(3202), GetFormatProvider()) ==
                startTime.ToString(StringDecryption.Value(3202), GetFormatProvider()))
            {
               canIRun = true;
            }

            if (!canIRun)
            {
               serviceIsRunning = false;
               return;
            }

            // start service here
            LogStart(logger);
            // Settings are reloaded and the database logon happens before the two managers are
            // built, because both constructors take actFramework.
            LoadSettings();
            LogOnToDatabase();

            // Both managers are rebuilt on every run that passes the time check.
            // customTableManager is the source of every record query below.
            licenseRegistration = new LicenseRegistration(actFramework);
            customTableManager = new CustomTableManager(actFramework);

            // The registration check runs once per pass, before any notice is handled. An
            // exception here goes to the outer catch and no notice is processed.
            CheckRegistration(GetRegistration(), actFramework);

            // Each notice is handled inside its own try. An exception skips only the rest of that
            // notice and is logged by the catch at the bottom of the loop.
            foreach (NoticeSettings emailNotice in settings.NoticeOptions)
            {
               try
               {
                  if (!IsActive(emailNotice))
                     continue;

                  // Logs the notice name between two fixed fragments before its type is resolved.
                  logger.Log(StringDecryption.Value(3222) + GetNoticeName(emailNotice) + StringDecryption.Value(3270));

                  // When no type is set, the renewal flag is tested first. A notice with both
                  // flags set gets RenewalNotice here, and the next step turns it into
                  // ErrorNotice.
                  if (GetNoticeType(emailNotice) == NoticeType.None &&
                      IsRenewalNotice(emailNotice))
                  {
                     SetNoticeType(emailNotice, NoticeType.RenewalNotice);
                  }
                  else if (GetNoticeType(emailNotice) == NoticeType.None &&
                           IsErrorNotice(emailNotice))
                  {
                     SetNoticeType(emailNotice, NoticeType.ErrorNotice);
                  }
                  // The error flag wins over any stored type. For example, a notice saved as
                  // RenewalNotice with the error flag set is dispatched as ErrorNotice.
                  if (IsErrorNotice(emailNotice))
                  {
                     SetNoticeType(emailNotice, NoticeType.ErrorNotice);
                  }

                  // This runs after the error override, so whatever type it leaves is the one the
                  // branches below dispatch on.
                  ChangeReminderNoticeType(emailNotice);

                  // These three types share the record-based path. ErrorNotice and RemoteDBNotice
                  // have their own branches, and any other type does nothing in this pass.
                  if (GetNoticeType(emailNotice) == NoticeType.RenewalNotice ||
                      GetNoticeType(emailNotice) == NoticeType.RDBNotice ||
                      GetNoticeType(emailNotice) == NoticeType.ScribeNotice)
                  {
                     // Builds one signed day offset per DaySettings entry. The offsets are used
                     // only by the offset-based schedule below.
                     List<int> offsets = new List<int>();

                     foreach (DayObject t in emailNotice.DaySettings)
                     {
                        // A Before entry keeps its value and every other setting is negated. For
                        // example, entries of 30 Before and 5 After give offsets 30 and -5, and
                        // each one is queried separately.
                        if (GetBeforeOrAfter(t) != BeforeOrAfter.Before)
                           offsets.Add(GetDayValue(t) * -1);
                        else
                           offsets.Add(GetDayValue(t));
                     }

                     // A blank schedule type is given the same value that selects the offset
                     // branch. Notices without a schedule type are therefore processed by day
                     // offsets, and the value is written back into the notice.
                     if (string.IsNullOrWhiteSpace(GetScheduleType(emailNotice)))
                     {
                        SetScheduleType(emailNotice, StringDecryption.Value(3280));
                     }

                     // A schedule type equal to this value, compared after lowercasing, skips all
                     // record processing for the notice. Only the left side is lowercased.
                     if (GetScheduleType(emailNotice).ToLower() != StringDecryption.Value(1706))
                     {
                        ContactList renewedContacts;

                        // Unlike the previous test, this match is exact and case-sensitive. A
                        // value differing only in case falls through to the weekly and monthly
                        // tests.
                        if (GetScheduleType(emailNotice) == StringDecryption.Value(3280))
                        {
                           foreach (int offset in offsets)
                           {
                              // One query runs per offset. A contact found under two offsets is
                              // checked twice, and WasNoticeSent receives the offset each time.
                              logger.Log(StringDecryption.Value(3304) + offset.ToString());

                              // The lowercased record type chooses the source. One value selects
                              // contacts, two values select custom tables, one selects
                              // opportunities, and anything else is logged as an error.
                              if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1734))
                              {
                                 // The cast with as yields null when the query returns something
                                 // other than a ContactList. Null is logged in the else branch
                                 // rather than treated as an empty list.
                                 renewedContacts = customTableManager.GetRenewalRecords(CRecordType.Contacts, StringDecryption.Value(1778),
                                               offset, GetDateField(emailNotice),
                                               emailNotice.QueryList, false, false, "") as ContactList;
                                 if (renewedContacts != null)
                                 {
                                    foreach (Contact contact in renewedContacts)
                                    {
                                       try
                                       {
                                          // The order is check, send, pause, record. The
                                          // configured delay runs on the timer thread, so a pass
                                          // lasts at least the delay times the number of emails
                                          // sent, and the guard covers ticks that arrive
                                          // meanwhile.
                                          if (!WasNoticeSent(actFramework, emailNotice, contact, offset, null))
                                          {
                                             SendEmail(actFramework, LogFileName, emailNotice, contact, null, null, null);
                                             Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                             // Recording happens only after SendEmail and the
                                             // pause return. If SendEmail throws, the send is not
                                             // recorded for this contact.
                                             RecordNoticeSent(actFramework, emailNotice, contact, null, null);
                                          }
                                       }
                                       catch (Exception ex)
                                       {
                                          // The catch is per contact, so one failing contact does
                                          // not stop the rest of the list. The contact text is
                                          // added only when the contact is not null.
                                          string msg = StringDecryption.Value(1982) + ex.ToString();
                                          if (contact != null)
                                             msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                          logger.Log(msg);
                                       }
                                    }
                                 }
                                 else
                                    logger.Log(StringDecryption.Value(2188));
                              }
                              else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(2400) ||
                                 GetRecordType(emailNotice).ToLower() == StringDecryption.Value(3340))
                              {
                                 // The custom table query returns table rows, not contacts. The
                                 // contacts of each row are fetched separately below.
                                 var custRenewedContacts = customTableManager.GetCustomTableRenewalRecords(GetCustomTableName(emailNotice), offset, GetDateField(emailNotice),
                                                                  emailNotice.QueryList, false, false, "");
                                 if (custRenewedContacts == null || custRenewedContacts.Count == 0)
                                 {
                                    logger.Log(StringDecryption.Value(3366));
                                    // This continue is inside the offsets loop, so an empty result
                                    // moves on to the next offset, not the next notice.
                                    continue;
                                 }

                                 logger.Log(StringDecryption.Value(3434) + custRenewedContacts.Count.ToString() + StringDecryption.Value(3450));

                                 foreach (var c in custRenewedContacts)
                                 {
                                    ContactList contacts = null;
                                    try
                                    {
                                       // A failed contact lookup is logged and leaves contacts
                                       // null, so that row is skipped and the next row is tried.
                                       contacts = GetEntityContacts(c, new SortCriteria[0]);
                                    }
                                    catch (Exception ex)
                                    {
                                       string msg = StringDecryption.Value(3472) + ex.ToString();
                                       logger.Log(msg);
                                    }

                                    if (contacts != null)
                                    {
                                       foreach (Contact contact in contacts)
                                       {
                                          try
                                          {
                                             if (!WasNoticeSent(actFramework, emailNotice, contact, offset, null))
                                             {
                                                // The custom row is passed to SendEmail and
                                                // RecordNoticeSent, but WasNoticeSent receives only
                                                // the contact and the offset.
                                                SendEmail(actFramework, LogFileName, emailNotice, contact, null, c, null);
                                                Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                                RecordNoticeSent(actFramework, emailNotice, contact, null, c);
                                             }
                                          }
                                          catch (Exception ex)
                                          {
                                             string msg = StringDecryption.Value(3636) + ex.ToString();
                                             if (contact != null)
                                                msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                             logger.Log(msg);
                                          }
                                       }
                                    }
                                 }
                              }
                              else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1752))
                              {
                                 // The second argument here is the notice's own record type. The
                                 // contact path and the recurring opportunity path pass fixed
                                 // values instead.
                                 var opportunities = customTableManager.GetRenewalRecords(CRecordType.Opporunities, GetRecordType(emailNotice), offset,
                                                  GetDateField(emailNotice),
                                                  emailNotice.QueryList, false, false, "") as Act.Framework.Opportunities.OpportunityList;
                                 if (opportunities != null)
                                 {
                                    foreach (Opportunity opportunity in opportunities)
                                    {
                                       // This call is outside any per-contact try. An exception
                                       // here reaches the per-notice catch and ends the rest of
                                       // this notice.
                                       ContactList opContacts = GetOpportunityContacts(opportunity, new SortCriteria[0]);

                                       if (opContacts == null || opContacts.Count == 0)
                                       {
                                          logger.Log(StringDecryption.Value(3804), LogLevel.WARNING);
                                          // An opportunity with no contacts is logged as a warning
                                          // and the loop moves on to the next opportunity.
                                          continue;
                                       }

                                       foreach (Contact contact in opContacts)
                                       {
                                          try
                                          {
                                             // The opportunity is passed to the sent check and the
                                             // record, so the check covers the pair of contact and
                                             // opportunity, not the contact alone.
                                             if (!WasNoticeSent(actFramework, emailNotice, contact, offset, opportunity))
                                             {
                                                SendEmail(actFramework, LogFileName, emailNotice, contact, opportunity, null, null);
                                                Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                                RecordNoticeSent(actFramework, emailNotice, contact, opportunity, null);
                                             }
                                          }
                                          catch (Exception ex)
                                          {
                                             string msg = StringDecryption.Value(1982) + ex.ToString();
                                             if (contact != null)
                                                msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                             logger.Log(msg);
                                          }
                                       }
                                    }
                                 }
                                 else
                                    logger.Log(StringDecryption.Value(2188));
                              }
                              else
                                 logger.Log(StringDecryption.Value(2428) + GetRecordType(emailNotice), LogLevel.ERROR);
                           }
                        }
                        else if (GetScheduleType(emailNotice) == StringDecryption.Value(3924) ||
                                 GetScheduleType(emailNotice) == StringDecryption.Value(3950))
                        {
                           // Holds the text compared with DOWList for the weekly schedule. On the
                           // monthly path it is reused to hold the day count of the month.
                           string dayOfWeek = "";
                           // This starting value is replaced wherever it is read.
                           int daysInCurrentMonth = 31;
                           // For the weekly schedule, today's DayOfWeek is mapped to a fixed
                           // string for each of the seven days. The clock is read again before
                           // each test.
                           if (GetScheduleType(emailNotice) == StringDecryption.Value(3924))
                           {
                              currentDate = DateTime.Now;

                              if (currentDate.DayOfWeek == DayOfWeek.Monday)
                              {
                                 dayOfWeek = StringDecryption.Value(3980);
                              }
                              else
                              {
                                 currentDate = DateTime.Now;

                                 if (currentDate.DayOfWeek == DayOfWeek.Tuesday)
                                 {
                                    dayOfWeek = StringDecryption.Value(3996);
                                 }
                                 else
                                 {
                                    currentDate = DateTime.Now;

                                    if (currentDate.DayOfWeek == DayOfWeek.Wednesday)
                                    {
                                       dayOfWeek = StringDecryption.Value(4014);
                                    }
                                    else
                                    {
                                       currentDate = DateTime.Now;

                                       if (currentDate.DayOfWeek == DayOfWeek.Thursday)
                                       {
                                          dayOfWeek = StringDecryption.Value(4036);
                                       }
                                       else
                                       {
                                          currentDate = DateTime.Now;

                                          if (currentDate.DayOfWeek == DayOfWeek.Friday)
                                          {
                                             dayOfWeek = StringDecryption.Value(4056);
                                          }
                                          else
                                          {
                                             currentDate = DateTime.Now;

                                             if (currentDate.DayOfWeek == DayOfWeek.Saturday)
                                             {
                                                dayOfWeek = StringDecryption.Value(4072);
                                             }
                                             else
                                             {
                                                currentDate = DateTime.Now;

                                                if (currentDate.DayOfWeek == DayOfWeek.Sunday)
                                                {
                                                   dayOfWeek = StringDecryption.Value(4092);
                                                }
                                             }
                                          }
                                       }
                                    }
                                 }
                              }
                           }
                           else if (dayOfWeek == StringDecryption.Value(4108))
                           {
                              // Sets dayOfWeek to the number of days in the current month as text,
                              // for example "30" in April.
                              currentDate = DateTime.Now;

                              daysInCurrentMonth = DateTime.DaysInMonth(currentDate.Year, currentDate.Month);

                              dayOfWeek = daysInCurrentMonth.ToString();
                           }

                           if (GetScheduleType(emailNotice) == StringDecryption.Value(3924))
                           {
                              // If today's day string is not in DOWList, this continue skips to
                              // the next notice.
                              if (!emailNotice.DOWList.Contains(dayOfWeek))
                              {
                                 logger.Log(StringDecryption.Value(4146));
                                 continue;
                              }
                           }
                           else if (GetScheduleType(emailNotice) == StringDecryption.Value(3950))
                           {
                              // When DOMList holds this marker, the current month's last day
                              // number is added, so the notice also matches on that day. For
                              // example, in a 30-day month "30" is added.
                              if (emailNotice.DOMList.Contains(StringDecryption.Value(4108)))
                              {

                                 currentDate = DateTime.Now;

                                 daysInCurrentMonth = DateTime.DaysInMonth(currentDate.Year, currentDate.Month);

                                 dayOfWeek = daysInCurrentMonth.ToString();
                                 if (!emailNotice.DOMList.Contains(dayOfWeek))
                                 {
                                    // The list held by emailNotice is changed in place, and the
                                    // added entry stays there for later checks on that object.
                                    emailNotice.DOMList.Add(dayOfWeek);
                                 }
                              }

                              currentDate = DateTime.Now;

                              // The day is compared as text without a leading zero, so the 5th
                              // becomes "5". If today is not listed, this continue skips to the
                              // next notice.
                              if (!emailNotice.DOMList.Contains(currentDate.Day.ToString()))
                              {
                                 logger.Log(StringDecryption.Value(4270));
                                 continue;
                              }
                           }

                           if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1734))
                           {
                              // Recurring queries pass offset 0 and an empty date field, so the
                              // records are chosen by QueryList alone.
                              renewedContacts = customTableManager.GetRenewalRecords(CRecordType.Contacts, StringDecryption.Value(1778),
                        0, "", emailNotice.QueryList, false, false, "") as ContactList;
                              if (renewedContacts != null)
                              {
                                 foreach (Contact contact in renewedContacts)
                                 {
                                    try
                                    {
                                       // The recurring check gets neither actFramework nor an
                                       // offset, unlike the offset-based check above.
                                       if (!WasRecurringNoticeSent(emailNotice, contact, null))
                                       {
                                          SendEmail(actFramework, LogFileName, emailNotice, contact, null, null, null);
                                          Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                          RecordNoticeSent(actFramework, emailNotice, contact, null, null);
                                       }
                                    }
                                    catch (Exception ex)
                                    {
                                       string msg = StringDecryption.Value(1982) + ex.ToString();
                                       if (contact != null)
                                          msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                       logger.Log(msg);
                                    }
                                 }
                              }
                              else
                                 logger.Log(StringDecryption.Value(2188));
                           }
                           else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(2400) ||
                                    GetRecordType(emailNotice).ToLower() == StringDecryption.Value(3340))
                           {
                              var custRenewedContacts = customTableManager.GetCustomTableRenewalRecords(GetCustomTableName(emailNotice), 0, "",
                                                                  emailNotice.QueryList, false, false, "");
                              if (custRenewedContacts == null || custRenewedContacts.Count == 0)
                              {
                                 logger.Log(StringDecryption.Value(3366));
                                 // Here the continue is not inside an offsets loop, so an empty
                                 // custom table result ends this notice.
                                 continue;
                              }

                              logger.Log(StringDecryption.Value(3434) + custRenewedContacts.Count.ToString() + StringDecryption.Value(3450));

                              foreach (var c in custRenewedContacts)
                              {
                                 ContactList contacts = null;
                                 try
                                 {
                                    contacts = GetEntityContacts(c, new SortCriteria[0]);
                                 }
                                 catch (Exception ex)
                                 {
                                    string msg = StringDecryption.Value(3472) + ex.ToString();
                                    logger.Log(msg);
                                 }

                                 if (contacts != null)
                                 {
                                    foreach (Contact contact in contacts)
                                    {
                                       try
                                       {
                                          if (!WasRecurringNoticeSent(emailNotice, contact, null))
                                          {
                                             SendEmail(actFramework, LogFileName, emailNotice, contact, null, c, null);
                                             Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                             RecordNoticeSent(actFramework, emailNotice, contact, null, c);
                                          }
                                       }
                                       catch (Exception ex)
                                       {
                                          string msg = StringDecryption.Value(3636) + ex.ToString();
                                          if (contact != null)
                                             msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                          logger.Log(msg);
                                       }

                                    }
                                 }
                              }
                           }
                           else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1752))
                           {
                              // Recurring opportunity queries pass a fixed value as the second
                              // argument, whereas the offset-based path passes the notice's record
                              // type.
                              var opportunities = customTableManager.GetRenewalRecords(CRecordType.Opporunities, StringDecryption.Value(4404), 0, "",
                                                  emailNotice.QueryList, false, false, "") as
                                                  Act.Framework.Opportunities.OpportunityList;
                              if (opportunities != null)
                              {
                                 foreach (Opportunity opportunity in opportunities)
                                 {
                                    ContactList opContacts = GetOpportunityContacts(opportunity, new SortCriteria[0]);

                                    if (opContacts == null || opContacts.Count == 0)
                                    {
                                       logger.Log(StringDecryption.Value(3804), LogLevel.WARNING);
                                       continue;
                                    }

                                    foreach (Contact contact in opContacts)
                                    {
                                       try
                                       {
                                          if (!WasRecurringNoticeSent(emailNotice, contact, opportunity))
                                          {
                                             SendEmail(actFramework, LogFileName, emailNotice, contact, opportunity, null, null);
                                             Thread.Sleep(GetEmailDelay(GetServiceSettings(settings)));
                                             RecordNoticeSent(actFramework, emailNotice, contact, opportunity, null);
                                          }
                                       }
                                       catch (Exception ex)
                                       {
                                          string msg = StringDecryption.Value(1982) + ex.ToString();
                                          if (contact != null)
                                             msg = msg + StringDecryption.Value(2162) + contact.ToString();

                                          logger.Log(msg);
                                          
                                       }
                                    }
                                 }
                              }
                              else
                                 logger.Log(StringDecryption.Value(2188));
                           }
                           else
                              logger.Log(StringDecryption.Value(2428) + GetRecordType(emailNotice), LogLevel.ERROR);
                        }
                     }
                  }
                  else if (GetNoticeType(emailNotice) == NoticeType.ErrorNotice)
                  {
                     // The error notice sends only on days allowed by its frequency. One value
                     // allows January 1 only, one the first of the month only, one Mondays only,
                     // and one any day.
                     DateTime sendDate = DateTime.Now;

                     string content = "";
                     // The frequency is lowercased before the blank test, so a blank frequency
                     // reaches the else branch that logs an error and skips the notice.
                     if (!string.IsNullOrWhiteSpace(GetFrequency(emailNotice).ToLower()))
                     {
                        if (GetFrequency(emailNotice).ToLower() == StringDecryption.Value(4430))
                        {
                           if (!(sendDate.Date == new DateTime(sendDate.Year, 1, 1).Date))
                           {
                              continue;
                           }
                        }
                        else if (GetFrequency(emailNotice).ToLower() == StringDecryption.Value(4450))
                        {
                           // For example, on 15 March this frequency skips the notice, and on 1
                           // March it goes on to the query.
                           if (!(sendDate.Date == new DateTime(sendDate.Year, sendDate.Month, 1).Date))
                           {
                              continue;
                           }
                        }
                        else if (GetFrequency(emailNotice).ToLower() == StringDecryption.Value(4468))
                        {
                           if (!(sendDate.DayOfWeek == DayOfWeek.Monday))
                           {
                              continue;
                           }
                        }
                        else if (GetFrequency(emailNotice).ToLower() != StringDecryption.Value(4484))
                        {
                           // Any other frequency value is logged as an error and the notice is
                           // skipped.
                           logger.Log(StringDecryption.Value(4498), LogLevel.ERROR);
                           continue;
                        }

                        logger.Log(StringDecryption.Value(4578) + GetNoticeName(emailNotice));
                        if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1734))
                        {
                           ContactList records = null;
                           // When the date field is ignored, the query gets no date field and a
                           // false flag. Otherwise it gets the date field, a true flag and the
                           // lowercased frequency.
                           if (IgnoresDateField(emailNotice))
                              records = customTableManager.GetRenewalRecords(CRecordType.Contacts, StringDecryption.Value(1778),
                                                              0, "", emailNotice.QueryList, false, false, "") as ContactList;
                           else
                              records = customTableManager.GetRenewalRecords(CRecordType.Contacts, StringDecryption.Value(1778),
                                                             0, GetDateField(emailNotice), emailNotice.QueryList, false, true,
                                                          GetFrequency(emailNotice).ToLower()) as ContactList;

                           // The count stays 0 when the query or the cast yields null. The content
                           // is still built in that case, with null records.
                           int count = 0;
                           if (records != null)
                              count = records.Count;

                           // The summary text comes back from GetErrorNoticeContent and is tested
                           // for blank before anything is sent.
                           content = GetErrorNoticeContent(emailNotice, records, count, CRecordType.Contacts);
                        }
                        else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(1752))
                        {
                           Act.Framework.Opportunities.OpportunityList records = null;
                           if (IgnoresDateField(emailNotice))
                              records = customTableManager.GetRenewalRecords(CRecordType.Opporunities, StringDecryption.Value(4404),
                                             0, "", emailNotice.QueryList, false, false, "") as Act.Framework.Opportunities.OpportunityList;
                           else
                              records = customTableManager.GetRenewalRecords(CRecordType.Opporunities, StringDecryption.Value(4404),
                                             0, GetDateField(emailNotice), emailNotice.QueryList, false, true,
                                             GetFrequency(emailNotice).ToLower()) as Act.Framework.Opportunities.OpportunityList;

                           int count = 0;
                           if (records != null)
                              count = records.Count;

                           content = GetErrorNoticeContent(emailNotice, records, count, CRecordType.Opporunities);
                        }
                        else if (GetRecordType(emailNotice).ToLower() == StringDecryption.Value(2400) ||
                                 GetRecordType(emailNotice).ToLower() == StringDecryption.Value(3340))
                        {
                           CustomEntityList<CustomSubEntity> records = null;
                           if (IgnoresDateField(emailNotice))
                              records = customTableManager.GetCustomTableRenewalRecords(GetCustomTableName(emailNotice), 0, "",
                                                                     emailNotice.QueryList, false, false, "");
                           else
                              records = customTableManager.GetCustomTableRenewalRecords(GetCustomTableName(emailNotice), 0, GetDateField(emailNotice), emailNotice.QueryList, false, true,
                                                          GetFrequency(emailNotice).ToLower());

                           int count = 0;
                           if (records != null)
                              count = records.Count;

                           // Custom tables keep their typed entity list, so no cast is needed and
                           // the count comes straight from the list.
                           content = GetErrorNoticeContent(emailNotice, records, count, CRecordType.CustomTables);
                        }
                     }
                     else
                     {
                        logger.Log(StringDecryption.Value(4828), LogLevel.ERROR);
                        continue;
                     }

                     // If GetErrorNoticeContent returns blank text, the notice is logged as an
                     // error and nothing is mailed.
                     if (string.IsNullOrWhiteSpace(content))
                     {
                        logger.Log(StringDecryption.Value(4620), LogLevel.ERROR);
                        continue;
                     }

                     // Addresses are split on both ';' and ','. Empty entries are kept, so "a;b,"
                     // gives three entries and the last one is empty.
                     List<string> errorEmails = GetErrorEmails(emailNotice).Split(new char[] { ';', ',' }).ToList();
                     logger.Log(StringDecryption.Value(4780));

                     SendErrorNotice(errorEmails, GetSubject(emailNotice), content);
                  }
                  else if (GetNoticeType(emailNotice) == NoticeType.RemoteDBNotice)
                  {
                     // The linked databases come from the framework's synchronization object. A
                     // null result means no remote database settings are checked.
                     SyncDB[] lnkedDBs = GetLinkedDatabases(GetSynchronization(actFramework));

                     if (lnkedDBs != null)
                     {
                        foreach (RDBNoticeSetting rdbSetting in emailNotice.RDBNoticeSettings)
                        {
                           // Each setting is matched to the first linked database with exactly the
                           // same DatabaseName. Settings with no match are skipped.
                           tDB = lnkedDBs.FirstOrDefault(d => d.DatabaseName == rdbSetting.DatabaseName);

                           if (tDB != null)
                           {
                              DateTime lastSyncDate = GetLastSyncDate(tDB);
                              // The last sync date is compared with today shifted by the sync
                              // interval in days. With an interval of -7 on 10 June the threshold
                              // is 3 June, so a last sync on 1 June sends and one on 5 June does
                              // not.
                              if (lastSyncDate.Date <= DateTime.Now.AddDays(Convert.ToDouble(GetSyncInterval(rdbSetting))).Date)
                              {
                                 // No send record is written here, unlike the record-based paths,
                                 // so a database that stays behind is reported again on the next
                                 // matching run.
                                 SendRemoteDatabaseNotice(LogFileName, GetRecipients(emailNotice), GetDatabaseName(rdbSetting), GetSyncDatabaseName(tDB));
                              }
                           }
                        }
                     }
                  }
               }
               catch (Exception ex)
               {
                  // Logs the full exception text for a notice that failed outside the per-contact
                  // handlers. The loop then moves on to the next notice.
                  string msg = StringDecryption.Value(4918) + ex.ToString();
                  logger.Log(msg);
               }
            }

            try
            {
               // Email limits are checked once, after all notices. Any exception from this call is
               // discarded without logging.
               CheckEmailLimits(actFramework);
            }
            catch
            {

            }

            // This return is inside the try, so the finally still clears the running flag.
            return;
         }
         catch (Exception ex)
         {
            // Catches failures from setup steps such as loading settings, logging on and checking
            // registration. The pass ends after logging, and the finally clears the flag.
            string msg = StringDecryption.Value(5084) + ex.ToString();
            logger.Log(msg);
         }
         finally
         {
            // The flag is cleared on every exit from the try, including the early returns after
            // the guard, so the next tick is not blocked.
            serviceIsRunning = false;
         }
      }
      #endregion
   }
}
