// Stand-in for Acr.UserDialogs: the prompt settings and results the app uses.
using System;

namespace Acr.UserDialogs
{
    /// <summary>
    /// Acr.UserDialogs's InputType has more values, such as Name and Url, than the five this stub
    /// defines.
    /// </summary>
    public enum InputType
    {
        Default,
        Number,
        Password,
        Email,
        Phone
    }

    public enum iOSPickerStyle
    {
        Auto,
        Compact,
        Inline,
        Wheels
    }

    /// <summary>
    /// The library's PromptConfig also has a placeholder and action callbacks, which this stub
    /// lacks.
    /// </summary>
    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Text { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public int? MaxLength { get; set; }
        public InputType InputType { get; set; } = InputType.Default;
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
    }

    public class DatePromptConfig
    {
        public string Title { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public DateTime? SelectedDate { get; set; }
        public DateTime? MinimumDate { get; set; }
        public DateTime? MaximumDate { get; set; }
        public iOSPickerStyle iOSPickerStyle { get; set; }
    }

    public class DatePromptResult
    {
        public DatePromptResult(bool ok, DateTime selectedDate)
        {
            Ok = ok;
            SelectedDate = selectedDate;
        }

        public bool Ok { get; }
        public DateTime SelectedDate { get; }
    }

    public class TimePromptConfig
    {
        public string Title { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public TimeSpan? SelectedTime { get; set; }
    }

    public class TimePromptResult
    {
        public TimePromptResult(bool ok, TimeSpan selectedTime)
        {
            Ok = ok;
            SelectedTime = selectedTime;
        }

        public bool Ok { get; }
        public TimeSpan SelectedTime { get; }
    }
}
