/*
 * Turns a tariff progress record into a bar view model. The record's color picks a background and
 * fill color pair, and its percent is scaled onto a bar whose total length is the display width
 * minus 32.
 */
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class ProgressItem2ViewModel : BaseViewModel
{
    public ProgressItem2ViewModel(TariffProgressModel progress)
    {
        // A zero percent returns early, leaving both colors null and the bar empty.
        if (progress?.Percent == 0)
        {
            ItemsCount = 0;
            Progress = 0;
            return;
        }

        // Any color other than green or yellow, including values added later to the enum, falls to
        // the danger pair.
        switch (progress.Color)
        {
            case ColorTypeEnum.Green:
                BackgroundColor = CoreColors.BgBaseSuccess;
                ProgressViewedColor = CoreColors.TextSuccess;
                break;
            case ColorTypeEnum.Yellow:
                BackgroundColor = CoreColors.BgBaseWarning;
                ProgressViewedColor = CoreColors.TextWarning;
                break;
            default:
                BackgroundColor = CoreColors.BgBaseDanger;
                ProgressViewedColor = CoreColors.TextDanger;
                break;
        }

        // Example: a width of 400 gives a total of 368, or 3.68 per percent, so 50 percent fills
        // 184.
        ItemsCount = CoreDisplayHelper.Width - 32;
        var offset = ItemsCount / 100;
        Progress = offset * progress?.Percent ?? 0;
    }

    public Color? BackgroundColor { get; set; }

    public Color? ProgressViewedColor { get; set; }

    /// <summary>
    ///     Количество пунктов вообще
    /// </summary>
    public double ItemsCount { get; set; }

    /// <summary>
    ///     Количество закрашенных пунктов
    /// </summary>
    public double Progress { get; set; }
}
