/*
 * A check box with a text label whose Text and IsChecked bindable properties copy each new value
 * into the TitleLabel and CheckBoxValue elements through the change handlers passed to Create. A
 * tap flips IsChecked, and that change reaches the inner check box through the same handler.
 */
namespace Galralio.Views.Controls
{
    using System;
    using Galralio.Extensions.Forms;
    using Xamarin.Forms;
    using BindableObjectExtensions = Galralio.Extensions.Forms.BindableObjectExtensions;

    public partial class CheckBoxWithText
    {
        public static readonly BindableProperty TextProperty = BindableObjectExtensions.Create<string, CheckBoxWithText>(
            nameof(Text),
            v => v.OnTextPropertyChanged,
            null,
            BindingMode.OneTime);

        /// <summary>
        /// Bound two-way, so a tap that flips IsChecked is written back to a bound source; starts
        /// unchecked.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableObjectExtensions.Create<bool, CheckBoxWithText>(
            nameof(IsChecked),
            v => v.OnIsCheckedPropertyChanged,
            false,
            BindingMode.TwoWay);

        public CheckBoxWithText()
        {
            this.InitializeComponent();
        }

        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)this.GetValue(IsCheckedProperty);
            set => this.SetValue(IsCheckedProperty, value);
        }

        private void OnTextPropertyChanged(string oldValue, string newValue)
        {
            this.TitleLabel.Text = newValue;
        }

        private void OnIsCheckedPropertyChanged(bool oldValue, bool newValue)
        {
            this.CheckBoxValue.IsChecked = newValue;
        }

        private void TappedHandle(object sender, EventArgs e)
        {
            // Sets the bindable property rather than CheckBoxValue directly, so the change handler
            // and any two-way binding both see the tap.
            this.IsChecked = !this.IsChecked;
        }
    }
}
