using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.AppInfo
{
    public class AppInfoPageViewModel : BasePageViewModel
    {
        private readonly ISettingsService _settingsService;

        public AppInfoPageViewModel(
            IMobileManager mobileManager,
            ISettingsService settingsService)
        {
            _settingsService = settingsService;

            // This gate also disables the terms-of-use command, even though that command reads its
            // URL from settings rather than from Constants.
            var canExecuteConstants = this.WhenAnyValue(a => a.Constants).Select(a => a != null);

            OpenTermsOfUseCommand = this.CreateCommandFromTask(OpenTermsOfUseAsync, canExecuteConstants);
            OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync, canExecuteConstants);

            // The constants load only on the first appearance. The subscription is disposed with
            // the page's other subscriptions.
            IsFirstAppearingObservable
                .ToSignal()
                .InvokeCommand(this.CreateCommandFromTask(async () =>
                {
                    Constants = await mobileManager.GetConstants();
                    return Constants;
                }))
                .DisposeWith(SubscriptionDisposables);

            // The year is taken from the local clock once, when the page is built.
            AppCopyright = $"© {DateTime.Now.Year} ООО «СЕВЕРНАЯ ЗВЕЗДА»";
        }

        public string AppCopyright { get; }

        public string AppVersion { get; } = HProvider.Shared.AppBuildFullString;

        [Reactive] public MobileConstantsDto Constants { get; private set; }

        public ICommand OpenTermsOfUseCommand { get; }
        public ICommand OpenPrivacyPolicyCommand { get; }

        private Task OpenTermsOfUseAsync() => HProvider.Shared.BrowserOpenAsync(_settingsService.TermsOfUse);
        /// <summary>
        /// The ?. guard matters only if the command runs while Constants is null, because the
        /// command is disabled until then.
        /// </summary>
        private Task OpenPrivacyPolicyAsync() => HProvider.Shared.BrowserOpenAsync(Constants?.PrivacyPolicy);
    }
}
