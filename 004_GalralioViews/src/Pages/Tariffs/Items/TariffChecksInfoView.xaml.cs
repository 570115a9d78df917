/*
 * Exposes a title, a badge text and a content view as bindable properties of a XAML-defined view.
 * Each property's change callback copies the new value straight into a matching named element from
 * the markup, so the controls show whatever was last set.
 */
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Galralio.Extensions.Forms.BindableObjectExtensions;

namespace Galralio.Views.Pages.Tariffs.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TariffChecksInfoView
    {
        /// <summary>
        /// With OneTime as the default binding mode, a binding here is applied once and later
        /// source changes are not carried over.
        /// </summary>
        public static readonly BindableProperty TitleProperty = Create<string, TariffChecksInfoView>(
            nameof(Title),
            view => view.TitlePropertyChanged,
            defaultValue: null,
            BindingMode.OneTime);

        public static readonly BindableProperty BadgeTextProperty = Create<string, TariffChecksInfoView>(
            nameof(BadgeText),
            view => view.BadgeTextPropertyChanged,
            defaultValue: null,
            BindingMode.OneTime);
        
        public static readonly BindableProperty InfoContentProperty = Create<View, TariffChecksInfoView>(
            nameof(InfoContent),
            view => view.InfoContentPropertyChanged,
            defaultValue: null,
            BindingMode.OneTime);

        public TariffChecksInfoView()
        {
            // Must run before any property changes, because the callbacks write to TitleLabel,
            // BadgeLabel and InfoContentView, which are set up here.
            InitializeComponent();
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string BadgeText
        {
            get => (string) GetValue(BadgeTextProperty);
            set => SetValue(BadgeTextProperty, value);
        }

        public View InfoContent
        {
            get => (View) GetValue(InfoContentProperty);
            set => SetValue(InfoContentProperty, value);
        }

        private void BadgeTextPropertyChanged(string oldvalue, string newvalue)
        {
            BadgeLabel.Text = newvalue;
        }

        private void TitlePropertyChanged(string oldvalue, string newvalue)
        {
            TitleLabel.Text = newvalue;
        }

        private void InfoContentPropertyChanged(View oldvalue, View newvalue)
        {
            // Replaces the hosted view and ignores oldvalue, so a null newvalue leaves the area
            // empty.
            InfoContentView.Content = newvalue;
        }
    }
}
