/*
 * Presents the saved bank cards passed in as navigation data and closes with an integer result:
 * the chosen card's Id, or int.MinValue when the user opts for a new card.
 */
using System.Reactive;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Purchase
{
    public class SelectBankCardPageVM : BasePageViewModel<NavigationParameter<SavedPaymentCardData[]>, NavigationResult<int>>
    {
        public SelectBankCardPageVM() : base()
        {
            SelectCommand =
                this.CreateCommandFromTask<SavedPaymentCardData>(Select);

            UseNewCardCommand =
                this.CreateCommandFromTask(() => UseNewCard());
        }


        public ReactiveCommand<Unit, Unit> UseNewCardCommand { get; }

        public ReactiveCommand<SavedPaymentCardData, Unit> SelectCommand { get; }

        public SavedPaymentCardData[] Items { get; private set; }

        private Task Select(SavedPaymentCardData item)
        {
            SetResult(new(item.Id));
            return CloseAsync();
        }

        private Task UseNewCard()
        {
            // int.MinValue stays distinct from card Ids only as long as no saved card carries that
            // value.
            SetResult(new(int.MinValue));
            return CloseAsync();
        }

        public override void Prepare(NavigationParameter<SavedPaymentCardData[]> parameter)
        {
            // Items is a plain property with no change notification, so it has to be set here
            // before the view reads it.
            Items = parameter.Data;
        }
    }
}
