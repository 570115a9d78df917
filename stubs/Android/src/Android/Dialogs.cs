// Stand-in for the dialogs of Mono.Android that the app raises itself: Android.App.Dialog,
// AlertDialog, DatePickerDialog, TimePickerDialog and Android.Widget.DatePicker. No pixels: a shown
// picker asks for its value with a Xamarin.Forms prompt on the page on top, so whatever answers the
// app's dialogs answers it; cancelling the prompt cancels the picker, as its cancel button does.
using System;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
	public enum DialogButtonType
	{
		Neutral = -3,
		Negative = -2,
		Positive = -1,
	}
}

namespace Android.Views
{
	public sealed partial class Window
	{
		public Drawable BackgroundDrawable { get; private set; }
		public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;
	}
}

namespace Android.App
{
	public partial class Dialog : Java.Lang.Object
	{
		public Dialog(Context context) { Context = context; }

		public Context Context { get; }
		public Window Window { get; } = new Window();
		public string Title { get; private set; }
		public bool IsShowing { get; private set; }

		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;

		public void SetTitle(string title) => Title = title;

		/// <summary>The dialog appears after the current message, as Android draws it, so what is set on it right after Show is on it.</summary>
		public void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			new Handler(Looper.MainLooper).Post(OnShown);
		}

		protected virtual void OnShown() { }

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public void Cancel()
		{
			if (!IsShowing)
				return;
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}
	}

	public partial class AlertDialog : Dialog
	{
		readonly Button positive;
		readonly Button negative;

		protected AlertDialog(Context context) : base(context)
		{
			positive = new Button(context) { Text = "OK" };
			negative = new Button(context) { Text = "Cancel" };
		}

		public Button GetButton(int whichButton) => whichButton switch {
			(int)DialogButtonType.Positive => positive,
			(int)DialogButtonType.Negative => negative,
			_ => null,
		};

		/// <summary>Asks for the picker's value on the page on top; a cancelled prompt cancels the dialog.</summary>
		protected async void Ask(string format, string value, Action<string> answered)
		{
			var page = Xamarin.Forms.Application.Current?.MainPage;
			page = page?.Navigation?.ModalStack?.LastOrDefault() ?? page;
			var text = page == null ? null : await page.DisplayPromptAsync(Title, format, positive.Text, negative.Text, format, initialValue: value);
			if (!IsShowing)
				return;
			if (text == null) {
				Cancel();
				return;
			}
			Dismiss();
			answered(text.Trim());
		}
	}

	public partial class DatePickerDialog : AlertDialog
	{
		const string Format = "dd.MM.yyyy";
		readonly EventHandler<DateSetEventArgs> callBack;

		public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
		{
			this.callBack = callBack;
			DatePicker = new DatePicker(context);
			DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
		}

		public DatePicker DatePicker { get; }

		/// <summary>A text that is no date leaves the picker where it was, as a picker can only hold a date.</summary>
		protected override void OnShown() =>
			Ask(Format, DatePicker.DateTime.ToString(Format, CultureInfo.InvariantCulture), text => {
				if (System.DateTime.TryParseExact(text, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
					DatePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
				callBack?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
			});

		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs(DatePicker view, int year, int monthOfYear, int dayOfMonth)
			{
				View = view;
				Year = year;
				MonthOfYear = monthOfYear;
				DayOfMonth = dayOfMonth;
			}

			public DatePicker View { get; }
			public int Year { get; }
			public int MonthOfYear { get; }
			public int DayOfMonth { get; }
			public System.DateTime Date => new System.DateTime(Year, MonthOfYear + 1, DayOfMonth);
		}
	}

	public partial class TimePickerDialog : AlertDialog
	{
		const string Format = "HH:mm";
		readonly EventHandler<TimeSetEventArgs> callBack;
		int hourOfDay;
		int minute;

		public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
		{
			this.callBack = callBack;
			this.hourOfDay = hourOfDay;
			this.minute = minute;
		}

		/// <summary>A text that is no time leaves the picker where it was.</summary>
		protected override void OnShown() =>
			Ask(Format, $"{hourOfDay:00}:{minute:00}", text => {
				if (System.DateTime.TryParseExact(text, "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time)) {
					hourOfDay = time.Hour;
					minute = time.Minute;
				}
				callBack?.Invoke(this, new TimeSetEventArgs(hourOfDay, minute));
			});

		public class TimeSetEventArgs : EventArgs
		{
			public TimeSetEventArgs(int hourOfDay, int minute)
			{
				HourOfDay = hourOfDay;
				Minute = minute;
			}

			public int HourOfDay { get; }
			public int Minute { get; }
		}
	}
}

namespace Android.Widget
{
	/// <summary>Holds a date (month counted from 0) kept between MinDate and MaxDate (milliseconds since 1970, local time).</summary>
	public partial class DatePicker : FrameLayout
	{
		System.DateTime date = System.DateTime.Today;

		public DatePicker(Context context) : base(context) { }

		long minDate = long.MinValue;
		long maxDate = long.MaxValue;

		/// <summary>Setting a bound moves a date outside it onto it, as the picker does.</summary>
		public long MinDate
		{
			get => minDate;
			set { minDate = value; UpdateDate(Year, Month, DayOfMonth); }
		}

		public long MaxDate
		{
			get => maxDate;
			set { maxDate = value; UpdateDate(Year, Month, DayOfMonth); }
		}

		public int Year => date.Year;
		public int Month => date.Month - 1;
		public int DayOfMonth => date.Day;
		public System.DateTime DateTime => date;

		public void UpdateDate(int year, int month, int dayOfMonth)
		{
			var value = new System.DateTime(year, month + 1, dayOfMonth);
			if (MinDate != long.MinValue && value < Local(MinDate))
				value = Local(MinDate);
			if (MaxDate != long.MaxValue && value > Local(MaxDate))
				value = Local(MaxDate);
			date = value;
		}

		static System.DateTime Local(long milliseconds) => DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).LocalDateTime.Date;
	}
}
