/*
 * Shows a postponed-publication offer built from the navigation parameter, and returns its
 * PostponedModel when the user buys. UpdateData creates the item view model. SetHideCommand must
 * run after UpdateData, because it wires hiding to that item's own BuyCommand.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Popups
{
    public class PostponedPublicationBackdropPageViewModel : BaseOverlayVm<PostponedPublicationNewPageNavigationParameter, PostponedModel>
    {
        public PostponedPublicationBackdropPageViewModel()
        {
            BuyCommand = this.CreateCommandFromTask<bool>(BuyAsync, debounceMs: 500);
        }

        public ReactiveCommand<bool, Unit> BuyCommand { get; }

        [Reactive]
        public PostponedItemViewModel Postponed { get; private set; }

        public override void UpdateData(PostponedPublicationNewPageNavigationParameter parameter)
        {
            Postponed = new PostponedItemViewModel(parameter);
        }

        public override void SetHideCommand(ReactiveCommand<Unit, Unit> command)
        {
            base.SetHideCommand(command);
            // Any signal from the item's BuyCommand also hides the overlay, so Postponed must
            // already be set when this runs.
            HideWith(Postponed.BuyCommand.ToSignal());
        }

        private Task BuyAsync(bool isFirstConnect = false)
        {
            // The event carries the selected days and the first selected region, or null when no
            // region is selected.
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoPremoderationAccessAddV0(
                Postponed.Days,
                (int?)Postponed.Region.SelectedRegions?.FirstOrDefault()));

            // Payment is configured on the item before its model becomes the result.
            Postponed.ConfigurePayment();
            SetResult(Postponed.PostponedModel);

            return HideAsync();
        }
    }
}
