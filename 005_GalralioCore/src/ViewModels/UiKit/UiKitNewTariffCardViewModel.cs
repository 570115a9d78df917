/*
 * Shows three fixed tariff cards in a refreshable list and keeps exactly one of them selected. The
 * constructor sets the first card's name and description, connects the base class observables, and
 * subscribes to the SelectCommand of every item in Items. Whenever an item emits, that item is
 * marked selected and all others are cleared. LoadItems ignores its paging and refresh arguments
 * and builds the same three cards on every call, with the first card preselected.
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
    public class UiKitNewTariffCardViewModel : BaseRefreshItemsPageVm<PaymentItemViewModel>
    {
        public UiKitNewTariffCardViewModel() : base(3, true, true, true)
        {
            Name = "Старт";
            Description = "Моментальная выдача\nи\u00A0пуши";

            ConnectObservables();

            // MergeMany follows items added to or removed from Items. The emitted value is
            // compared by reference, so only the matching instance becomes selected. The
            // subscription is disposed with SubscriptionDisposables.
            Items
                .ToObservableChangeSet()
                .MergeMany(a => a.SelectCommand)
                .Subscribe(a => Items.InvokeForEach(b => b.IsSelected = ReferenceEquals(a, b)))
                .DisposeWith(SubscriptionDisposables);
        }
        
        #region Properties

        [Reactive] public PaymentItemViewModel? Item { get; set; }
        
        [Reactive] public PaymentItemViewModel? Item2 { get; set; }
        
        [Reactive] public PaymentItemViewModel? Item3 { get; set; }
        
        [Reactive] public string? Name { get; set; }
        
        [Reactive] public string? Description { get; set; }
        
        #endregion Properties

        #region Methods Protected

        protected override async Task<IEnumerable<PaymentItemViewModel>?> LoadItems(
            int? skip,
            int takeCount,
            bool forceUpdate)
        {
            // Name and Description are read each time items load, so changing them only affects
            // the card after the next load.
            Item = new(new SubscriptionDto { Name = Name, Description = Description }, 2490);
            Item.IsSelected = true;
            
            Item2 = new(new SubscriptionDto { Name = "Комфорт", Description = "И скидка на отчёты\nАвтотеки" }, 3490);
            
            Item3 = new(new SubscriptionDto { Name = "Бизнес", Description = "И ещё предпроверка\nленты от\u00A0Автотеки" }, 6990);
            
            // The Item properties and the returned array hold the same instances, so selection
            // changes are visible through both.
            return new [] { Item, Item2, Item3 };
        }

        #endregion Methods Protected
    }
}
