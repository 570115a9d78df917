/*
 * Navigation argument for showing tooltips, with flags for highlighting, inversion and closing
 * from the background, and an optional analytics type.
 */
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.Navigation.Parameters
{
	public class TooltipNavigationParameter
	{
		public TooltipViewModel[] Tooltips { get; private set; }
		public bool Highlight { get; private set; }
		public bool Inverted { get; private set; }
		public bool CloseFromBackground { get; private set; }
		public string AnalyticsType { get; private set; }

		/// <summary>
		/// Highlight defaults to true, while the other two flags default to false. Private setters
		/// mean the values cannot be changed from outside the class after construction.
		/// </summary>
		public TooltipNavigationParameter(
			TooltipViewModel[] tooltips,
			bool highlight = true,
			bool inverted = false,
			bool closeFromBackground = false,
			string analyticsType = null)
		{
			Tooltips = tooltips;
			Highlight = highlight;
			Inverted = inverted;
			CloseFromBackground = closeFromBackground;
			AnalyticsType = analyticsType;
		}
	}
}
