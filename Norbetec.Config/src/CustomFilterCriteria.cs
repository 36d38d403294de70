/*
 * Holds one filter condition as three strings, none of them checked here.
 */
using Newtonsoft.Json;

namespace Norbetec.Config
{
	public class CustomFilterCriteria
	{
		public string FieldName { get; set; }

		public string ComparisonOperator { get; set; }

		public string Value { get; set; }
	}
}
