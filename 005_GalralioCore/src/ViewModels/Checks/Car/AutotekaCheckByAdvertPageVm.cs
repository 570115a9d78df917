/*
 * Shows a waiting page for an Autoteka check opened from an advert and polls until the report's
 * fate is known. A poll runs right away and then every 5 seconds, but only while the page is
 * appearing. Each poll asks the check manager for the feed's short info and then a Lite preview. A
 * ready preview opens the found-checks page and closes this one, a refusal sets IsError, and an
 * undecided result keeps polling. Prepare must supply the advert id, because polls before it
 * return nothing.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaCheckByAdvertPageVm : BasePageViewModel<AutotekaCheckByAdvertNavigationParameter> 
    {
        private readonly ICheckManager _checkManager;
        /// <summary>
        /// Set only by Prepare; while it is null every poll returns null, so the page keeps polling
        /// without showing anything.
        /// </summary>
        private int? _advertId;

        public AutotekaCheckByAdvertPageVm(ICheckManager checkManager)
        {
            _checkManager = checkManager;
            IDisposable reportReadyCheckSubscription;
            
            GoToChecksCommand = this.CreateCommandFromTask(GoToChecksAsync);
            var reportReadyCheckCommand = this.CreateCommandFromTask<bool?>(CheckReportReadyAsync);
            // StartWith(0L) makes the first poll happen at once instead of after 5 seconds.
            // CombineLatest with IsAppearingObservable plus the Where filter means ticks are
            // dropped while the page is hidden.
            reportReadyCheckSubscription = Observable.Interval(TimeSpan.FromSeconds(5))
                .StartWith(0L)
                .CombineLatest(IsAppearingObservable, (tick, isAppearing) => isAppearing)
                .Where(isAppearing => isAppearing)
                .ToSignal()
                .ObserveOn(RxApp.MainThreadScheduler)
                .InvokeCommand(reportReadyCheckCommand)
                .DisposeWith(SubscriptionDisposables);
            
            // Only true or false results stop polling; null means "not decided yet" and is
            // filtered out. True closes the page after navigation has already happened, and false
            // shows the error state in place.
            reportReadyCheckCommand
                .Where(a =>a.HasValue)
                .Select(a => a.Value)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(a =>
                {
                    reportReadyCheckSubscription.Dispose();
                    if (a)
                    {
                        CloseCommand.InvokeCommand();
                    }
                    else
                    {
                        IsError = true;
                    }
                });
        }
        
        [Reactive]
        public bool IsError { get; private set; }
        
        [Reactive]
        public string MinutesToLoadReport { get; private set; }
        
        public ReactiveCommand<Unit,Unit> GoToChecksCommand { get; }

        public override void Prepare(AutotekaCheckByAdvertNavigationParameter parameter)
        {
            _advertId = parameter?.Data;
        }

        /// <summary>
        /// Tuple meaning: IsCheckReady null means poll again, false means the product or download
        /// is unavailable, and true means a preview exists. For example, if the product is
        /// available, the feed Id is 12 and the preview is non-null but canBeDownloaded is false,
        /// the result is (false, info, preview).
        /// </summary>
        private static async Task<(bool? IsCheckReady, AutotekaFeedDto? FeedDto, AutotekaPreviewDto? Preview)> CheckReportReadyAsync(int? carId, ICheckManager checkManager,
            CancellationToken ct = default)
        {
            if (!carId.HasValue)
            {
                return (null, null, null);
            }
            
            var (info, productIsAvailable) = await checkManager.GetAutotekaFeedShortInfoAsync(carId.Value, ct);
            
            if (!productIsAvailable)
            {
                return (false, info, null);
            }
            
            var feedId = info?.Id;
            
            // The pattern is true for a null id as well as for zero or negative ids.
            if (feedId is not > 0)
            {
                return (null, info, null);
            }

            var (preview, canBeDownloaded) = await checkManager.AutotekaFeedPreviewAsync(
                info.Id,
                Enums.AutotekaCheckType.Lite,
                ct);

            if (!canBeDownloaded)
            {
                return (false, info, preview);
            }
            
            return preview is null
                ? (null, info, preview)
                : (true, info, preview);
        }

        private async Task<bool?> CheckReportReadyAsync(CancellationToken ct)
        {
            var (isCheckReady, info, preview) = await CheckReportReadyAsync(_advertId, _checkManager, ct);

            // Refreshed on every poll, even an undecided one, so the waiting text follows the
            // server's latest estimate.
            MinutesToLoadReport = info?.MinutesToLoadReportText;
            
            if (isCheckReady is null)
            {
                return null;
            }
            
            if (isCheckReady == false)
            {
                return false;
            }
            
            var feedId = info?.Id;
            
            if (feedId is not > 0)
            {
                return null;
            }
            
            
            // Checked before navigating so that a cancelled poll never opens the found-checks
            // page.
            ct.ThrowIfCancellationRequested();
            await NavigationManager.ShowAutotekaFoundChecksPageAsync(new(
                info.Id,
                preview));

            return true;
        }

        private Task GoToChecksAsync() =>
            NavigationManager.ShowCarChecksPageAsync(Enums.ChecksType.Autoteka);
    }
}
