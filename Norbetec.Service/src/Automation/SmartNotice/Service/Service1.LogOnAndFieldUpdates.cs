/*
 * Obtains OAuth tokens, logs the service on to the Act! database, turns configured notice criteria
 * into query line items, and writes configured field updates to contact, opportunity or custom
 * entity records. PostNotifications loads the configuration and stored token set into shared
 * fields, then uses the shared isLoggingOn flag so that a pass which finds another logon under way
 * waits and then returns instead of logging on itself. AddFilters fills a NoticeSettings QueryList
 * in place from its Criteria. UpdateAction chooses a field descriptor and target entity for each
 * action and passes the value text to SetActValue, which parses it by the field's data type; both
 * methods log exceptions and swallow them.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Act.Framework;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Framework.Opportunities;
using Act.Shared.Collections;
using KQC.OAuth;
using KQC.OAuth.Enums;
using Norreren.Utilities;
using Norbetec.Config;
using Norbetec.CTM;
using Norbetec.Mail;
using OAuthTokenManager = Norbetec.Config.TokenManager;
using OAuthTokens = Norbetec.Config.OAuthTokens;
using Norbetec.Lic;

namespace Automation.SmartNotice.Service
{
  public partial class Service1 : ServiceBase
  {
    /// <summary>
    /// Returns null when authentication yields no access token; otherwise copies the access token,
    /// user id and refresh token into the configuration's token type and saves them before
    /// returning.
    /// </summary>
    private OAuthTokens GetOAuthTokens(EmailType emailType, string username)
    {
      OAuthTokens returnValue = null;

      // The OAuth type is the email type's integer value minus one, so an email type with value 2
      // maps to OAuthType value 1.
      var authTokens = (KQC.OAuth.OAuthTokens)new OAuthFramework().Authenticate((OAuthType)((int)emailType - 1), username);
      if (authTokens == null || string.IsNullOrEmpty(authTokens.AccessToken))
        return null;

      returnValue = new OAuthTokens();
      returnValue.AccessToken = authTokens.AccessToken;
      returnValue.UserId = authTokens.UserId;
      returnValue.RefreshToken = authTokens.RefreshToken;

      // Saving here lets the next PostNotifications pass load these tokens through
      // GetTokenSetObject.
      new OAuthTokenManager().SaveTokenSetObject(returnValue);
      return returnValue;
    }

    private void PostNotifications()
    {
      var wasBeingProcessed = false;

      try
      {
        logger.Log("Entering method PostNotifictions");
        logger.Log($"Loading configuration from {configManager.sConfigPath}");
        configuration = configManager.GetConfiguration();

        // A missing token set becomes an empty one, so oauthTokens is never null after this point.
        var tokens = new OAuthTokenManager().GetTokenSetObject();
        if (tokens == null)
          tokens = new OAuthTokens();
        oauthTokens = tokens;

        // A default ConfigurationItem stands in, so later reads of its PadFile, ActUser and
        // password do not dereference null.
        if (configuration == null)
        {
          logger.Log("Unable to load configuration.", LogLevel.ERROR);
          configuration = new ConfigurationItem();
        }

        // While another pass holds isLoggingOn, this pass polls once a second. If it had to wait at
        // all, it returns without trying to log on, leaving that work to the pass that held the
        // flag.
        while (isLoggingOn)
        {
          wasBeingProcessed = true;
          Thread.Sleep(1000);
        }

        if (wasBeingProcessed)
          return;

        if (actFramework == null)
          actFramework = new ActFramework();

        // An existing session ends the pass early, before isLoggingOn is set.
        if (actFramework.IsLoggedOn)
          return;

        // The flag is set before LogOn so that passes arriving during the logon wait in the loop
        // above.
        isLoggingOn = true;
        logger.Log("Logging on to the database.");

        ISimpleEncryption encryption = new SimpleAES();
        actFramework.LogOn(configuration.PadFile, configuration.ActUser, encryption.DecryptFromHexString(configuration.EncryptedActPassword));

        logger.Log("Logged on to the database.");
        isLoggingOn = false;
      }
      catch (Exception ex)
      {
        logger.Log(ex.ToString());
        // The flag is cleared on the failure path as well as after a successful logon, so waiting
        // passes can leave their loop.
        isLoggingOn = false;
      }
    }

    /// <summary>
    /// The early return makes this run only while QueryList is empty and Criteria has entries, so
    /// repeated calls on the same settings object add no duplicate items.
    /// </summary>
    private static void AddFilters(object noticeSetting)
    {
      if (((NoticeSettings)noticeSetting).QueryList.Count != 0 || ((NoticeSettings)noticeSetting).Criteria.Count <= 0)
        return;

      foreach (var criteria in ((NoticeSettings)noticeSetting).Criteria)
      {
        if (criteria.CompareOperator == "LessThanEquals")
          criteria.CompareOperator = new QueryOperator(QueryOperatorEnum.LessThanEquals).ToString();

        if (criteria.CompareOperator == "GreaterThanEquals")
          criteria.CompareOperator = new QueryOperator(QueryOperatorEnum.GreaterThanEquals).ToString();

        // Both spellings become the CRecordType.CustomEntity name, which the Enum.Parse below
        // requires; a value naming no enum member makes that parse throw.
        if (((NoticeSettings)noticeSetting).CRecordType == "Custom Entity" || ((NoticeSettings)noticeSetting).CRecordType == "CustomEntity")
          ((NoticeSettings)noticeSetting).CRecordType = CRecordType.CustomEntity.ToString();

        var entityOperators = QueryOperator.GetAllOperators();
        var operatorEnum = QueryOperatorEnum.None;

        // The operator is matched by its display text ignoring case, and because the loop never
        // breaks, the last matching operator wins.
        foreach (var acteOperator in entityOperators)
        {
          if (acteOperator.ToString().ToUpper() != criteria.CompareOperator.ToUpper())
            continue;

          operatorEnum = acteOperator.Operator;
        }

        // As a fallback the text is matched against enum member names, so a criterion written as
        // "LessThanEquals" in enum form still resolves.
        if (operatorEnum == QueryOperatorEnum.None)
        {
          foreach (var acteOperator in entityOperators)
          {
            if (acteOperator.Operator.ToString().ToUpper() != criteria.CompareOperator.ToUpper()) continue;
            operatorEnum = acteOperator.Operator;
          }
        }

        // No catch exists in this method, so this exception reaches the caller and leaves the
        // criteria processed before it already added to QueryList.
        if (operatorEnum == QueryOperatorEnum.None)
          throw new Exception($"Invalid CompareOperator in configuration.");

        ((NoticeSettings)noticeSetting).QueryList.Add(new QueryLineItem()
        {
          EntityOperator = new QueryOperator(operatorEnum),
          EntityField = "",
          FieldName = criteria.CustomTableName,
          RecordType = (CRecordType)Enum.Parse(typeof(CRecordType), ((NoticeSettings)noticeSetting).CRecordType),
          CompareValue = criteria.DefaultValue
        });
      }
    }

    private void UpdateAction(ActFramework app, NoticeSettings item, Contact contact, Opportunity updatedOpportunity, CustomSubEntity updatedCustomEntity)
    {
      MutableEntity entity;
      try
      {
        if (item.FieldUpdateActions == null) return;

        var ctManager = new CustomTableManager(app);
        logger.Log("Applying FieldUpdateActions");
        foreach (var fieldAction in item.FieldUpdateActions)
        {
          MutableEntityFieldDescriptor fieldDescriptor;
          entity = null;
          logger.Log($"Updating field {fieldAction.FieldName}");
          fieldDescriptor = null;

          // Entity names are compared in upper case and include the trailing period; if none
          // matches, fieldDescriptor stays null, and the exception raised when it is read is
          // caught below and ends the loop for all remaining actions.
          if (fieldAction.Entity.ToUpper() == "CONTACT.")
          {
            fieldDescriptor = (MutableEntityFieldDescriptor)ctManager.GetContactFieldDescriptor(fieldAction.FieldName);
            entity = contact;
          }
          else if (fieldAction.Entity.ToUpper() == "OPPORTUNITY.")
          {
            fieldDescriptor = (MutableEntityFieldDescriptor)ctManager.GetOpportunityFieldDescriptor(fieldAction.FieldName);
            entity = updatedOpportunity;
          }
          else if (fieldAction.Entity.ToUpper() == "CUSTOM ENTITY." || fieldAction.Entity.ToUpper() == "CUSTOMENTITY.")
          {
            fieldDescriptor = (MutableEntityFieldDescriptor)ctManager.GetCustomTableFieldDescriptor(fieldAction.FieldName, item.CustomTableName);
            entity = updatedCustomEntity;
          }

          // Only Date, Time and BackupTime fields accept the words TODAY, TOMORROW and YESTERDAY;
          // a DateTime field does not.
          if (fieldDescriptor.DataType == FieldDataType.Date || fieldDescriptor.DataType == FieldDataType.Time || fieldDescriptor.DataType == FieldDataType.BackupTime)
          {
            // The replacement is written back to fieldAction.value, so the action keeps the
            // concrete date text from then on; TOMORROW becomes the current time plus one day,
            // formatted with the current culture.
            if (fieldAction.value.ToUpper() == "TOMORROW")
              fieldAction.value = (DateTime.Now + TimeSpan.FromDays(1d)).ToString();
            else if (fieldAction.value.ToUpper() == "TODAY")
              fieldAction.value = DateTime.Now.ToString();
            else if (fieldAction.value.ToUpper() == "YESTERDAY")
              fieldAction.value = (DateTime.Now - TimeSpan.FromDays(1d)).ToString();
          }

          SetActValue(entity, fieldDescriptor, fieldAction.value);
          // Each action is saved separately, even when SetActValue logged a parse failure and left
          // the field unchanged.
          entity.Update();
        }
      }
      catch (Exception ex)
      {
        logger.Log($"ERROR: Updating {Environment.NewLine} {ex.ToString()}", LogLevel.ERROR);
      }
    }

    /// <summary>
    /// Parsing follows the field's data type; a data type not listed in the switch leaves the field
    /// untouched without logging anything.
    /// </summary>
    private void SetActValue(MutableEntity entity, MutableEntityFieldDescriptor fieldDescriptor, string value)
    {
      decimal decimalValue;
      int intValue;
      DateTime result;
      try
      {
        logger.Log($"Getting value of {fieldDescriptor.Name}");
        fieldDescriptor.GetValue(entity);
        switch (fieldDescriptor.DataType)
        {
          case FieldDataType.AnsiString:
          case FieldDataType.AnsiFixedLengthString:
          case FieldDataType.AnsiMemo:
          case FieldDataType.OleBlob:
          case FieldDataType.UnicodeString:
          case FieldDataType.UnicodeFixedLengthString:
          case FieldDataType.Picklist:
          case FieldDataType.Html:
            fieldDescriptor.SetValue(entity, value);
            break;
          case FieldDataType.Currency:
          case FieldDataType.Double:
            // decimal.Parse and Convert.ToDateTime use the current culture, and a malformed value
            // raises an exception that is logged below without setting the field.
            decimalValue = decimal.Parse(value);
            fieldDescriptor.SetValue(entity, decimalValue);
            break;
          case FieldDataType.Date:
          case FieldDataType.DateTime:
          case FieldDataType.Time:
          case FieldDataType.BackupTime:
            result = Convert.ToDateTime(value);
            fieldDescriptor.SetValue(entity, result);
            break;
          case FieldDataType.Long:
            intValue = int.Parse(value);
            fieldDescriptor.SetValue(entity, intValue);
            break;
          case FieldDataType.Boolean:
            // Only "CHECKED" or "TRUE" in any case, or exactly "1", set true; any other text, such
            // as "yes" or an empty string, sets false.
            if (value.ToUpper() == "CHECKED" || value.ToUpper() == "TRUE" || value == "1")
              fieldDescriptor.SetValue(entity, true);
            else
              fieldDescriptor.SetValue(entity, false);
            break;
        }
      }
      catch (Exception ex)
      {
        logger.Log($"ERROR: Setting Value {Environment.NewLine} {ex.ToString()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogLevel.ERROR);
      }
    }
  }
}
