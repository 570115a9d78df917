/*
 * Shows two fixed payment options in a refreshable list and keeps a single option selected. The
 * constructor sets the texts for the second option, connects the base class observables, and
 * subscribes to every item's SelectCommand. When an item emits, it is selected and every other
 * item is deselected. LoadItems ignores skip, takeCount and forceUpdate and always returns two new
 * cards: the first is built with the short constructor, the second with the extended one, and the
 * second is preselected.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitPaymentCardViewModel : BaseRefreshItemsPageVm<PaymentItemViewModel>
    {
        public UiKitPaymentCardViewModel() : base(3, true, true, true)
        {
            Name = "Аукцион + тариф Galralio";
            Description = "Если докупить тариф, Авито Аукцион обойдётся вдвое дешевле";

            ConnectObservables();

            // Selection is matched by reference against the emitted value, and MergeMany also
            // tracks items that a later load adds. The subscription ends with
            // SubscriptionDisposables.
            Items
                .ToObservableChangeSet()
                .MergeMany(a => a.SelectCommand)
                .Subscribe(a => Items.InvokeForEach(b => b.IsSelected = ReferenceEquals(a, b)))
                .DisposeWith(SubscriptionDisposables);
        }
        
        #region Properties

        [Reactive] public PaymentItemViewModel? Item { get; set; }
        
        [Reactive] public PaymentItemViewModel? Item2 { get; set; }
        
        [Reactive] public string? Name { get; set; }
        
        [Reactive] public string? Description { get; set; }
        
        #endregion Properties

        #region Methods Protected

        protected override async Task<IEnumerable<PaymentItemViewModel>?> LoadItems(
            int? skip,
            int takeCount,
            bool forceUpdate)
        {
            Item = new(new SubscriptionDto { Name = "Оплатить только Аукцион", Description = $"Входит «Рынок» — там можно сравнить лоты с похожими объявлениями и\u00A0оценить спрос" },
                2999,
                " / 30 дней"
                );
            
            // Name and Description are read at load time, so later edits show up only after a
            // reload. The extra positional arguments are passed as they stand, in the order the
            // constructor expects.
            Item2 = new(new SubscriptionDto { Name = Name, Description = Description },
                1499,
                " / 30 дней",
                "–50%",
                true,
                true,
                "+ стоимость тарифа",
                "Цена аукциона",
                false);
            // Preselecting here means the second option is active until the user chooses another
            // one, because nothing has emitted from SelectCommand yet.
            Item2.IsSelected = true;
            
            return new [] { Item, Item2 };
        }

        #endregion Methods Protected
    }
}
