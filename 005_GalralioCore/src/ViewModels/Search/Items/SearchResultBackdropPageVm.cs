/*
 * Backs an overlay that shows one search result item and closes itself once that item's actions
 * command reports a new navigation. UpdateData stores the item from the navigation parameter and,
 * when the command exists, subscribes to its results. The subscription is released with the
 * overlay's other subscriptions.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class SearchResultBackdropPageVm :
        BaseOverlayVm<NavigationParameter<SearchResultItemViewModel>, Unit>
    {
        public SearchResultItemViewModel Item { get; private set; }

        public override void UpdateData(NavigationParameter<SearchResultItemViewModel> parameter)
        {
            // parameter.Data must not be null, since the next line reads ShowActionsCommand from
            // it.
            Item = parameter.Data;

            if (Item.ShowActionsCommand is not null)
            {
                // A null command result counts as false. Take(1) means only the first result with
                // a new navigation calls Hide.
                Item.ShowActionsCommand
                    .Select(a => a?.NewNavigationIsCalled ?? false)
                    .Where(a => a)
                    .Take(1)
                    .ToSignal()
                    .Subscribe(_ => Hide())
                    .DisposeWith(SubscriptionDisposables);
            }
        }

        public SearchResultBackdropPageVm()
        {
        }
    }
}
