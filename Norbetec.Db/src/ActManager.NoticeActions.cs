/*
 * Turns notice settings into Act changes for one record. It creates activities on a contact when a
 * setting's signed day offset matches the caller's, collects email addresses from contact and
 * opportunity fields, and writes configured field values back through either the SDK or the web
 * API path, chosen by the connection type. Lookups go through the Act framework and awaiFramework
 * instances held by the class. Activity creation and address collection catch and log their own
 * exceptions. The web API field update lets an unknown field's exception reach the caller after
 * earlier fields have already been saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Act.Framework.Activities;
using Act.Framework.CalendarDelegates;
using Act.Framework.Contacts;
using Act.Framework.Opportunities;
using Act.Framework.Users;
using Act.Shared.Collections;

using EVLEVAN.Logging;

using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;

namespace Norbetec.Db
{
	public sealed partial class ActManager
	{
		/// <summary>
		/// Returns whether any setting matching pDayOffsetNegated asks for the contact to be made
		/// inactive. Creating the activities is a side effect of the same pass over the settings.
		/// </summary>
		private bool AppendActivities( NoticeOptions pOptions, Guid pContactGuid, int pDayOffsetNegated,
		                               GenericEntity pRelatedOpportunityEntity )
		{
			var valueApplied = false;
			try
			{
				// Filters the whole contact list to the single guid and takes index 0. That
				// contact is attached to every activity created below.
				var entity = (Contact)GetContactAt( GetSortedContactsById( GetContacts( GetActFramework() ), new SortCriteria[0],
				                                                           new Guid[]
				                                                           {
					                                                           pContactGuid
				                                                           } ), 0 );
				if( pRelatedOpportunityEntity != null )
				{
					GetOpportunityAt( GetSortedOpportunitiesById( GetOpportunities( GetActFramework() ), new SortCriteria[0],
					                                              new Guid[]
					                                              {
						                                              GetGenericEntityId( pRelatedOpportunityEntity )
					                                              } ), 0 );
				}

				// Each setting is checked on its own, so several settings with the same offset
				// each create a separate activity.
				foreach( var actionToApply in pOptions.ActivitySettings )
				{
					int dayOffset;
					if( GetBeforeOrAfter( GetDaySetting( actionToApply ) ) != BeforeOrAfter.Before )
					{
						// Any value other than Before, not just After, is treated as a negative
						// offset.
						dayOffset = GetDay( GetDaySetting( actionToApply ) ) * ( -1 );
					}
					else
					{
						dayOffset = GetDay( GetDaySetting( actionToApply ) );
					}

					// Only settings whose signed offset equals the caller's value produce an
					// activity. "After" settings count as negative, so 3 days before gives +3 and
					// 3 days after gives -3, the sign the caller passes.
					if( dayOffset != pDayOffsetNegated )
					{
						continue;
					}

					// The return value reports whether any matching setting has contact-inactive
					// set. It stays true even if creating that activity later fails.
					if( GetContactInactive( actionToApply ) )
					{
						valueApplied = true;
					}

					var activityTemplate = (ActivityTemplate)CreateNewActivity( GetActivities( GetActFramework() ) );

					// Both dates count backwards from today's midnight. With today the 10th, start
					// days 2 and end days 0, the activity spans the 8th at the start time to the
					// 10th at the end time. A negative day count would move the date forward
					// instead.
					var today    = GetCurrentTime().Date;
					var startDay = SubtractTimeSpan( today, ConvertDaysToTimeSpan( GetStartDays( actionToApply ) ) );
					var endDay   = SubtractTimeSpan( today, ConvertDaysToTimeSpan( GetEndDays( actionToApply ) ) );
					// Only the date part of startDay is kept. Hour, minute and second come from
					// the setting's start time, and milliseconds are zero.
					var startDate = new DateTime( startDay.Year, startDay.Month, startDay.Day,
					                              GetStartTime( actionToApply ).Hour, GetStartTime( actionToApply ).Minute,
					                              GetStartTime( actionToApply ).Second, 0 );
					var endDate   = new DateTime( endDay.Year, endDay.Month, endDay.Day,
					                              GetEndTime( actionToApply ).Hour, GetEndTime( actionToApply ).Minute,
					                              GetEndTime( actionToApply ).Second, 0 );

					var users           = (User[])GetManagedUsers( GetUsers( GetActFramework() ) );
					var currentUserGuid = Guid.Empty;
					// The organizer is the first managed user whose contact text equals the
					// setting's schedule-with name, ignoring case.
					foreach( var user in users )
					{
						if( AreStringsEqual( ToLowerText( GetUserContact( user ).ToString() ),
						                     ToLowerText( GetScheduleWith( actionToApply ) ) ) )
						{
							currentUserGuid = GetUserId( user );
							break;
						}
					}

					// A missing match is only logged. Processing goes on with Guid.Empty as the
					// accessor id for the delegate lookup.
					if( AreGuidsEqual( currentUserGuid, Guid.Empty ) )
					{
						WriteLog( GetLogger(), Resources.WinActDb_AppendActivities_, LogLevel.Error );
					}

					var calendarDelegate =
						(CalendarDelegateGrantor)GetGrantorByAccessorId( GetCalendarDelegates( GetActFramework() ), currentUserGuid );

					SetActivityOrganizer( activityTemplate, calendarDelegate );
					SetActivityStartTime( activityTemplate, startDate );
					SetActivityEndTime( activityTemplate, endDate );
					SetActivityIsTimeless( activityTemplate, GetIsTimeless( actionToApply ) );
					SetActivityRegarding( activityTemplate, GetRegarding( actionToApply ) );
					AddActivityContact( GetActivityContacts( activityTemplate ), entity );
					SetTemplateIsAlarmed( activityTemplate, IsAlarmEnabled( actionToApply ) );
					SetTemplateLeadMinutes( activityTemplate, GetAlarm( actionToApply ) );
					SetActivityType( activityTemplate,
					                 FindActivityType( GetActivities( GetActFramework() ), GetActivityCategory( actionToApply ) ) );
					SetActivityPriority( activityTemplate,
					                     FindActivityPriority( GetActivities( GetActFramework() ), GetPriority( actionToApply ) ) );

					// The activity is linked to the opportunity list filtered to the related
					// opportunity's id.
					if( pRelatedOpportunityEntity != null )
					{
						var relatedOpportunities = (OpportunityList)GetSortedOpportunitiesById(
						                                                                       GetOpportunities( GetActFramework() ),
						                                                                       new SortCriteria[0],
						                                                                       new Guid[]
						                                                                       {
							                                                                       GetGenericEntityId( pRelatedOpportunityEntity )
						                                                                       } );
						SetTemplateOpportunities( activityTemplate, relatedOpportunities );
					}

					WriteLog( GetLogger(), GetStringResource( 2124 ) );
					// Saving happens once per matching setting, between the two log entries.
					UpdateActivity( activityTemplate );
					WriteLog( GetLogger(), GetStringResource( 2164 ) );
				}
			}
			catch( Exception ex )
			{
				// An exception ends the loop, so all remaining settings are skipped. The flag
				// gathered so far is still returned.
				WriteLog( GetLogger(), ConcatStrings( Resources.errorCouldNotAppendActivity, GetExceptionMessage( ex ) ),
				          LogLevel.Error );
			}

			return valueApplied;
		}

		/// <summary>
		/// Builds the list in a fixed order: the primary contact's email, then contact fields named
		/// in customFieldIds, then opportunity fields. Duplicates are not removed and the result is
		/// never null. On an exception, the error is logged and whatever was collected before it is
		/// returned.
		/// </summary>
		public List<string> GetEmailAddressByFields( GenericEntity entity, bool useDefaultContact, bool useCustom,
		                                             string customFieldIds, bool useOpportunity,
		                                             string opportunityCustomFields, string opportunityFields,
		                                             GenericEntity opportunity )
		{
			var returnWay = new List<string>();
			try
			{
				if( useDefaultContact )
				{
					// A null field value becomes null through the null-conditional and is then
					// skipped by the emptiness check.
					var primary = entity.GetValueByFieldAliasName( "PrimaryContact.Email1Address" )?.ToString();
					if( string.IsNullOrEmpty( primary ) )
					{
						primary = entity.GetValueByFieldAliasName( "PrimaryContact.Email1Address" )?.ToString();
					}

					if( !string.IsNullOrEmpty( primary ) )
					{
						returnWay.Add( primary );
					}
				}

				if( useCustom )
				{
					if( !string.IsNullOrEmpty( customFieldIds ) )
					{
						// Entries are visited in their given order, so addresses are appended in
						// the order of customFieldIds.
						foreach( var fieldId in customFieldIds.Split( ';' ).ToList() )
						{
							if( string.IsNullOrEmpty( fieldId ) )
							{
								continue;
							}

							Logger.Instance.Log( "Primary Email Address Custom Field Name - " + fieldId );
							var primaryContactProp = GetFieldByDisplayName( TableName.CONTACT, fieldId.Trim() );
							
							// A field that is not found or holds no value adds nothing. The notice
							// stores the fields as "A;B;"; ids are trimmed before lookup, and empty
							// entries are skipped.
							var customAddress = primaryContactProp == null ? null : entity.GetValueByFieldAliasName( primaryContactProp.FieldAlias )?.ToString();
							if( !string.IsNullOrEmpty( customAddress ) )
							{
								returnWay.Add( customAddress );
							}
						}
					}
				}


				if( useOpportunity )
				{
					// When useOpportunity is set but no opportunity is given, only a warning is
					// logged and the addresses already gathered are kept.
					if( opportunity != null )
					{
						if( !string.IsNullOrEmpty( opportunityCustomFields ) )
						{
							// A value such as "Email;Alt Email;" yields two lookups, and the
							// trailing empty entry is skipped.
							foreach( var fieldName in opportunityCustomFields.Split( ';' ).ToList() )
							{
								if( string.IsNullOrEmpty( fieldName ) )
								{
									continue;
								}

								Logger.Instance.Log( "Primary Email Address Opp Name - " + fieldName );
								// Opportunity fields are looked up by display name, while contact
								// fields are looked up by alias; an empty one adds nothing.
								var oppAddress = opportunity.GetValueByFieldDisplayName( fieldName.Trim() )?.ToString();
								if( !string.IsNullOrEmpty( oppAddress ) )
								{
									returnWay.Add( oppAddress );
								}
							}
						}
					}
					else
					{
						Logger.Instance.Log(
						                    "Primary Email Address Opportunity is null.",
						                    LogLevel.Warn );
					}
				}
			}
			catch( Exception ex )
			{
				Logger.Instance.Log( Resources.WinActDb_SendMail_Error_finding_email_address__ + ex.ToString(), LogLevel.Error );
			}

			return returnWay;
		}

		/// <summary>
		/// Does nothing when no field update actions are configured. Otherwise the connection type
		/// picks the SDK or web API implementation, and any other type leaves the records
		/// unchanged.
		/// </summary>
		public void UpdateActFields(NoticeOptions o, GenericEntity contact, GenericEntity acc, GenericEntity opp)
		{
		    if (o.FieldUpdateActions == null)
		    {
		        return;
		    }

		    switch (ActConnectionType)
		    {
                case ActConnectionType.Sdk:
		            ApplySdkFieldUpdates(o, contact, acc, opp);
                    break;
                case ActConnectionType.WebApi:
                    ApplyFieldUpdates(o, contact, acc, opp);
                    break;
                default:
                    break;
		    }
		    
		}

		/// <summary>
		/// Applies each field update action in turn. Each action picks its target record and field
		/// from its record type, sets one value, and saves that record before the next action.
		/// </summary>
		private void ApplyFieldUpdates(NoticeOptions o, GenericEntity contact, GenericEntity opportunity, GenericEntity customEntity)
		{
			WriteLog(GetLogger(), Resources.WinActDb_UpdateActFields_Updating_ACT__fields_);
			// Declared outside the loop. Every branch that finds a field also sets this to the
			// record for the current action.
			AWAI.Framework.Classes.EntityBase entity = null;

			foreach (var option in o.FieldUpdateActions)
			{
				WriteLog(GetLogger(), ConcatStrings(Resources.WinActDb_UpdateActFields_, GetFieldName(option)));
				GenericField field = null;
				// Record types are compared in lower case against string resources. An
				// unrecognised type leaves field null and ends in the exception below.
				var recordType = ToLowerText(GetRecordType(option));
				if (AreStringsEqual(recordType, GetStringResource(2806)))
				{
					field = GetFieldByDisplayName((string)GetContactTableName(), (string)GetFieldName(option));
					entity = (AWAI.Framework.Classes.EntityBase)GetAwaiContactById(awaiFramework, GetGenericEntityId(contact));
				}
				else if (AreStringsEqual(recordType, GetStringResource(2824)))
				{
					field = GetFieldByDisplayName((string)GetOpportunityTableName(), (string)GetFieldName(option));
					entity = (AWAI.Framework.Classes.EntityBase)GetAwaiOpportunityById(awaiFramework, GetGenericEntityId(opportunity));
				}
				else if (AreStringsEqual(recordType, GetStringResource(2850)) ||
				         AreStringsEqual(recordType, GetStringResource(2878)))
				{
					field = GetFieldByDisplayName((string)GetNoticeTableName(o), (string)GetFieldName(option));
					entity = (AWAI.Framework.Classes.EntityBase)GetAwaiCustomEntityById(awaiFramework, GetNoticeTableName(o), GetGenericEntityId(customEntity));
				}

				// Confirm found good
				if (field != null)
				{
					var fieldType = GetGenericFieldType(field);
					// Fields that are not date, date-time or annual-event receive the configured
					// text verbatim, even if it looks like a date token.
					var newValue = (string)GetFieldUpdateValue(option);
					if (fieldType == GenericFieldType.Date || fieldType == GenericFieldType.DateTime ||
					    fieldType == GenericFieldType.AnnualEvent)
					{
						// Lower-casing makes matching against the lower-case literal
						// case-insensitive, so "<<Tomorrow>>" also matches.
						var valueToAssign = ToLowerText(GetFieldUpdateValue(option));
						// Relative date tokens are only resolved for date, date-time and
						// annual-event fields. The resolved date is written, and the option keeps
						// the token for later records and runs.
						if (AreStringsEqual(valueToAssign, GetStringResource(2942)))
						{
							// Each result is the current time shifted by whole days and formatted
							// with DateTime.ToString. The text therefore follows the current
							// culture and keeps the time of day.
							newValue = SubtractTimeSpan(GetCurrentTime(), ConvertDaysToTimeSpan(1d)).ToString();
						}
						else if (AreStringsEqual(valueToAssign, GetStringResource(2964)))
						{
							newValue = GetCurrentTime().ToString();
						}
						else if (AreStringsEqual(valueToAssign, "<<tomorrow>>"))
						{
							newValue = AddTimeSpan(GetCurrentTime(), ConvertDaysToTimeSpan(1d)).ToString();
						}
					}

					AssignFieldValue(entity, field, newValue);
				}
				else
				{
					// The exception is not caught here. Remaining actions are skipped, while
					// records already saved for earlier actions stay changed.
					throw new Exception((string)ConcatStrings(Resources.WinActDb_UpdateActFields_, GetFieldName(option)));
				}

				// The save target is the kind of record the option's field was set on. The record
				// is saved after every single field update.
				if (entity is AWAI.Framework.Classes.Contact)
				{
					UpdateAwaiContact(awaiFramework, GetEntityId(entity), (AWAI.Framework.Classes.Contact)entity);
				}
				else if (entity is AWAI.Framework.Classes.Opportunity)
				{
					UpdateAwaiOpportunity(awaiFramework, GetEntityId(entity), (AWAI.Framework.Classes.Opportunity)entity);
				}
				else if (entity is AWAI.Framework.Classes.CustomEntity)
				{
					var customRecord = (AWAI.Framework.Classes.CustomEntity)entity;
					// Custom records also need the notice's table name to be saved.
					UpdateAwaiCustomEntity(awaiFramework, GetNoticeTableName(o), GetEntityId(entity), customRecord);
				}
			}
		}
	}
}
