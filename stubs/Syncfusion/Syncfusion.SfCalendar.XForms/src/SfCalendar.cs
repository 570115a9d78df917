// Stand-in for Syncfusion.SfCalendar.XForms.SfCalendar: a plain Forms view that holds the selected
// date within its minimum and maximum, with the month and year look settings the app's XAML gives.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    public enum ViewMode
    {
        MonthView,
        YearView
    }

    public enum InlineViewMode
    {
        Inline,
        Agenda
    }

    [Flags]
    public enum CellGridOptions
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(DateTime? date) => DateAdded = date;

        public DateTime? DateAdded { get; }
    }

    /// <summary>
    /// The colours and grid option set here are only stored; no stub code reads them. The real
    /// calendar paints its month view with them.
    /// </summary>
    public class MonthViewSettings : BindableObject
    {
        public static readonly BindableProperty DateSelectionColorProperty = BindableProperty.Create(nameof(DateSelectionColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color DateSelectionColor
        {
            get => (Color)GetValue(DateSelectionColorProperty);
            set => SetValue(DateSelectionColorProperty, value);
        }

        public static readonly BindableProperty TodaySelectionTextColorProperty = BindableProperty.Create(nameof(TodaySelectionTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color TodaySelectionTextColor
        {
            get => (Color)GetValue(TodaySelectionTextColorProperty);
            set => SetValue(TodaySelectionTextColorProperty, value);
        }

        public static readonly BindableProperty SelectedDayTextColorProperty = BindableProperty.Create(nameof(SelectedDayTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color SelectedDayTextColor
        {
            get => (Color)GetValue(SelectedDayTextColorProperty);
            set => SetValue(SelectedDayTextColorProperty, value);
        }

        public static readonly BindableProperty DayHeaderTextColorProperty = BindableProperty.Create(nameof(DayHeaderTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color DayHeaderTextColor
        {
            get => (Color)GetValue(DayHeaderTextColorProperty);
            set => SetValue(DayHeaderTextColorProperty, value);
        }

        public static readonly BindableProperty HeaderBackgroundColorProperty = BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color HeaderBackgroundColor
        {
            get => (Color)GetValue(HeaderBackgroundColorProperty);
            set => SetValue(HeaderBackgroundColorProperty, value);
        }

        public static readonly BindableProperty HeaderTextColorProperty = BindableProperty.Create(nameof(HeaderTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color HeaderTextColor
        {
            get => (Color)GetValue(HeaderTextColorProperty);
            set => SetValue(HeaderTextColorProperty, value);
        }

        public static readonly BindableProperty TodayTextColorProperty = BindableProperty.Create(nameof(TodayTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color TodayTextColor
        {
            get => (Color)GetValue(TodayTextColorProperty);
            set => SetValue(TodayTextColorProperty, value);
        }

        public static readonly BindableProperty TodayBorderColorProperty = BindableProperty.Create(nameof(TodayBorderColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color TodayBorderColor
        {
            get => (Color)GetValue(TodayBorderColorProperty);
            set => SetValue(TodayBorderColorProperty, value);
        }

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public static readonly BindableProperty TodaySelectionBackgroundColorProperty = BindableProperty.Create(nameof(TodaySelectionBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color TodaySelectionBackgroundColor
        {
            get => (Color)GetValue(TodaySelectionBackgroundColorProperty);
            set => SetValue(TodaySelectionBackgroundColorProperty, value);
        }

        public static readonly BindableProperty CurrentMonthTextColorProperty = BindableProperty.Create(nameof(CurrentMonthTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color CurrentMonthTextColor
        {
            get => (Color)GetValue(CurrentMonthTextColorProperty);
            set => SetValue(CurrentMonthTextColorProperty, value);
        }

        public static readonly BindableProperty PreviousMonthTextColorProperty = BindableProperty.Create(nameof(PreviousMonthTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color PreviousMonthTextColor
        {
            get => (Color)GetValue(PreviousMonthTextColorProperty);
            set => SetValue(PreviousMonthTextColorProperty, value);
        }

        public static readonly BindableProperty DayHeaderBackgroundColorProperty = BindableProperty.Create(nameof(DayHeaderBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color DayHeaderBackgroundColor
        {
            get => (Color)GetValue(DayHeaderBackgroundColorProperty);
            set => SetValue(DayHeaderBackgroundColorProperty, value);
        }

        public static readonly BindableProperty PreviousMonthBackgroundColorProperty = BindableProperty.Create(nameof(PreviousMonthBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color PreviousMonthBackgroundColor
        {
            get => (Color)GetValue(PreviousMonthBackgroundColorProperty);
            set => SetValue(PreviousMonthBackgroundColorProperty, value);
        }

        public static readonly BindableProperty CurrentMonthBackgroundColorProperty = BindableProperty.Create(nameof(CurrentMonthBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color CurrentMonthBackgroundColor
        {
            get => (Color)GetValue(CurrentMonthBackgroundColorProperty);
            set => SetValue(CurrentMonthBackgroundColorProperty, value);
        }

        public static readonly BindableProperty DisabledBackgroundColorProperty = BindableProperty.Create(nameof(DisabledBackgroundColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color DisabledBackgroundColor
        {
            get => (Color)GetValue(DisabledBackgroundColorProperty);
            set => SetValue(DisabledBackgroundColorProperty, value);
        }

        public static readonly BindableProperty DisabledTextColorProperty = BindableProperty.Create(nameof(DisabledTextColor), typeof(Color), typeof(MonthViewSettings), Color.Default);

        public Color DisabledTextColor
        {
            get => (Color)GetValue(DisabledTextColorProperty);
            set => SetValue(DisabledTextColorProperty, value);
        }

        public static readonly BindableProperty CellGridOptionsProperty = BindableProperty.Create(nameof(CellGridOptions), typeof(CellGridOptions), typeof(MonthViewSettings), CellGridOptions.None);

        public CellGridOptions CellGridOptions
        {
            get => (CellGridOptions)GetValue(CellGridOptionsProperty);
            set => SetValue(CellGridOptionsProperty, value);
        }
    }

    /// <summary>
    /// These year view settings are likewise only stored, with nothing in the stub reading them.
    /// The real calendar applies them when it draws its year view.
    /// </summary>
    public class YearViewSettings : BindableObject
    {
        public static readonly BindableProperty LayoutBackgroundProperty = BindableProperty.Create(nameof(LayoutBackground), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color LayoutBackground
        {
            get => (Color)GetValue(LayoutBackgroundProperty);
            set => SetValue(LayoutBackgroundProperty, value);
        }

        public static readonly BindableProperty DateTextColorProperty = BindableProperty.Create(nameof(DateTextColor), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color DateTextColor
        {
            get => (Color)GetValue(DateTextColorProperty);
            set => SetValue(DateTextColorProperty, value);
        }

        public static readonly BindableProperty HeaderBackgroundProperty = BindableProperty.Create(nameof(HeaderBackground), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color HeaderBackground
        {
            get => (Color)GetValue(HeaderBackgroundProperty);
            set => SetValue(HeaderBackgroundProperty, value);
        }

        public static readonly BindableProperty YearHeaderTextColorProperty = BindableProperty.Create(nameof(YearHeaderTextColor), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color YearHeaderTextColor
        {
            get => (Color)GetValue(YearHeaderTextColorProperty);
            set => SetValue(YearHeaderTextColorProperty, value);
        }

        public static readonly BindableProperty MonthHeaderBackgroundProperty = BindableProperty.Create(nameof(MonthHeaderBackground), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color MonthHeaderBackground
        {
            get => (Color)GetValue(MonthHeaderBackgroundProperty);
            set => SetValue(MonthHeaderBackgroundProperty, value);
        }

        public static readonly BindableProperty MonthLayoutBackgroundProperty = BindableProperty.Create(nameof(MonthLayoutBackground), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color MonthLayoutBackground
        {
            get => (Color)GetValue(MonthLayoutBackgroundProperty);
            set => SetValue(MonthLayoutBackgroundProperty, value);
        }

        public static readonly BindableProperty MonthHeaderTextColorProperty = BindableProperty.Create(nameof(MonthHeaderTextColor), typeof(Color), typeof(YearViewSettings), Color.Default);

        public Color MonthHeaderTextColor
        {
            get => (Color)GetValue(MonthHeaderTextColorProperty);
            set => SetValue(MonthHeaderTextColorProperty, value);
        }
    }

    /// <summary>
    /// The stub sets no Content, so nothing is drawn and a date changes only when code or a binding
    /// sets SelectedDate. The real calendar draws its month or year grid and lets the user tap a
    /// date.
    /// </summary>
    public class SfCalendar : ContentView
    {
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfCalendar), null, BindingMode.TwoWay,
            coerceValue: (b, v) => ((SfCalendar)b).Clamp((DateTime?)v),
            propertyChanged: (b, o, n) => ((SfCalendar)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs((DateTime?)n)));

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime), typeof(SfCalendar), DateTime.MinValue);

        public DateTime MinDate
        {
            get => (DateTime)GetValue(MinDateProperty);
            set => SetValue(MinDateProperty, value);
        }

        public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(nameof(MaxDate), typeof(DateTime), typeof(SfCalendar), DateTime.MaxValue);

        public DateTime MaxDate
        {
            get => (DateTime)GetValue(MaxDateProperty);
            set => SetValue(MaxDateProperty, value);
        }

        public static readonly BindableProperty ViewModeProperty = BindableProperty.Create(nameof(ViewMode), typeof(ViewMode), typeof(SfCalendar), ViewMode.MonthView);

        public ViewMode ViewMode
        {
            get => (ViewMode)GetValue(ViewModeProperty);
            set => SetValue(ViewModeProperty, value);
        }

        public static readonly BindableProperty InlineViewModeProperty = BindableProperty.Create(nameof(InlineViewMode), typeof(InlineViewMode), typeof(SfCalendar), InlineViewMode.Inline);

        public InlineViewMode InlineViewMode
        {
            get => (InlineViewMode)GetValue(InlineViewModeProperty);
            set => SetValue(InlineViewModeProperty, value);
        }

        public static readonly BindableProperty ShowInlineEventsProperty = BindableProperty.Create(nameof(ShowInlineEvents), typeof(bool), typeof(SfCalendar), false);

        public bool ShowInlineEvents
        {
            get => (bool)GetValue(ShowInlineEventsProperty);
            set => SetValue(ShowInlineEventsProperty, value);
        }

        public static readonly BindableProperty MaximumEventIndicatorCountProperty = BindableProperty.Create(nameof(MaximumEventIndicatorCount), typeof(int), typeof(SfCalendar), 3);

        public int MaximumEventIndicatorCount
        {
            get => (int)GetValue(MaximumEventIndicatorCountProperty);
            set => SetValue(MaximumEventIndicatorCountProperty, value);
        }

        public static readonly BindableProperty LocaleProperty = BindableProperty.Create(nameof(Locale), typeof(CultureInfo), typeof(SfCalendar), CultureInfo.CurrentCulture);

        public CultureInfo Locale
        {
            get => (CultureInfo)GetValue(LocaleProperty);
            set => SetValue(LocaleProperty, value);
        }

        public static readonly BindableProperty MonthViewSettingsProperty = BindableProperty.Create(nameof(MonthViewSettings), typeof(MonthViewSettings), typeof(SfCalendar), null);

        public MonthViewSettings MonthViewSettings
        {
            get => (MonthViewSettings)GetValue(MonthViewSettingsProperty);
            set => SetValue(MonthViewSettingsProperty, value);
        }

        public static readonly BindableProperty YearViewSettingsProperty = BindableProperty.Create(nameof(YearViewSettings), typeof(YearViewSettings), typeof(SfCalendar), null);

        public YearViewSettings YearViewSettings
        {
            get => (YearViewSettings)GetValue(YearViewSettingsProperty);
            set => SetValue(YearViewSettingsProperty, value);
        }

        DateTime? Clamp(DateTime? date)
        {
            if (date == null)
            {
                return null;
            }

            if (date.Value < MinDate)
            {
                return MinDate;
            }

            return date.Value > MaxDate ? MaxDate : date;
        }
    }
}
