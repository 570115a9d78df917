// Stand-in for Syncfusion.XForms.Pickers.SfTimePicker: a plain Forms view holding the picked time
// and the look settings the app's XAML gives it.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public enum TimeFormat
    {
        HH_mm,
        HH_mm_ss,
        hh_mm_tt,
        hh_mm_ss_tt,
        H_mm,
        h_mm_tt
    }

    public class TimeChangedEventArgs : EventArgs
    {
        public TimeChangedEventArgs(TimeSpan oldValue, TimeSpan newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TimeSpan OldValue { get; }

        public TimeSpan NewValue { get; }
    }

    /// <summary>
    /// The stub sets no Content, so no picker is shown and Time changes only from code or a
    /// binding. TimeChanged still fires on each such change. The real control shows a picker the
    /// user scrolls to choose a time.
    /// </summary>
    public class SfTimePicker : ContentView
    {
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(nameof(Time), typeof(TimeSpan), typeof(SfTimePicker), TimeSpan.Zero, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfTimePicker)b).TimeChanged?.Invoke(b, new TimeChangedEventArgs((TimeSpan)o, (TimeSpan)n)));
        public static readonly BindableProperty FormatProperty = BindableProperty.Create(nameof(Format), typeof(TimeFormat), typeof(SfTimePicker), TimeFormat.HH_mm);
        public static readonly BindableProperty ShowHeaderProperty = BindableProperty.Create(nameof(ShowHeader), typeof(bool), typeof(SfTimePicker), true);
        public static readonly BindableProperty ShowColumnHeaderProperty = BindableProperty.Create(nameof(ShowColumnHeader), typeof(bool), typeof(SfTimePicker), false);
        public static readonly BindableProperty SelectedItemFontSizeProperty = BindableProperty.Create(nameof(SelectedItemFontSize), typeof(double), typeof(SfTimePicker), 16d);
        public static readonly BindableProperty UnselectedItemFontSizeProperty = BindableProperty.Create(nameof(UnselectedItemFontSize), typeof(double), typeof(SfTimePicker), 16d);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfTimePicker), Color.Default);
        public static readonly BindableProperty SelectedItemTextColorProperty = BindableProperty.Create(nameof(SelectedItemTextColor), typeof(Color), typeof(SfTimePicker), Color.Default);
        public static readonly BindableProperty UnselectedItemTextColorProperty = BindableProperty.Create(nameof(UnselectedItemTextColor), typeof(Color), typeof(SfTimePicker), Color.Default);

        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        public TimeSpan Time
        {
            get => (TimeSpan)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        public TimeFormat Format
        {
            get => (TimeFormat)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }

        public bool ShowHeader
        {
            get => (bool)GetValue(ShowHeaderProperty);
            set => SetValue(ShowHeaderProperty, value);
        }

        public bool ShowColumnHeader
        {
            get => (bool)GetValue(ShowColumnHeaderProperty);
            set => SetValue(ShowColumnHeaderProperty, value);
        }

        public double SelectedItemFontSize
        {
            get => (double)GetValue(SelectedItemFontSizeProperty);
            set => SetValue(SelectedItemFontSizeProperty, value);
        }

        public double UnselectedItemFontSize
        {
            get => (double)GetValue(UnselectedItemFontSizeProperty);
            set => SetValue(UnselectedItemFontSizeProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color SelectedItemTextColor
        {
            get => (Color)GetValue(SelectedItemTextColorProperty);
            set => SetValue(SelectedItemTextColorProperty, value);
        }

        public Color UnselectedItemTextColor
        {
            get => (Color)GetValue(UnselectedItemTextColorProperty);
            set => SetValue(UnselectedItemTextColorProperty, value);
        }
    }
}
