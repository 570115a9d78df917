/*
 * Drives the contact and open-advert buttons for one search result. Update stores the car, source
 * page and allowed contact types, and derives the Can* flags that gate the two commands created in
 * the constructor. Contact prefers a phone call over chat and then sends a call event. OpenAdvert
 * sends an open event, then either navigates to the in-app details page or opens the advert
 * through an extension. Both command methods read the state Update stored, so they do nothing
 * until Update has supplied a car.
 */
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.PostponedPublication
{
    public class AdvertContactsVM : BaseViewModel
    {
        /// <summary>
        /// Passed as pagetype in both clickstream events.
        /// </summary>
        readonly string _pageForAnalytics;
        readonly ICommonManager _commonManager;
        readonly ISettingsService _settingsService;
        readonly IDialogsService _dialogsService;
        /// <summary>
        /// This and the next two fields are set together by Update and read by Contact and
        /// OpenAdvert.
        /// </summary>
        bool _openInApp = false;
        string _fromPage = null;
        SearchResultItemViewModel _car;

        public AdvertContactsVM(string pageForAnalytics, ICommonManager commonManager,
            ISettingsService settingsService, IDialogsService dialogsService) : base()
        {
            _pageForAnalytics = pageForAnalytics;
            _commonManager = commonManager;
            _settingsService = settingsService;
            _dialogsService = dialogsService;

            // Each command can execute only while its Can* flag is true, so both stay disabled
            // until Update sets the flags.
            ContactCommand = this.CreateCommandFromTask(Contact, this.WhenAnyValue(a => a.CanContact));
            OpenCommand = this.CreateCommandFromTask(OpenAdvert, this.WhenAnyValue(a => a.CanOpenAdvert));
        }

        #region Properties
        [Reactive] public bool HasAdvertBlock { get; private set; }
        [Reactive] public bool CanContact { get; private set; }
        [Reactive] public bool CanOpenAdvert { get; private set; }
        [Reactive] public bool CanUsePhone { get; private set; }
        [Reactive] public bool CanUseDorviraChat { get; private set; }

        [Reactive] public string TargetSite { get; private set; }
        #endregion

        #region Commands
        public ReactiveCommand<Unit, bool> OpenCommand { get; }
        public ICommand ContactCommand { get; }
        #endregion

        #region Methods
        public void Update(SearchResultItemViewModel car, string fromPage, AdvertContactTypes[] types, bool openInApp = false)
        {
            // True for any nonzero Id, e.g. -5 or 12, and false for 0; with a null car both lifted
            // comparisons are false.
            HasAdvertBlock = car?.Id > 0 || car?.Id < 0;

            _openInApp = openInApp;
            _car = car;
            _fromPage = fromPage;

            TargetSite = car?.GetModel.ExternSource;

            // A null car gives null == false, which is false. With openInApp false, only cars that
            // are not delayed can be opened.
            CanOpenAdvert = HasAdvertBlock && (_openInApp || car?.IsDelayed == false);
            CanUsePhone = types != null && types.Contains(AdvertContactTypes.Phone);
            CanUseDorviraChat = types != null && types.Contains(AdvertContactTypes.DorviraChat);
            // Requires at least one supported contact type; a null types array leaves both
            // channels and this flag false.
            CanContact = HasAdvertBlock && (CanUsePhone || CanUseDorviraChat);
        }

        public async Task Contact(CancellationToken cancellationToken)
        {
            if (_car == null)
            {
                return;
            }

            AdvertContactTypes? type = null;

            // Phone wins when both channels are allowed; chat is used only when phone is not.
            if (CanUsePhone)
            {
                type = AdvertContactTypes.Phone;
                await _car.Id.CallAsync(false, _fromPage, cancellationToken);
            }
            else if (CanUseDorviraChat)
            {
                type = AdvertContactTypes.DorviraChat;
                await _car.Id.ChatAsync(logger);
            }

            // Sent after the call or chat attempt; if neither channel is allowed, the event still
            // goes out with a null type.
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageCallV2(
                _car.Id,
                fromPage: _fromPage,
                pagetype: _pageForAnalytics,
                premoderation: _car.IsDelayed,
                type: type?.ToString()));

        }

        async Task<bool> OpenAdvert()
        {
            if (_car == null)
            {
                return false;
            }

            // In-app opening needs both the Update flag and a delayed car; e.g. openInApp true
            // with IsDelayed false falls through to the external path.
            var openInApp = _openInApp && _car.IsDelayed;

            var openTypeAnalyticsValue = openInApp ? "in_app" : "external";
            // A null or empty source page is reported as "unknown".
            var fromPageAnalyticsValue = !string.IsNullOrEmpty(_fromPage) ? _fromPage : "unknown";

            ClickstreamProvider.Instance.Send(new LorvitraAutoPageOpenV3(
                _car.Id,
                fromPage: fromPageAnalyticsValue,
                pagetype: _pageForAnalytics,
                premoderation: _car.IsDelayed,
                type: openTypeAnalyticsValue));

            // Only this branch returns true, so the command's bool result tells callers the in-app
            // details page was shown.
            if (openInApp)
            {
                await NavigationManager.ShowCarDetailsPageAsync(new AdvertCarDetailsPageNavigationParameter(_car, _fromPage));
                return true;
            }

            var networkService = BaseCompositionRoot.Container.Resolve<INetworkService>();
            // A failed check only replaces the current toast with a danger-coloured one, and
            // execution still continues to the open call below. A null resolved service skips the
            // check.
            if (networkService != null && !await networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
            }

            await _car.Id.OpenAdvertAsync(_commonManager, _settingsService, NavigationManager, _dialogsService, logger, _fromPage);
            return false;
        }
        #endregion
    }
}
