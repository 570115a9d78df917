/*
 * Builds, in code, the item views for the page's region list and payment list. Region items send
 * their tap to the page's view model, while payment items use their own item's command. Styles and
 * colours come from page resources first, then from application resources.
 */
namespace Galralio.Views.Pages.Tariffs;

using Base;
using Core.Models.RestResponses.Common;
using Core.Navigation.Attributes;
using Core.ViewModels.Subscriptions.Items;
using Core.ViewModels.Tariffs;
using Effects;
using ReactiveUI.XamForms;
using Subscriptions.Items;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

public partial class PostponedPublicationChoosePage : ToolbarContentPage<PostponedPublicationChoosePageViewModel>
{
    /// <summary>
    /// Each read of this property returns a new DataTemplate, which calls CreateRegionItemView once
    /// for every item it renders.
    /// </summary>
    public DataTemplate RegionItemTemplate => new DataTemplate(CreateRegionItemView);

    public DataTemplate PaymentItemTemplate => new DataTemplate(CreatePaymentItemView);

    private object CreateRegionItemView()
    {
        var grid = new Grid
        {
            HeightRequest = 44d,
            HorizontalOptions = LayoutOptions.Start
        };

        // Setting source to this resolves the command on the page rather than on the item. OneTime
        // means a later ViewModel replacement is not seen.
        grid.SetBinding(TouchEffect.CommandProperty, new Binding("ViewModel.SetRegionCommand", BindingMode.OneTime, source: this));
        // The tapped item's DorviraId is what SetRegionCommand receives.
        grid.SetBinding(TouchEffect.CommandParameterProperty, new Binding(nameof(RegionItem.DorviraId), BindingMode.OneTime));
        // These are set once, not bound, so a resource change after creation does not restyle the
        // item.
        grid.SetValue(BorderEffect.BackgroundContentColorProperty, (Color)FindResource("BgControlDefault"));
        grid.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(12d));

        var label = new Label
        {
            Style = (Style)FindResource("LabelMedium"),
            Margin = new Thickness(16d, 0d),
            TextColor = (Color)FindResource("TextPrimary")
        };
        label.SetBinding(Label.TextProperty, new Binding(nameof(RegionItem.GenitiveName)));

        grid.Children.Add(label);
        return grid;
    }

    private object CreatePaymentItemView()
    {
        var view = new PaymentItemView();
        // This binding has no source, so it resolves against the item's own binding context. No
        // command parameter is set.
        view.SetBinding(TouchEffect.CommandProperty, new Binding(nameof(PaymentItemViewModel.SelectCommand), BindingMode.OneTime));
        return view;
    }

    private object FindResource(string key)
    {
        // Page resources take priority. When the page lacks the key, the application dictionary's
        // indexer is used, and a key missing there too is not caught here.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return Application.Current.Resources[key];
    }
}
