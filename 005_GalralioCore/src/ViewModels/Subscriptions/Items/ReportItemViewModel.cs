/*
 * Holds the data for one report row: a progress bar, a name, a description, count text and a buy
 * button whose command runs an async action supplied by the caller.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

// ReSharper disable once CheckNamespace
namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class ReportItemViewModel : BaseViewModel
{
    /// <summary>
    /// Every argument is stored as given except the two colors and the progress visibility, which
    /// are derived in the body.
    /// </summary>
    public ReportItemViewModel(ProgressItemViewModel progressItem,
        string name,
        string description,
        string count,
        bool? isBuyingAvailable,
        string buttonText = default,
        Color? countColor = default,
        Func<Task> buyAction = default,
        bool? isInfinity = false,
        Color? descriptionColor = default,
        bool? isProgressVisible = true,
        bool isPurchaseEnable = true)
    {
        ProgressItem = progressItem;
        Name = name;
        Description = description;
        Count = count;
        IsBuyingAvailable = isBuyingAvailable;
        ButtonText = buttonText;
        BuyAction = buyAction;
        // Count and description colors fall back to the standard text color when none is given.
        CountColor = countColor ?? CoreColors.TextColor;
        IsInfinity = isInfinity;
        // The bar shows only when visibility is explicitly true and the infinity flag is exactly
        // false; a null infinity flag also hides it.
        IsProgressVisible = isProgressVisible == true && isInfinity == false;
        // The command wraps BuyAsync, so pressing buy runs the BuyAction passed in, through
        // InvokeSafe.
        BuyCommand = this.CreateCommandFromTask(BuyAsync);
        DescriptionColor = descriptionColor ?? CoreColors.TextColor;
        IsPurchaseEnable = isPurchaseEnable;
    }

    public ProgressItemViewModel ProgressItem { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string ButtonText { get; set; }

    public string Count { get; set; }

    public Color? CountColor { get; set; }

    public Color? DescriptionColor { get; set; }

    public bool? IsBuyingAvailable { get; set; }

    public bool? IsInfinity { get; set; }

    public bool? IsProgressVisible { get; set; }

    public bool IsPurchaseEnable { get; set; }

    public Func<Task> BuyAction { get; }

    public ICommand BuyCommand { get; }

    private Task BuyAsync()
        => BuyAction.InvokeSafe();
}
