using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Extensions;
using Xamarin.Forms.Internals;
using Color = System.Drawing.Color;

namespace Galralio.Droid.Services
{
    /// <summary>
    /// Date and time prompts as Android's picker dialogs, with the config's title, button texts and
    /// colours. Back, the cancel button or the token gives a result that is not Ok and holds the
    /// value the prompt started with.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PlatformDateTimeHelper : IPlatformDateTimeHelper
    {
        public Task<DatePromptResult> DatePromptAsync(DatePromptConfigNew config, CancellationToken? cancelToken = null)
        {
            var selected = config.SelectedDate ?? DateTime.Today;
            var result = new TaskCompletionSource<DatePromptResult>();
            // The dialog counts months from 0.
            var dialog = new DatePickerDialog(MainActivity.CurrentActivity,
                (_, e) => result.TrySetResult(new DatePromptResult(true, e.Date)),
                selected.Year, selected.Month - 1, selected.Day);

            if (config.MinimumDate is { } minimumDate)
                dialog.DatePicker.MinDate = new DateTimeOffset(minimumDate.Date).ToUnixTimeMilliseconds();

            if (config.MaximumDate is { } maximumDate)
                dialog.DatePicker.MaxDate = new DateTimeOffset(maximumDate.Date).ToUnixTimeMilliseconds();

            Show(dialog, config.Title, config.OkText, config.CancelText, config.OkTextColor, config.CancelTextColor,
                config.BackgroundColor, () => result.TrySetResult(new DatePromptResult(false, selected)), cancelToken);
            return result.Task;
        }

        public Task<TimePromptResult> TimePromptAsync(TimePromptConfigNew config, CancellationToken? cancelToken = null)
        {
            var selected = config.SelectedTime ?? DateTime.Now.TimeOfDay;
            var result = new TaskCompletionSource<TimePromptResult>();
            var dialog = new TimePickerDialog(MainActivity.CurrentActivity,
                (_, e) => result.TrySetResult(new TimePromptResult(true, new TimeSpan(e.HourOfDay, e.Minute, 0))),
                selected.Hours, selected.Minutes, true);

            Show(dialog, config.Title, config.OkText, config.CancelText, config.OkTextColor, config.CancelTextColor,
                config.BackgroundColor, () => result.TrySetResult(new TimePromptResult(false, selected)), cancelToken);
            return result.Task;
        }

        /// <summary>
        /// The picker's cancel button cancels the dialog, so one handler covers it and back. The
        /// buttons exist once the dialog is shown.
        /// </summary>
        private static void Show(AlertDialog dialog, string title, string okText, string cancelText, Color okTextColor,
            Color cancelTextColor, Color backgroundColor, Action cancelled, CancellationToken? cancelToken)
        {
            dialog.SetTitle(title);
            dialog.CancelEvent += (_, _) => cancelled();
            dialog.Show();

            var okButton = dialog.GetButton((int)DialogButtonType.Positive);
            okButton.Text = okText;
            okButton.SetTextColor(okTextColor.ToPlatform());

            var cancelButton = dialog.GetButton((int)DialogButtonType.Negative);
            cancelButton.Text = cancelText;
            cancelButton.SetTextColor(cancelTextColor.ToPlatform());

            dialog.Window?.SetBackgroundDrawable(new ColorDrawable(backgroundColor.ToPlatform()));
            cancelToken?.Register(() => Xamarin.Forms.Device.BeginInvokeOnMainThread(dialog.Cancel));
        }
    }
}
