/*
 * Builds a bar view model from a raw total and a filled amount. The filled ratio picks one of
 * three color pairs, and the amount is rescaled onto a bar whose length is the display width minus
 * 32.
 */
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class ProgressItemViewModel : BaseViewModel
{
    public ProgressItemViewModel(double itemsCount, double progress)
    {
        // A zero total returns early with null colors and an empty bar, which also avoids dividing
        // by zero below.
        if (itemsCount == 0)
        {
            ItemsCount = 0;
            Progress = 0;
            return;
        }

        var viewProgress = progress / itemsCount;

        // Thresholds are inclusive, so a ratio of exactly 0.6 takes the first pair and exactly 0.3
        // takes the middle one.
        if (viewProgress >= 0.6)
        {
            BackgroundColor = CoreColors.BackgroundEndColor7;
            ProgressViewedColor = CoreColors.BackgroundEndColor8;
        }
        else if (viewProgress >= 0.3)
        {
            BackgroundColor = CoreColors.BackgroundEndColor9;
            ProgressViewedColor = CoreColors.BackgroundEndColor10;
        }
        else
        {
            BackgroundColor = CoreColors.BackgroundEndColor11;
            ProgressViewedColor = CoreColors.BackgroundEndColor12;
        }

        ItemsCount = CoreDisplayHelper.Width - 32;
        // Example: a total of 10 with 4 filled gives a ratio of 0.4 and the middle colors; with
        // width 400 the bar is 368 long and 147.2 of it is filled.
        Progress = ItemsCount / itemsCount * progress;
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
