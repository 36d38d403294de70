/*
 * Wraps one criteria operator and builds the operator lists for character, numeric, date, status
 * and yes/no fields. Each list comes from Make, which wraps each enum value in a new
 * QueryOperator, so every call returns a fresh list that callers may change freely. Equality and
 * hashing use only the operator value, so a separately made instance matches the like item in any
 * of these lists.
 */
using System.Collections.Generic;
using System.Linq;
using Norbetec.Config.Enums;

namespace Norbetec.Config
{
    /// <summary>
    /// The operator of a criteria line, and the operators the criteria dialog offers per field
    /// kind.
    /// </summary>
    public class QueryOperator
    {
        public QueryOperatorEnum Operator { get; set; }

        /// <summary>
        /// Leaves Operator at the default value of QueryOperatorEnum.
        /// </summary>
        public QueryOperator()
        {
        }

        public QueryOperator(QueryOperatorEnum op)
        {
            Operator = op;
        }

        public override string ToString()
        {
            return Operator.ToString();
        }

        /// <summary>
        /// Equal by operator, so a line's stored operator selects the same item in a list.
        /// </summary>
        public override bool Equals(object o)
        {
            // The as cast gives null for a null argument or another type, so Equals returns false
            // instead of throwing.
            var q = o as QueryOperator;
            return q != null && q.Operator == Operator;
        }

        public override int GetHashCode()
        {
            // Hash is the enum's underlying number, which agrees with Equals: equal operators
            // always hash alike.
            return (int)Operator;
        }

        public static List<QueryOperator> GetCharOperators()
        {
            return Make(QueryOperatorEnum.EqualTo, QueryOperatorEnum.NotEqualTo, QueryOperatorEnum.Contains, QueryOperatorEnum.DoesNotContain,
                QueryOperatorEnum.StartsWith, QueryOperatorEnum.EndsWith, QueryOperatorEnum.ContainsData, QueryOperatorEnum.DoesNotContainData);
        }

        public static List<QueryOperator> GetNumericOperators()
        {
            return Make(QueryOperatorEnum.EqualTo, QueryOperatorEnum.NotEqualTo, QueryOperatorEnum.GreaterThan, QueryOperatorEnum.GreaterThanOrEqualTo,
                QueryOperatorEnum.LessThan, QueryOperatorEnum.LessThanOrEqualTo, QueryOperatorEnum.ContainsData, QueryOperatorEnum.DoesNotContainData);
        }

        public static List<QueryOperator> GetDateOperators()
        {
            // Dates add day, month and year matches and counts relative to today on top of the
            // numeric comparisons.
            return Make(QueryOperatorEnum.EqualTo, QueryOperatorEnum.NotEqualTo, QueryOperatorEnum.GreaterThan, QueryOperatorEnum.GreaterThanOrEqualTo,
                QueryOperatorEnum.LessThan, QueryOperatorEnum.LessThanOrEqualTo, QueryOperatorEnum.DayEquals, QueryOperatorEnum.MonthEquals,
                QueryOperatorEnum.YearEquals, QueryOperatorEnum.CurrentMonth, QueryOperatorEnum.CurrentYear, QueryOperatorEnum.DaysBeforeToday,
                QueryOperatorEnum.DaysAfterToday, QueryOperatorEnum.ContainsData, QueryOperatorEnum.DoesNotContainData);
        }

        /// <summary>
        /// Status and yes/no fields offer only equality tests, so both lists hold the same two
        /// operators.
        /// </summary>
        public static List<QueryOperator> GetStatusOperators()
        {
            return Make(QueryOperatorEnum.EqualTo, QueryOperatorEnum.NotEqualTo);
        }

        public static List<QueryOperator> GetYesNoOperators()
        {
            return Make(QueryOperatorEnum.EqualTo, QueryOperatorEnum.NotEqualTo);
        }

        private static List<QueryOperator> Make(params QueryOperatorEnum[] ops)
        {
            // Select keeps argument order, so each list keeps the order written above; no
            // arguments give an empty list.
            return ops.Select(o => new QueryOperator(o)).ToList();
        }
    }
}
