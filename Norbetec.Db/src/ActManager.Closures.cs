/*
 * Small helper types that each hold one value in a public field and expose instance methods shaped
 * as predicates or actions, so a caller can pass them as delegates to list searches or loops. The
 * caller must assign the field before any method runs; otherwise reading it throws
 * NullReferenceException. Comparisons are made by ID, by display name or by contact string, across
 * the Act framework's users, teams, activities and accessors, AWAI history and user records, and
 * generic custom tables and fields. Two of the types build AWAI accessors from limited-access
 * items and append them to a list the caller supplies.
 */
using System;
using System.Collections.Generic;
using Norbetec.Config;
using Norbetec.Db.Entities;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        private sealed partial class ActivityContext
        {
            /// <summary>
            /// Any object that isn't an Activity throws InvalidCastException at the cast.
            /// </summary>
            internal static Guid GetOrganizerId(object activity)
            {
                return ((Act.Framework.Activities.Activity)activity).OrganizeUserId;
            }

            internal static bool GuidsEqual(Guid left, Guid right)
            {
                return left == right;
            }
        }

        private sealed class ActivityScope
        {
            public Act.Framework.Activities.Activity activity;

            internal bool MatchesScheduledBy(Act.Framework.Users.User user)
            {
                // The ?. operator yields null when the user has no contact, so a user without a
                // contact matches only an activity whose ScheduledBy is also null.
                return user.Contact?.ToString() == activity.ScheduledBy;
            }

            internal bool MatchesScheduledFor(Act.Framework.Users.User user)
            {
                return user.Contact?.ToString() == activity.ScheduledFor;
            }
        }

        private sealed class AccessorUpdate
        {
            public List<AWAI.Framework.Classes.Accessors.Accessor> accessors;

            /// <summary>
            /// Each call appends one accessor whose Id and Type are copied from the item. Existing
            /// Ids are not checked, so passing the same item twice gives two entries.
            /// </summary>
            internal void AddAccessor(LimitedAccessItem item)
            {
                accessors.Add(new AWAI.Framework.Classes.Accessors.Accessor
                {
                    Id = item.Id,
                    Type = item.LimitedAccessItemType.ToString()
                });
            }
        }

        private sealed class LimitedAccessEntry
        {
            public LimitedAccessItem item;

            internal bool MatchesItemUser(Act.Framework.Users.User user)
            {
                return user.ID == item.Id;
            }

            internal bool MatchesItemTeam(Act.Framework.Teams.Team team)
            {
                return team.ID == item.Id;
            }
        }

        private sealed class AccessorUserFilter
        {
            public Act.Framework.Users.User user;

            /// <summary>
            /// The match is by name rather than ID, so every accessor carrying the same display
            /// name matches.
            /// </summary>
            internal bool MatchesUserName(Act.Framework.MutableEntities.Accessor accessor)
            {
                return accessor.Name == user.DisplayName;
            }
        }

        private sealed class AccessorTeamFilter
        {
            public Act.Framework.Teams.Team team;

            internal bool MatchesTeamName(Act.Framework.MutableEntities.Accessor accessor)
            {
                return accessor.Name == team.Name;
            }
        }

        private sealed class LimitedAccessMapperAlt
        {
            public List<AWAI.Framework.Classes.Accessors.Accessor> accessors;

            internal void AddAccessor(LimitedAccessItem item)
            {
                accessors.Add(new AWAI.Framework.Classes.Accessors.Accessor
                {
                    Id = item.Id,
                    Type = item.LimitedAccessItemType.ToString()
                });
            }
        }

        private sealed class HistoryContext
        {
            public AWAI.Framework.Classes.History hist;

            internal bool MatchesHistoryUser(AWAI.Framework.Classes.User user)
            {
                return user.ID == hist.ManageUserID;
            }
        }

        private sealed class TableNameFilter
        {
            public string tableName;

            /// <summary>
            /// Both sides are lowercased, so "Orders" and "ORDERS" match; a null on either side
            /// throws.
            /// </summary>
            internal bool MatchesTableName(GenericCustomTable table)
            {
                return table.TableName.ToLower() == tableName.ToLower();
            }
        }

        private sealed class FieldNameFilter
        {
            /// <summary>
            /// Only index 1 is read. For example, {"Contact", "Phone"} compares each field against
            /// "Phone", and an array with fewer than two elements makes every match throw
            /// IndexOutOfRangeException.
            /// </summary>
            public string[] arName;

            internal bool MatchesFieldName(GenericField field)
            {
                return field.FieldDisplayName.ToLower() == arName[1].ToLower();
            }

            internal bool MatchesFieldNameVariantB(GenericField field)
            {
                return field.FieldDisplayName.ToLower() == arName[1].ToLower();
            }

            internal bool MatchesFieldNameVariantC(GenericField field)
            {
                return field.FieldDisplayName.ToLower() == arName[1].ToLower();
            }

            internal bool MatchesFieldNameVariantD(GenericField field)
            {
                return field.FieldDisplayName.ToLower() == arName[1].ToLower();
            }

            internal bool MatchesFieldNameVariantE(GenericField field)
            {
                return field.FieldDisplayName.ToLower() == arName[1].ToLower();
            }
        }

        private sealed partial class FieldValueMatcher
        {
            /// <summary>
            /// Holds the field this matcher works against and must be set before it is used.
            /// </summary>
            public GenericField field;
        }
    }
}
