/*
 * Shows a count of checks as a text label with an icon label on one side, or an infinity icon in
 * place of the count. Each of the five bindable properties has a change callback that copies the
 * new value onto child elements declared in the XAML half of the class. The children therefore
 * hold what is shown, and all five properties are declared one-time bound. The constructor puts
 * the children into the state that the Number and IconPlace defaults describe.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class AutotekaChecksCountControl : Grid
    {
        /// <summary>
        /// Defaults to 10, and each change goes to the count label and both icon labels, so all
        /// three keep one size.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableObjectExtensions.Create<double, AutotekaChecksCountControl>(nameof(FontSize),
                c => c.OnFontSizePropertyChanged, 10d, BindingMode.OneTime);

        public static readonly BindableProperty TextColorProperty =
            BindableObjectExtensions.Create<Color, AutotekaChecksCountControl>(nameof(TextColor),
                c => c.OnTextColorPropertyChanged, CoreColors.TextPrimary, BindingMode.OneTime);

        public static readonly BindableProperty NumberProperty =
            BindableObjectExtensions.Create<string, AutotekaChecksCountControl>(nameof(Number),
                c => c.OnNumberPropertyChanged, "0", BindingMode.OneTime);

        /// <summary>
        /// Defaults to Right, which matches the constructor showing only the right icon label.
        /// </summary>
        public static readonly BindableProperty IconPlaceProperty =
            BindableObjectExtensions.Create<ElementPlacementType, AutotekaChecksCountControl>(nameof(IconPlace),
                c => c.OnIconPlaceChanged, ElementPlacementType.Right, BindingMode.OneTime);

        /// <summary>
        /// When true, the count is hidden and the infinity icon is shown instead, whatever Number
        /// holds.
        /// </summary>
        public static readonly BindableProperty IsInfinityProperty =
            BindableObjectExtensions.Create<bool, AutotekaChecksCountControl>(nameof(IsInfinity),
                c => c.OnIsInfinityPropertyChanged, false, BindingMode.OneTime);

        /// <summary>
        /// FontSizeConverter lets XAML give the size either as a number or as a named size.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string Number
        {
            get => (string)GetValue(NumberProperty);
            set => SetValue(NumberProperty, value);
        }

        public ElementPlacementType IconPlace
        {
            get => (ElementPlacementType)GetValue(IconPlaceProperty);
            set => SetValue(IconPlaceProperty, value);
        }

        public bool IsInfinity
        {
            get => (bool)GetValue(IsInfinityProperty);
            set => SetValue(IsInfinityProperty, value);
        }

        public AutotekaChecksCountControl()
        {
            InitializeComponent();

            // Mirrors the "0" default of Number and the Right default of IconPlace, because the
            // callbacks only copy values once a property is set.
            ChecksNumberLabel.Text = "0";

            IconLabelLeft.IsVisible = false;
            IconLabelRight.IsVisible = true;
        }

        private void OnFontSizePropertyChanged(double oldValue, double newValue)
        {
            ChecksNumberLabel.FontSize = newValue;
            IconLabelLeft.FontSize = newValue;
            IconLabelRight.FontSize = newValue;
        }

        private void OnTextColorPropertyChanged(Color oldValue, Color newValue)
        {
            ChecksNumberLabel.TextColor = newValue;
            IconLabelLeft.TextColor = newValue;
            IconLabelRight.TextColor = newValue;

            // InfinityIcon gets its color through the tint effect instead of a TextColor, which
            // keeps it in step with the labels.
            IconTintColorEffect.SetTintColor(InfinityIcon, newValue);
        }

        private void OnNumberPropertyChanged(string oldValue, string newValue)
        {
            ChecksNumberLabel.Text = newValue;
        }

        private void OnIconPlaceChanged(ElementPlacementType oldValue, ElementPlacementType newValue)
        {
            // Both labels are hidden first so that exactly one shows after a Left or Right value.
            // For example, going from Left to Right clears the left label before the right one is
            // shown.
            IconLabelLeft.IsVisible = false;
            IconLabelRight.IsVisible = false;

            if (newValue == ElementPlacementType.Right)
            {
                IconLabelRight.IsVisible = true;
            }
            else if (newValue == ElementPlacementType.Left)
            {
                IconLabelLeft.IsVisible = true;
            }
            else
            {
                // Any other placement throws NotSupportedException carrying the value's name, and
                // by then both icon labels are already hidden.
                throw new System.NotSupportedException(newValue.ToString());
            }
        }

        private void OnIsInfinityPropertyChanged(bool oldvalue, bool newvalue)
        {
            // Only the count label and the infinity icon swap here, so the side icon labels keep
            // the visibility IconPlace gave them.
            ChecksNumberLabel.IsVisible = !newvalue;
            InfinityIcon.IsVisible = newvalue;
        }
    }
}
