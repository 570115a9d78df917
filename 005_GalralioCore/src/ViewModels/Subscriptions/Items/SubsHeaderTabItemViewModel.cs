/*
 * Describes one header tab: a fixed title, a background that defaults to the page background, and
 * a reactive selected flag that ChangeIsSelected flips.
 */
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class SubsHeaderTabItemViewModel : BaseViewModel
{
    public SubsHeaderTabItemViewModel(string title, Color? backgroundColor = default)
    {
        Title = title;
        BackgroundColor = backgroundColor ?? CoreColors.BgBasePage;
    }

    [Reactive]
    public bool IsSelected { get; set; }

    public string Title { get; }

    public Color? BackgroundColor { get; }

    public void ChangeIsSelected()
        => IsSelected = !IsSelected;
}
