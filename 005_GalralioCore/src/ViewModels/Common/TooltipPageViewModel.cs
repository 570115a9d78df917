/*
 * Runs a step-through tooltip overlay. UpdateData loads the tooltips, the next command runs the
 * current tooltip's own NextCommand and then advances or finishes with Result true, and the close
 * command hides the overlay. Each change of CurrentTooltip, and each next or close action, sends a
 * clickstream event, but only when an analytics type is set. CurrentTooltipIndex is both the
 * 1-based position of the shown tooltip and the array index of the next one.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream;
using Dorvira.Clickstream.Generated.Events;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class TooltipPageViewModel : BaseOverlayVm<TooltipNavigationParameter, bool>
    {
        private TooltipViewModel[] _tooltips;
        private bool _closeFromBackground;
        private string _analyticsType;

        public TooltipPageViewModel()
        {
            // Starts at 1 because UpdateData shows element 0 directly.
            CurrentTooltipIndex = 1;
            NextTooltipCommand = this.CreateCommandFromTask(async () =>
            {
                // Sent before advancing, so the event describes the tooltip being left.
                SendTooltipActionAnalytics("next");
                await (CurrentTooltip?.NextCommand?.ExecuteAsync(null) ?? Task.CompletedTask);
                // With 3 tooltips, index 1 shows [1] and becomes 2, and index 2 shows [2] and
                // becomes 3. After that, 3 >= 3 finishes with Result true.
                if (_tooltips == null || CurrentTooltipIndex >= _tooltips.Length)
                {
                    Result = true;
                    // The hide is not awaited, so the command completes at once.
                    HideAsync().FireAndForget();
                    return;
                }

                // The increment happens before the setter runs. The show event therefore sees the
                // new index, for example 2 for _tooltips[1].
                CurrentTooltip = _tooltips[CurrentTooltipIndex++];
            }, canExecute: null, useIsBusyWrapper: false);
            CloseCommand = this.CreateCommandFromTask<bool>(async (bool fromBackground) =>
            {
                // A background tap (true) is ignored unless the parameter allowed closing from the
                // background. A false argument always closes.
                if (fromBackground && !_closeFromBackground)
                {
                    return;
                }
                SendTooltipActionAnalytics("close");
                await HideAsync();
            }, canExecute: null, useIsBusyWrapper: false);
            this.WhenAnyValue(a => a.CurrentTooltip).Subscribe(HandleCurrentTooltip).DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public TooltipViewModel CurrentTooltip { get; private set; }

        [Reactive]
        public uint CurrentTooltipIndex { get; private set; }

        [Reactive]
        public int TotalTooltips { get; private set; }

        [Reactive]
        public bool MultipleTooltips { get; private set; }

        public ICommand NextTooltipCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        [Reactive]
        public bool Highlight { get; private set; }

        [Reactive]
        public bool Inverted { get; private set; }

        public override void UpdateData(TooltipNavigationParameter parameter)
        {
            // Reset so that closing before the last step reports false.
            Result = false;
            _tooltips = parameter.Tooltips;
            _closeFromBackground = parameter.CloseFromBackground;
            _analyticsType = parameter.AnalyticsType;
            // Tooltips must not be null here.
            TotalTooltips = _tooltips.Length;
            // Setting this raises HandleCurrentTooltip, which sends the show event for the first
            // tooltip. That is why _analyticsType is assigned above first.
            CurrentTooltip = _tooltips.FirstOrDefault();
            Highlight = parameter.Highlight;
            Inverted = parameter.Inverted;
            MultipleTooltips = TotalTooltips > 1;
        }

        private void HandleCurrentTooltip(TooltipViewModel tooltip)
        {
            if (tooltip == null || string.IsNullOrEmpty(_analyticsType))
            {
                return;
            }

            // A tooltip's own AnalyticsIndex takes precedence over the positional index.
            ClickstreamProvider.Instance.Send(new LorvitraTooltipShowV0(tooltip.AnalyticsIndex ?? CurrentTooltipIndex,
                _analyticsType));
        }

        private void SendTooltipActionAnalytics(string type)
        {
            if (CurrentTooltip == null || string.IsNullOrEmpty(_analyticsType))
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraTooltipActionV0(type, CurrentTooltip.AnalyticsIndex ?? CurrentTooltipIndex,
                _analyticsType));
        }
    }
}
