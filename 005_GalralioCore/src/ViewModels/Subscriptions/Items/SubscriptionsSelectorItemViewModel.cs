/*
 * Holds only the title text for a selector button, set at construction and changeable afterwards.
 */
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class SubscriptionsSelectorItemViewModel : BaseViewModel
{
    public SubscriptionsSelectorItemViewModel(string buttonTitle)
    {
        ButtonTitle = buttonTitle;
    }

    public string ButtonTitle { get; set; }
}
