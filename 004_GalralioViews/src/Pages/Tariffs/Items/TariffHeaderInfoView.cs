/*
 * Shows a titled, expandable block of content with rounded corners (radius 8) and a tariff header
 * background colour. It hosts a single expander as its content and forwards its two bindable
 * properties into it: Title sets the expander's title label text, and InfoContent becomes the
 * expander's body.
 */
using Xamarin.Forms;

using Galralio.Core.Common;
using Galralio.Effects;
using Galralio.Extensions.Forms;

namespace Galralio.Views.Pages.Tariffs.Items
{
    /// <summary>
    /// Lets child XAML elements fill InfoContent directly, so they end up inside the expander.
    /// </summary>
    [ContentProperty(nameof(InfoContent))]
    public class TariffHeaderInfoView : ContentView
    {
        /// <summary>
        /// Kept so the property-change callbacks can push new values into the expander built in the
        /// constructor.
        /// </summary>
        readonly TariffHeaderView contentExpander;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public View InfoContent
        {
            get => (View)GetValue(InfoContentProperty);
            set => SetValue(InfoContentProperty, value);
        }

        public TariffHeaderInfoView()
        {
            // Assigned during construction, before any property change on this instance can call
            // back into contentExpander.
            Content = contentExpander = new TariffHeaderView();
            BorderEffect.SetBorderRadius(this, new CornerRadius(8));
            BorderEffect.SetBackgroundContentColor(this, CoreColors.TariffHeaderInfoBackgroundColor);
        }

        void SelectedTitlePropertyChanged(string oldvalue, string newvalue)
        {
            contentExpander.Title.Text = newvalue;
        }

        void InfoContentPropertyChanged(View oldvalue, View newvalue)
        {
            contentExpander.Content = newvalue;
        }

        public static readonly BindableProperty TitleProperty
            = BindableObjectExtensions.Create<string, TariffHeaderInfoView>("Title", view => view.SelectedTitlePropertyChanged, null, BindingMode.OneWay);

        /// <summary>
        /// OneTime binding, unlike the OneWay Title, so a bound body is applied once rather than
        /// tracked.
        /// </summary>
        public static readonly BindableProperty InfoContentProperty
            = BindableObjectExtensions.Create<View, TariffHeaderInfoView>("InfoContent", view => view.InfoContentPropertyChanged, null, BindingMode.OneTime);
    }
}
