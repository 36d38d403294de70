/*
 * Assembles a notice body as one string by appending fixed fragments from DecryptString, the
 * notice's name, description, today's date and a record count. It then adds one caption cell per
 * configured report column and one row per record. Each report column is a "prefix:field" string.
 * The field part picks the value, and for opportunities and custom sub-entities the prefix decides
 * whether fieldReader reads it from the record or from one of its linked contacts. Record values
 * are HTML-encoded before being added, while captions and settings text are added as they are. An
 * error reading a single column is logged and leaves that cell empty, so the row still gets every
 * cell.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.Net;
using System.Net.Mail;

using Norbetec.Config;
using Act.Framework;
using Act.Framework.Opportunities;
using Act.Shared;
using Act.Shared.Collections;
using Norreren.Utilities;
using System.Net.Configuration;

using Act.Framework.Contacts;

using Norbetec.Mail;
using Norbetec.CTM;

using Act.Framework.CustomEntities;

namespace Automation.SmartNotice.Service
{
    public partial class Service1 : ServiceBase
    {
        // Builds the body of a notice: a header block, a row of column captions
        // and one row per record, with each report column taken from the record.
        private string BuildReportTable(NoticeSettings settings, object records, int count, CRecordType recordType)
        {
            // The string grows by concatenation, and every fragment is appended in the order
            // written, so moving a line changes the layout of the output.
            string report = "";
            report += DecryptString(5930);
            report += DecryptString(5946);
            report += DecryptString(5964);
            report += DecryptString(6020);
            report += DecryptString(6096);
            report += DecryptString(6152);
            report += DecryptString(6278);
            report += DecryptString(6314);
            report += DecryptString(6380);
            report += DecryptString(6400) + settings.Name + DecryptString(6412);
            report += DecryptString(6426) + settings.Description + DecryptString(6502);
            // The date is the local machine's date when the report is built, formatted with the
            // current culture's short date pattern.
            report += DecryptString(6516) + DateTime.Now.ToShortDateString() + DecryptString(6502);
            // count comes from the caller and is printed as given; it is not recomputed from
            // records. For opportunities or sub-entities with several contacts, the number of rows
            // can exceed it.
            report += DecryptString(6568) + count.ToString() + DecryptString(6636);
            report += DecryptString(6660);
            report += DecryptString(6678);

            // Column captions
            foreach (string column in settings.ReportColumns)
            {
                // The cell opening and closing fragments are appended outside the try, so a bad
                // column still yields an empty cell and the captions stay aligned with the data
                // cells below.
                report += DecryptString(6720);
                try
                {
                    // The caption is the text after the first colon and before any second one, so
                    // "Sales:Total:Sum" gives "Total". A column with no colon throws
                    // IndexOutOfRangeException, which the catch logs.
                    report += column.Split(new char[] { ':' })[1];
                }
                catch (Exception ex)
                {
                    logger.Log(DecryptString(6732) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                }
                report += DecryptString(6842);
            }
            report += DecryptString(6856);

            // Only the three record types below produce rows. For any other type, nothing is added
            // between the caption row and the closing fragments.
            if (recordType == CRecordType.Contact)
            {
                if (records == null)
                {
                    // A null list yields this single fragment in place of data rows, while the
                    // header and captions above are still present.
                    report += DecryptString(7014);
                }
                else
                {
                    // DL's report columns correspond to a contact object
                    ContactList lstConts = (ContactList)records;
                    // odd starts true and is flipped before each row, so the first row gets
                    // DecryptString(6870), the second gets 6882, and the third gets 6870 again.
                    bool odd = true;

                    foreach (Contact contact in lstConts)
                    {
                        odd = !odd;
                        if (!odd)
                            report += DecryptString(6870);
                        else
                            report += DecryptString(6882);

                        foreach (string column in settings.ReportColumns)
                        {
                            report += DecryptString(6720);
                            try
                            {
                                string field = column.Split(new char[] { ':' })[1];
                                // Contact lists use only the field part of each column; the prefix
                                // is ignored here, so every column is read from the contact.
                                report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetContactField(field, contact)));
                            }
                            catch (Exception ex)
                            {
                                logger.Log(DecryptString(6918) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                            }
                            report += DecryptString(6842);
                        }
                        report += DecryptString(6856);
                    }
                }
            }
            else if (recordType == CRecordType.Opportunity)
            {
                if (records == null)
                {
                    report += DecryptString(7014);
                }
                else
                {
                    // Opp report columns correspond to an opportunity object
                    OpportunityList lstOpps = (OpportunityList)records;
                    // The alternation state is shared across all opportunities and their contacts,
                    // so it follows the emitted rows rather than the opportunities. For example,
                    // an opportunity with three contacts followed by one with none gives rows
                    // using 6870, 6882, 6870, 6882.
                    bool odd = true;

                    foreach (Opportunity opp in lstOpps)
                    {
                        // An empty SortCriteria array passes no sort order to GetContacts.
                        ContactList oppContacts = opp.GetContacts(new SortCriteria[0]);
                        // An opportunity without linked contacts still gets exactly one row, so it
                        // is not dropped from the notice.
                        if (oppContacts == null || oppContacts.Count == 0)
                        {
                            odd = !odd;
                            if (!odd)
                                report += DecryptString(6870);
                            else
                                report += DecryptString(6882);

                            foreach (string column in settings.ReportColumns)
                            {
                                report += DecryptString(6720);
                                try
                                {
                                    string prefix = column.Split(new char[] { ':' })[0];
                                    string field = column.Split(new char[] { ':' })[1];
                                    // With no contact to read from, only columns whose lowercased
                                    // prefix equals DecryptString(1752) are filled; every other
                                    // column stays an empty cell without being logged.
                                    if (prefix.ToLower() == DecryptString(1752))
                                        report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetOpportunityField(field, opp)));
                                }
                                catch (Exception ex)
                                {
                                    logger.Log(DecryptString(6918) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                                }
                                report += DecryptString(6842);
                            }
                            report += DecryptString(6856);
                        }
                        else
                        {
                            // With contacts, one row is written per contact, and the opportunity's
                            // own fields repeat on each of those rows.
                            foreach (Contact contact in oppContacts)
                            {
                                odd = !odd;
                                if (!odd)
                                    report += DecryptString(6870);
                                else
                                    report += DecryptString(6882);

                                foreach (string column in settings.ReportColumns)
                                {
                                    report += DecryptString(6720);
                                    try
                                    {
                                        string prefix = column.Split(new char[] { ':' })[0];
                                        string field = column.Split(new char[] { ':' })[1];
                                        // The lowercased prefix chooses the source:
                                        // DecryptString(1752) reads from the opportunity and
                                        // DecryptString(1734) from the current contact. Any other
                                        // prefix leaves the cell empty without logging.
                                        if (prefix.ToLower() == DecryptString(1752))
                                            report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetOpportunityField(field, opp)));
                                        else if (prefix.ToLower() == DecryptString(1734))
                                            report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetContactField(field, contact)));
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Log(DecryptString(6918) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                                    }
                                    report += DecryptString(6842);
                                }
                                report += DecryptString(6856);
                            }
                        }
                    }
                }
            }
            else if (recordType == CRecordType.CustomSubEntity)
            {
                if (records == null)
                {
                    report += DecryptString(7014);
                }
                else
                {
                    // CTM report columns correspond to a CustomSubEntity object
                    CustomEntityList<CustomSubEntity> subEntities = (CustomEntityList<CustomSubEntity>)records;
                    bool odd = true;

                    foreach (CustomSubEntity subEntity in subEntities)
                    {
                        // Sub-entities follow the same pattern as opportunities: one row when no
                        // contacts are linked, otherwise one row per linked contact, with the same
                        // shared alternation state.
                        ContactList subContacts = subEntity.GetContacts(new SortCriteria[0]);
                        if (subContacts == null || subContacts.Count == 0)
                        {
                            odd = !odd;
                            if (!odd)
                                report += DecryptString(6870);
                            else
                                report += DecryptString(6882);

                            foreach (string column in settings.ReportColumns)
                            {
                                report += DecryptString(6720);
                                try
                                {
                                    string prefix = column.Split(new char[] { ':' })[0];
                                    string field = column.Split(new char[] { ':' })[1];
                                    // In the contactless case, two prefixes, DecryptString(3340)
                                    // and DecryptString(2400), both read from the sub-entity, and
                                    // settings.CustomEntityName is passed to fieldReader along
                                    // with the field name.
                                    if (prefix.ToLower() == DecryptString(3340) || prefix.ToLower() == DecryptString(2400))
                                        report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetSubEntityField(field, settings.CustomEntityName, subEntity)));
                                }
                                catch (Exception ex)
                                {
                                    logger.Log(DecryptString(6918) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                                }
                                report += DecryptString(6842);
                            }
                            report += DecryptString(6856);
                        }
                        else
                        {
                            foreach (Contact contact in subContacts)
                            {
                                odd = !odd;
                                if (!odd)
                                    report += DecryptString(6870);
                                else
                                    report += DecryptString(6882);

                                foreach (string column in settings.ReportColumns)
                                {
                                    report += DecryptString(6720);
                                    try
                                    {
                                        string prefix = column.Split(new char[] { ':' })[0];
                                        string field = column.Split(new char[] { ':' })[1];
                                        // With a contact present, only DecryptString(3340) reads
                                        // from the sub-entity and DecryptString(1734) reads from
                                        // the contact. A DecryptString(2400) column matches no
                                        // branch here and stays empty.
                                        if (prefix.ToLower() == DecryptString(3340))
                                            report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetSubEntityField(field, settings.CustomEntityName, subEntity)));
                                        else if (prefix.ToLower() == DecryptString(1734))
                                            report += WebUtility.HtmlEncode(Convert.ToString(fieldReader.GetContactField(field, contact)));
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Log(DecryptString(6918) + column + DecryptString(2532) + ex.Message, LogLevel.ERROR);
                                    }
                                    report += DecryptString(6842);
                                }
                                report += DecryptString(6856);
                            }
                        }
                    }
                }
            }

            // The closing fragments are appended on every path, including null records and
            // unmatched record types.
            report += DecryptString(7118);
            report += DecryptString(7138);
            return report;
        }
    }
}
