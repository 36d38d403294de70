/*
 * Plain property bag of chart options with no logic, so every value is whatever the caller
 * assigns.
 */
using Norbetec.Config.Enums;
using Newtonsoft.Json;

namespace Norbetec.Config
{
	public class ChartReportSettings
	{
		public ViewType ViewType { get; set; }

		public string ArgumentDataMember { get; set; }

		public ValueFunction ValueFunction { get; set; }

		public string ValueField { get; set; }

		public LegendPosition LegendPosition { get; set; }
	}
}
