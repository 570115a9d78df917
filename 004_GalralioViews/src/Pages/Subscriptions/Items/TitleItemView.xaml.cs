/*
 * Shows a name and an optional description in two labels, driven by two one-way bindable
 * properties. Each property hands its change handler to Create, and the handler copies the new
 * value into the matching label.
 */
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TitleItemView
    {
        public TitleItemView()
        {
            // InitializeComponent creates the named labels that both change handlers write to.
            InitializeComponent();
        }

        public static readonly BindableProperty NameProperty = BindableObjectExtensions.Create<string, TitleItemView>(
         nameof(Name),
         c => c.OnNameTextChanged,
         defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty DescriptionProperty = BindableObjectExtensions.Create<string, TitleItemView>(
         nameof(Description),
         c => c.OnDescriptionTextChanged,
         defaultBindingMode: BindingMode.OneWay);

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        void OnNameTextChanged(string oldValue, string newValue)
        {
            // A blank name still leaves its label visible, just empty.
            this.NameLabel.Text = newValue;
        }

        void OnDescriptionTextChanged(string oldValue, string newValue)
        {
            // A null, empty or whitespace-only value such as " " hides the label, so it drops out
            // of layout; any other text shows it.
            if (string.IsNullOrWhiteSpace(newValue))
            {
                this.DescriptionLabel.IsVisible = false;
            }
            else
            {
                this.DescriptionLabel.IsVisible = true;
            }

            // Text is set even when the label is hidden, so it always holds the latest value.
            this.DescriptionLabel.Text = newValue;
        }
    }
}
