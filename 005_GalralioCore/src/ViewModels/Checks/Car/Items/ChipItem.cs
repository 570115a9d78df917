/*
 * Chip item built from a ChipModel. A missing Title becomes empty. ImageUrl uses the dark image
 * only in the dark theme and when it passes IsUrl; otherwise it falls back to the regular image or
 * empty.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Checks.Car.Items;

public class ChipItem : BaseItemViewModel
{
    public ChipItem(ChipModel model)
    {
        Title = model.Title ?? string.Empty;
        var useDarkImage = HProvider.Shared.UserAppTheme == HOSAppTheme.Dark;
        ImageUrl = useDarkImage && model.DarkImageUrl.IsUrl()
            ? model.DarkImageUrl
            : model.ImageUrl ?? string.Empty;
    }

    public string Title { get; set; }
    public string ImageUrl { get; set; }
}
