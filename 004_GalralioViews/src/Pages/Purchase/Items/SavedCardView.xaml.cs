/*
 * Shows a saved card entry whose title label follows the bindable Text value, hiding the label
 * when there is no text.
 */
using Xamarin.Forms;

using Galralio.Extensions.Forms;

namespace Galralio.Views.Pages.Purchase.Items
{
    public partial class SavedCardView
    {
        /// <summary>
        /// With OneTime mode, a binding sets Text only once from its source, and each change runs
        /// OnTextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableObjectExtensions.Create<string, SavedCardView>(
            nameof(Text),
            v => v.OnTextPropertyChanged,
            null,
            BindingMode.OneTime
        );

        public SavedCardView()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public void OnTextPropertyChanged(string oldValue, string newValue)
        {
            // Null, empty or whitespace text hides the label instead of showing a blank title.
            TitleLabel.IsVisible = !string.IsNullOrWhiteSpace(newValue);
            TitleLabel.Text = newValue;
        }
    }
}
