/*
 * Lets the user set a reminder moment for a status, either with separate date and time prompts or,
 * when timeout options are shown, by toggling a preset span. Both paths and any caller of Deadline
 * work on the same two properties, Date and Time, which Deadline joins on read and splits on
 * write.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// Date and time of a reminder for a status. The date and the time are picked apart and make
    /// up Deadline together; with timeout options shown, picking one sets Deadline that far from now.
    /// </summary>
    public class AdvertStatusWithDeadlineViewModel : BaseItemViewModel, IAdvertStatusDetail
    {
        private readonly IPlatformDateTimeHelper _dateTimeHelper;

        public AdvertStatusWithDeadlineViewModel(IPlatformDateTimeHelper dateTimeHelper, FavoriteAdvertStatusType statusType,
            bool showDeadlineTimeoutOptions, string dateTitle)
        {
            _dateTimeHelper = dateTimeHelper;
            StatusType = statusType;
            ShowDeadlineTimeoutOptions = showDeadlineTimeoutOptions;
            DateTitle = dateTitle;
            SelectDateCommand = this.CreateCommandFromTask(SelectDateAsync);
            SelectTimeCommand = this.CreateCommandFromTask(SelectTimeAsync);

            // Without the flag DealineTimeoutOptions stays null, so a view should check
            // ShowDeadlineTimeoutOptions before using it.
            if (showDeadlineTimeoutOptions)
            {
                // Labels come from TotalHours: 1 h and 3 h give the hours label with "1" and "3",
                // while one day gives 24, fails the under-24 test and gets the one-day label.
                DealineTimeoutOptions = new ToggleControlViewModel<TimeSpan>(string.Empty,
                    new[] { TimeSpan.FromHours(1), TimeSpan.FromHours(3), TimeSpan.FromDays(1) },
                    func: span => span.TotalHours < 24 ? $"Через {span.TotalHours:0} ч" : "Через сутки");
                // Deselecting is allowed, and the Where drops the null or unselected item that
                // follows, so clearing the option keeps the last Deadline; a picked span is
                // measured from the moment of the pick and is not refreshed later.
                DealineTimeoutOptions.CanDeselectAll = true;
                DealineTimeoutOptions
                    .WhenAnyValue(o => o.SelectedItem)
                    .Where(item => item is { IsSelected: true })
                    .Subscribe(item => Deadline = DateTime.Now.Add(item.Item));
            }
        }

        public FavoriteAdvertStatusType StatusType { get; }

        public string DateTitle { get; }

        public bool ShowDeadlineTimeoutOptions { get; }

        public ToggleControlViewModel<TimeSpan> DealineTimeoutOptions { get; }

        public ReactiveCommand<Unit, Unit> SelectDateCommand { get; }

        public ReactiveCommand<Unit, Unit> SelectTimeCommand { get; }

        [Reactive] public DateTime? Date { get; private set; }

        [Reactive] public DateTime? Time { get; private set; }

        public DateTime? Deadline
        {
            // A null Date gives null and a null Time counts as midnight; only Time's time of day
            // is read, so a Time taken on an earlier day still combines correctly.
            get => Date?.Date.Add(Time?.TimeOfDay ?? TimeSpan.Zero);
            set
            {
                Date = value?.Date;
                Time = value;
            }
        }

        private async Task SelectDateAsync()
        {
            var result = await _dateTimeHelper.DatePromptAsync(new DatePromptConfigNew
            {
                Title = DateTitle,
                SelectedDate = Date ?? DateTime.Today,
                MinimumDate = DateTime.Today
            });

            // A null result or a result that is not Ok, as after cancelling, keeps the earlier
            // Date.
            if (result?.Ok == true)
                Date = result.SelectedDate.Date;
        }

        private async Task SelectTimeAsync()
        {
            var result = await _dateTimeHelper.TimePromptAsync(new TimePromptConfigNew
            {
                Title = DateTitle,
                SelectedTime = Time?.TimeOfDay ?? DateTime.Now.TimeOfDay
            });

            // Today's date only carries the picked time; Deadline reads just the time of day.
            if (result?.Ok == true)
                Time = DateTime.Today.Add(result.SelectedTime);
        }
    }
}
