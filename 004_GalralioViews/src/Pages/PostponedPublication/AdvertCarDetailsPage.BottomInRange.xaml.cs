/*
 * Checks whether a view's bottom edge falls inside a vertical range.
 */
using Xamarin.Forms;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.PostponedPublication
{
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {

        internal static bool IsBottomInRange(double start, double end, VisualElement view)
        {
            double bottom = view.Y + view.Height;
            // The range excludes start but includes end: Y 100 plus Height 50 gives 150, which is
            // inside (100, 150].
            return bottom > start && bottom <= end;
        }
    }
}
