/*
 * Holds a subscription description block: a list of description lines, an optional title, and a
 * buy button whose availability flag and text come from the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class SubscriptionDescriptionItemViewModel : BaseItemViewModel
{
    public SubscriptionDescriptionItemViewModel(IEnumerable<string> descriptions,
        bool? isBuyingAvailable = true,
        string title = default,
        string buttonText = default,
        Func<Task> buyAction = default)
    {
        Descriptions = descriptions;
        IsBuyingAvailable = isBuyingAvailable;
        Title = title;
        ButtonText = buttonText;
        BuyAction = buyAction;
        // The command runs BuyAsync, which invokes the BuyAction through InvokeSafe; that action
        // is fixed at construction because BuyAction has no setter.
        BuyCommand = this.CreateCommandFromTask(BuyAsync);
    }

    public string Title { get; set; }

    public IEnumerable<string> Descriptions { get; set; }

    public string ButtonText { get; set; }

    public bool? IsBuyingAvailable { get; set; }

    public Func<Task> BuyAction { get; }

    public ICommand BuyCommand { get; }
    
    private Task BuyAsync()
        => BuyAction.InvokeSafe();
}
