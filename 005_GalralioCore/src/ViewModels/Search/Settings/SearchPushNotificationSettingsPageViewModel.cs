/*
 * Lets the user choose where tapping a push notification leads, with two options in a toggle that
 * defaults to AdvertPushNotificationType.GalralioApp. A subscription on the toggle's SelectedItem
 * writes each selection into the page's Result, and Prepare seeds the selection from the
 * navigation parameter. Because of this, the page's result tracks the latest selection without a
 * separate apply step.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Settings;

public class SearchPushNotificationSettingsPageViewModel :
    BasePageViewModel<NavigationParameter<AdvertPushNotificationType>,
        NavigationResult<AdvertPushNotificationType>>
{
    public SearchPushNotificationSettingsPageViewModel()
    {
        PushNotificationsType = new ToggleControlViewModel<AdvertPushNotificationType>(
            "Выберите, куда хотите переходить по нажатию на пуш:",
            new List<AdvertPushNotificationType>
            {
                AdvertPushNotificationType.GalralioApp,
                AdvertPushNotificationType.Source
            }, AdvertPushNotificationType.GalralioApp,
            type => type switch
            {
                AdvertPushNotificationType.Source => "На сервисы объявлений",
                AdvertPushNotificationType.GalralioApp => "В приложение Galralio",
                _ => type.ToString()
            });

        // WhenAnyValue also emits the current SelectedItem when the subscription starts, so Result
        // holds the default before the user changes anything; the subscription is tied to
        // SubscriptionDisposables for disposal.
        PushNotificationsType.WhenAnyValue(a => a.SelectedItem).Subscribe(a =>
        {
            Result = new NavigationResult<AdvertPushNotificationType>(a.Item);
        }).DisposeWith(SubscriptionDisposables);
    }

    public ToggleControlViewModel<AdvertPushNotificationType> PushNotificationsType { get; }

    /// <summary>
    /// Setting the selection here goes through the same subscription, so Result immediately equals
    /// parameter.Data.
    /// </summary>
    public override void Prepare(NavigationParameter<AdvertPushNotificationType> parameter)
    {
        PushNotificationsType.SetSelectedItem(parameter.Data);
    }
}
