/*
 * Keeps a tappable row, made of a checkbox, an optional color swatch and a text label, in step
 * with bindable properties. Each property's change callback copies the new value onto a child
 * control from the XAML or onto the tap recognizer, so the view keeps no state apart from those
 * controls. Tapping the grid runs SelectCommand with SelectCommandParameter through that
 * recognizer. Setting Color shows or hides the swatch and then moves the label.
 */
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class CheckboxSelectorView : LightGrid
    {
        /// <summary>
        /// Every property defaults to two-way binding. IsChecked starts false and IsCheckboxVisible
        /// starts true, so the checkbox shows until a binding hides it.
        /// </summary>
        public static readonly BindableProperty SelectCommandProperty = BindableObjectExtensions.Create<ICommand, CheckboxSelectorView>(nameof(SelectCommand),
            v => v.SelectCommandPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SelectCommandParameterProperty = BindableObjectExtensions.Create<object, CheckboxSelectorView>(nameof(SelectCommandParameter),
            v => v.SelectCommandParameterPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableObjectExtensions.Create<string, CheckboxSelectorView>(nameof(Text),
            v => v.OnTextPropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsCheckedProperty = BindableObjectExtensions.Create<bool, CheckboxSelectorView>(nameof(IsChecked),
            v => v.OnIsCheckedPropertyChanged, defaultBindingMode: BindingMode.TwoWay, defaultValue: false);

        public static readonly BindableProperty IsCheckboxVisibleProperty = BindableObjectExtensions.Create<bool, CheckboxSelectorView>(nameof(IsCheckboxVisible),
            v => v.OnIsCheckboxVisiblePropertyChanged, defaultBindingMode: BindingMode.TwoWay, defaultValue: true);

        public static readonly BindableProperty ColorProperty = BindableObjectExtensions.Create<string, CheckboxSelectorView>(nameof(ColorProperty),
                v => v.OnColorPropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// Created once in the constructor. The command callbacks only reassign its Command and
        /// CommandParameter, so a new command replaces the old one instead of adding a second
        /// handler.
        /// </summary>
        private readonly TapGestureRecognizer _tapGestureRecognizer;

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsChecked
        {
            get => (bool) GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public bool IsCheckboxVisible
        {
            get => (bool)GetValue(IsCheckboxVisibleProperty);
            set => SetValue(IsCheckboxVisibleProperty, value);
        }

        public ICommand SelectCommand
        {
            get => (ICommand) GetValue(SelectCommandProperty);
            set => SetValue(SelectCommandProperty, value);
        }

        public object SelectCommandParameter
        {
            get => GetValue(SelectCommandParameterProperty);
            set => SetValue(SelectCommandParameterProperty, value);
        }

        public string Color
        {
            get => (string)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public CheckboxSelectorView()
        {
            // Runs before anything else so the named children exist before a property callback
            // touches them.
            InitializeComponent();
            _tapGestureRecognizer = new TapGestureRecognizer();
            GestureRecognizers.Add(_tapGestureRecognizer);
        }

        private void OnTextPropertyChanged(string oldValue, string newValue)
        {
            TextLabel.Text = newValue;
        }

        private void OnIsCheckedPropertyChanged(bool oldValue, bool newValue)
        {
            CheckBox.IsChecked = newValue;
        }

        private void SelectCommandParameterPropertyChanged(object oldValue, object newValue)
        {
            _tapGestureRecognizer.CommandParameter = newValue;
        }

        private void SelectCommandPropertyChanged(ICommand oldValue, ICommand newValue)
        {
            _tapGestureRecognizer.Command = newValue;
        }

        private void OnIsCheckboxVisiblePropertyChanged(bool oldValue, bool newValue)
        {
            CheckBox.IsVisible = newValue;
        }

        /// <summary>
        /// A null or empty value hides the swatch and skips the hex parse. Any other value must
        /// parse as a hex color such as "#FF0000", which shows the swatch with that background.
        /// </summary>
        private void OnColorPropertyChanged(string oldValue, string newValue)
        {
            var isVisible = newValue.IsNotNullOrEmpty();
            ColorBoxView.IsVisible = isVisible;

            if (isVisible)
                ColorBoxView.BackgroundColor = Xamarin.Forms.Color.FromHex(newValue);

            // Called after the visibility change because UpdateTextLabelPosition reads
            // ColorBoxView.IsVisible, not the new value.
            UpdateTextLabelPosition();
        }

        /// <summary>
        /// With the swatch hidden, the label starts at column 0 and spans three columns. With the
        /// swatch shown, it sits alone in column 2, leaving columns 0 and 1 free.
        /// </summary>
        private void UpdateTextLabelPosition()
        {
            if (!ColorBoxView.IsVisible)
            {
                Grid.SetColumn(TextLabel, 0);
                Grid.SetColumnSpan(TextLabel, 3);
            }
            else
            {
                Grid.SetColumn(TextLabel, 2);
                Grid.SetColumnSpan(TextLabel, 1);
            }
        }
    }
}
