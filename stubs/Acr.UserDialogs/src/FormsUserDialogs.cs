// Stand-in for Acr.UserDialogs: the default IUserDialogs, which shows each dialog with the page
// dialogs of Xamarin.Forms (DisplayAlert, DisplayActionSheet, DisplayPromptAsync) on the page on top.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public class FormsUserDialogs : IUserDialogs
    {
        private const string DateFormat = "dd.MM.yyyy";

        private static Page CurrentPage
        {
            get
            {
                var page = Application.Current?.MainPage
                           ?? throw new InvalidOperationException("No Xamarin.Forms page is shown to raise a dialog on.");
                return page.Navigation?.ModalStack?.LastOrDefault() ?? page;
            }
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            CurrentPage.DisplayAlert(title, message, okText ?? "Ok");

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            CurrentPage.DisplayAlert(title, message, okText ?? "Ok", cancelText ?? "Cancel");

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons) =>
            CurrentPage.DisplayActionSheet(title, cancel, destructive, buttons ?? Array.Empty<string>());

        public async Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            // Password gets the default keyboard and no masking, unlike Acr.UserDialogs; every
            // method here ignores cancelToken, which the library uses to dismiss the dialog.
            var keyboard = config.InputType switch
            {
                InputType.Number => Keyboard.Numeric,
                InputType.Email => Keyboard.Email,
                InputType.Phone => Keyboard.Telephone,
                _ => Keyboard.Default
            };
            var text = await CurrentPage.DisplayPromptAsync(
                config.Title, config.Message, config.OkText, config.CancelText,
                maxLength: config.MaxLength ?? -1, keyboard: keyboard, initialValue: config.Text ?? string.Empty);
            // DisplayPromptAsync gives null when the prompt is cancelled.
            return new PromptResult(text != null, text ?? string.Empty);
        }

        /// <summary>
        /// Dates are typed as dd.MM.yyyy text rather than picked as in Acr.UserDialogs; unparsable
        /// or out-of-range text gives a result that is not Ok.
        /// </summary>
        public async Task<DatePromptResult> DatePromptAsync(DatePromptConfig config, CancellationToken? cancelToken = null)
        {
            var selected = config.SelectedDate ?? DateTime.Today;
            var text = await CurrentPage.DisplayPromptAsync(
                config.Title, DateFormat, config.OkText, config.CancelText,
                placeholder: DateFormat, initialValue: selected.ToString(DateFormat, CultureInfo.InvariantCulture));

            if (text == null
                || !DateTime.TryParseExact(text.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                || (config.MinimumDate.HasValue && date < config.MinimumDate.Value.Date)
                || (config.MaximumDate.HasValue && date > config.MaximumDate.Value.Date))
            {
                return new DatePromptResult(false, selected);
            }

            return new DatePromptResult(true, date);
        }
    }
}
