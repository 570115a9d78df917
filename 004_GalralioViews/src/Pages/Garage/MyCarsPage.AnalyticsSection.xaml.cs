/*
 * Builds the page's analytics section as one vertical stack of placeholder boxes, delta rows and a
 * warning banner. Every binding uses a path string resolved against the binding context that the
 * views inherit once the stack joins the page. Placeholders show while IsSkeleton is true. Delta
 * rows and the banner show only when their flags are set.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage
{
	public partial class MyCarsPage : ToolbarContentPage<MyCarsPageViewModel>
	{

		/// <summary>
		/// Views are created first and only placed at the end, so their top-to-bottom order comes
		/// from the Children list below, not from the order of creation.
		/// </summary>
		private View CreateAnalyticsSection()
		{
			var costSkeleton = CreateSkeleton();
			var costDetailsSkeleton = CreateSkeleton();

			var costDeltaIcon = new Label();
			costDeltaIcon.SetBinding(Label.TextColorProperty, "Cost.DeltaColor");
			// Visibility binds to the top-level HasDelta rather than a Cost path, so one flag
			// shows or hides the cost and sold delta rows together.
			costDeltaIcon.SetBinding(IsVisibleProperty, "HasDelta");
			costDeltaIcon.SetBinding(Label.TextProperty, "Cost.DeltaIcon");

			var costDeltaTotal = new Label();
			costDeltaTotal.SetBinding(Label.TextColorProperty, "Cost.DeltaColor");
			costDeltaTotal.SetBinding(IsVisibleProperty, "HasDelta");
			costDeltaTotal.SetBinding(Label.TextProperty, "Cost.DeltaTotal");

			var soldTotalSkeleton = CreateSkeleton();

			var soldTotal = new Label();
			soldTotal.SetBinding(Label.TextProperty, "Sold.Total");

			var soldTitleSkeleton = CreateSkeleton();
			var soldDetailsSkeleton = CreateSkeleton();
			var soldDeltaSkeleton = CreateSkeleton();

			var soldDeltaIcon = new Label();
			soldDeltaIcon.SetBinding(Label.TextColorProperty, "Sold.DeltaColor");
			soldDeltaIcon.SetBinding(IsVisibleProperty, "HasDelta");
			soldDeltaIcon.SetBinding(Label.TextProperty, "Sold.DeltaIcon");

			var soldDeltaTotal = new Label();
			soldDeltaTotal.SetBinding(Label.TextColorProperty, "Sold.DeltaColor");
			soldDeltaTotal.SetBinding(IsVisibleProperty, "HasDelta");
			soldDeltaTotal.SetBinding(Label.TextProperty, "Sold.DeltaTotal");

			var carsSkeleton = CreateSkeleton();

			var warningText = new Label();
			warningText.SetBinding(Label.TextColorProperty, "WarningTextColor");
			warningText.SetBinding(Label.TextProperty, "WarningMessage");

			// Wrapping the label lets the bound background fill the padded box, and hiding the
			// frame hides the label with it.
			var warning = new Frame { Content = warningText };
			warning.SetBinding(BackgroundColorProperty, "WarningBackground");
			warning.SetBinding(IsVisibleProperty, "HasWarning");

			return new StackLayout
			{
				Children =
				{
					costSkeleton,
					costDetailsSkeleton,
					new StackLayout { Orientation = StackOrientation.Horizontal, Children = { costDeltaIcon, costDeltaTotal } },
					soldTotalSkeleton,
					soldTotal,
					soldTitleSkeleton,
					soldDetailsSkeleton,
					soldDeltaSkeleton,
					new StackLayout { Orientation = StackOrientation.Horizontal, Children = { soldDeltaIcon, soldDeltaTotal } },
					carsSkeleton,
					warning
				}
			};
		}

		/// <summary>
		/// Each call returns a new BoxView because a view can have only one parent, so one instance
		/// cannot fill several slots.
		/// </summary>
		private static View CreateSkeleton()
		{
			var skeleton = new BoxView();
			skeleton.SetBinding(IsVisibleProperty, "IsSkeleton");
			return skeleton;
		}
	}
}
