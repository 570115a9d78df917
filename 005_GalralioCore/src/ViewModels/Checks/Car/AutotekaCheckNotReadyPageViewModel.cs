/*
 * Keeps a "report not ready" page polling every 5 seconds for an Autoteka report to become
 * viewable. Each tick runs CheckReportReadyCommand on the main thread, and the command reads the
 * report id given in Prepare. Once the report is ready, polling stops, the ready page opens with
 * the report, and this page closes.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaCheckNotReadyPageViewModel : BasePageViewModel<AutotekaCheckNotReadyPageNavigationParameter>
    {
        private readonly ICheckManager _checkManager;
        private AutotekaCheckNotReadyPageNavigationParameter _parameter;
        /// <summary>
        /// Also added to SubscriptionDisposables. It is disposed here as soon as a ready report is
        /// found, so no further ticks fire while navigating.
        /// </summary>
        private readonly IDisposable _reportReadyCheckSubscription;

        public AutotekaCheckNotReadyPageViewModel(ICheckManager checkManager)
        {
            _checkManager = checkManager;
            BackToChecksCommand = this.CreateCommandFromTask(BackToChecksAsync);
            CheckReportReadyCommand = this.CreateCommandFromTask(CheckReportReadyAsync);
            _reportReadyCheckSubscription = Observable.Interval(TimeSpan.FromSeconds(5))
                .ToSignal()
                .ObserveOn(RxApp.MainThreadScheduler)
                .InvokeCommand(CheckReportReadyCommand)
                .DisposeWith(SubscriptionDisposables);
        }
        
        public ICommand BackToChecksCommand { get; }
        public ICommand CheckReportReadyCommand { get; }

        public override void Prepare(AutotekaCheckNotReadyPageNavigationParameter parameter)
        {
            _parameter = parameter;
        }

        private Task BackToChecksAsync() =>
            CloseAsync();

        private async Task CheckReportReadyAsync(CancellationToken ct)
        {
            // A missing id or an id of 0 makes every tick a no-op, so polling keeps running
            // without contacting the manager.
            if (_parameter?.ReportId is null or 0)
            {
                return;
            }

            ct.ThrowIfCancellationRequested();
            var historyItem = await _checkManager.AutotekaReportResultAsync(_parameter.ReportId.Value,
                ct: ct);
            
            // A missing result or a report that is not yet viewable just waits for the next tick.
            if (historyItem is null || !historyItem.ReportReadyForView())
            {
                return;
            }
            
            ct.ThrowIfCancellationRequested();
            _reportReadyCheckSubscription?.Dispose();
            // FromPreCheck falls back to false when no parameter was given.
            await NavigationManager.ShowAutotekaCheckReadyPageAsync(new AutotekaCheckReadyPageNavigationParameter(historyItem, _parameter?.FromPreCheck ?? false));
            CloseCommand.InvokeCommand();
        }
    }
}
