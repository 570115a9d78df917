/*
 * A reusable Xamarin.Forms control that shows a title, a text value and an order button, driven by
 * four bindable properties. Each property's change handler copies the new value onto a named child
 * from the XAML, so the children change only when a property's value is set. TextColorProperty
 * feeds both labels, and OrderCommandProperty is registered with BindingMode.OneTime.
 */
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpCall : LightGrid
    {
        /// <summary>
        /// The selector picks which handler of the changed HelpCall receives the old and new
        /// values.
        /// </summary>
        public static BindableProperty TitleProperty =
            BindableObjectExtensions.Create<string, HelpCall>(nameof(Title),
                v => v.OnTitlePropertyChanged);

        public static BindableProperty TextProperty =
            BindableObjectExtensions.Create<string, HelpCall>(nameof(Text),
                v => v.OnTextPropertyChanged);

        public static BindableProperty TextColorProperty =
            BindableObjectExtensions.Create<Color, HelpCall>(nameof(TextColor),
                v => v.OnTextColorPropertyChanged);

        public static BindableProperty OrderCommandProperty =
            BindableObjectExtensions.Create<ICommand, HelpCall>(nameof(OrderCommand),
                v => v.OnOrderCommandPropertyChanged, null, BindingMode.OneTime);

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color) GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ICommand OrderCommand
        {
            get => (ICommand) GetValue(OrderCommandProperty);
            set => SetValue(OrderCommandProperty, value);
        }

        /// <summary>
        /// InitializeComponent creates the labels and button that the handlers write to, so it must
        /// run before any property is set.
        /// </summary>
        public HelpCall()
        {
            InitializeComponent();
        }

        private void OnTitlePropertyChanged(string oldvalue, string newvalue)
        {
            TitleValueLabel.Text = newvalue;
        }

        private void OnTextPropertyChanged(string oldvalue, string newvalue)
        {
            ValueLabel.Text = newvalue;
        }

        /// <summary>
        /// A single colour styles both labels, keeping the title and the value alike.
        /// </summary>
        private void OnTextColorPropertyChanged(Color oldvalue, Color newvalue)
        {
            ValueLabel.TextColor = newvalue;
            TitleValueLabel.TextColor = newvalue;
        }

        /// <summary>
        /// Setting null clears the button's command.
        /// </summary>
        private void OnOrderCommandPropertyChanged(ICommand oldvalue, ICommand newvalue)
        {
            OrderButton.Command = newvalue;
        }
    }
}
