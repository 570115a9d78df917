/*
 * Shows a popup listing the tariff groups from the navigation parameter's model, and sends the
 * user to the tariffs page when the evaluate button is pressed. UpdateData builds one item view
 * model per tariff group and starts loading data for the third group only. Dispose sends a close
 * analytics event every time, whether or not the button was pressed.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI.Fody.Helpers;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Popups
{
    public class PostponedBackdropPageViewModel : BaseOverlayVm<PostponedPublicationNavigationParameter, Models.Dto.ReviewDto>
    {
        /// <summary>
        /// Zero-based position of the tariff group whose data is loaded eagerly; when there are
        /// three or more groups, this is the third one.
        /// </summary>
        private const int BusinessIndex = 2;
        private readonly ISettingsService _settingsService;
        private PostponedPublicationNavigationParameter _parameter;

        public PostponedBackdropPageViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;

            EvaluateCommand = this.CreateCommandFromTask(EvaluateAsync, debounceMs: 500);
        }

        [Reactive]
        public NewTariffsGroupItemViewModel[] Items { get; private set; }

        public ICommand EvaluateCommand { get; set; }

        public override void UpdateData(PostponedPublicationNavigationParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // Items is null when the parameter has no Model, and every item shares
            // SubscriptionDisposables with this view model.
            Items = parameter?.Model?.TariffGroups.Select(a => NewTariffsGroupItemViewModel.Create(a, _settingsService, SubscriptionDisposables)).VerifyToArray();

            if (Items?.Length > BusinessIndex)
            {
                // The load is started without being awaited, so UpdateData returns before the
                // group's data arrives.
                Items[BusinessIndex].UpdateDataAsync().FireAndForget();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoActionV1("close", "new_dorvira_premod"));
            base.Dispose(isDisposing);
        }

        private Task EvaluateAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoActionV1("button_click", "new_dorvira_premod"));
            // The tariffs navigation is started but not awaited, so the task returned below covers
            // only the hide.
            NavigationManager.ShowTariffsPageAsync(NavigationType.Push);

            return HideAsync();
        }
    }
}
