using System.Collections.Generic;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
        /// <summary>
        /// The elements the walkthrough highlights, in its order (price deviation, seller type,
        /// vehicle history); null until the layout has them all.
        /// </summary>
        IReadOnlyList<View> GetHighlightViews()
        {
            if (PriceDeviationLabel == null || SellerTypeLabel == null || AutotekaGrid == null)
                return null;

            return new View[] { PriceDeviationLabel, SellerTypeLabel, AutotekaGrid };
        }
    }
}
