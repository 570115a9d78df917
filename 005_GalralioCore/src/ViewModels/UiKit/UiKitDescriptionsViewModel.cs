/*
 * Drives a demo page for the subscription description block. ChangeItem builds a new
 * SubscriptionDescriptionItemViewModel from a list of lines, the current Title and ButtonText, and
 * a callback that pushes the tariffs page. The constructor builds it with three lines. AddCommand
 * rebuilds it with four lines, repeating the first, and ChangeCommand returns it to the three-line
 * list.
 */
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitDescriptionsViewModel : BasePageViewModel
{
    public UiKitDescriptionsViewModel()
    {
        AddCommand = this.CreateCommandFromAction(OnAddCommandAsync);
        ChangeCommand = this.CreateCommandFromAction(OnChangeCommandAsync);

        // Title and ButtonText are set before ChangeItem, because the item reads them only when it
        // is built. Reversing the order would pass nulls.
        Title = "Что входит в подписку";
        ButtonText = "Активировать пробный период";
        var descriptions = new []
        {
            "Инструменты быстрого поиска",
            "Моментальная выдача объявлений",
            "Уведомления: пуши, письма, телеграм-бот",
        };
        
        ChangeItem(descriptions);
    }

    public ICommand AddCommand { get; }

    public ICommand ChangeCommand { get; }
    
    [Reactive]
    public SubscriptionDescriptionItemViewModel DescriptionItem { get; set; }

    [Reactive] public string Title { get; set; }

    [Reactive] public string ButtonText { get; set; }

    private void OnAddCommandAsync()
    {
        string[] descriptions =
        {
            "Инструменты быстрого поиска",
            "Моментальная выдача объявлений",
            "Уведомления: пуши, письма, телеграм-бот",
            "Инструменты быстрого поиска",
        };

        // The fourth line repeats the first, so the item is shown with four entries, one a
        // duplicate.
        ChangeItem(descriptions);
    }

    private void OnChangeCommandAsync()
    {
        string[] descriptions =
        {
            "Инструменты быстрого поиска",
            "Моментальная выдача объявлений",
            "Уведомления: пуши, письма, телеграм-бот",
        };

        ChangeItem(descriptions);
    }

    private void ChangeItem(string[] descriptions)
    {
        // Title and ButtonText are read at this moment. Later edits to them reach the item only
        // when it is rebuilt.
        DescriptionItem = new SubscriptionDescriptionItemViewModel(descriptions, true, Title, ButtonText, () => NavigationManager.ShowTariffsPageAsync(NavigationType.Push));
    }
}
