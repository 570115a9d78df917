/*
 * Builds the home page's widget item template: each item becomes a rounded image that can be
 * tapped, and a tap runs the page view model's open command with the item as its parameter.
 */
using Galralio.Core.ViewModels.Home.Items;
using Galralio.Core.ViewModels.Home;
using Galralio.Effects;
using Galralio.Extensions;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Xamarin.CommunityToolkit.Effects;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Common;

namespace Galralio.Views.Pages.Home;

public partial class HomePage : ToolbarContentPage<HomePageViewModel>
{
    /// <summary>
    /// The factory runs once per realized item, so each item gets its own Image and bindings.
    /// </summary>
    private DataTemplate CreateWidgetItemTemplate() => new DataTemplate(() =>
    {
        var image = new Image
        {
            WidthRequest = 306d,
            HeightRequest = 158d,
            Aspect = Aspect.AspectFill
        };

        image.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadius(16));
        image.SetValue(BorderEffect.BackgroundContentColorProperty, (Color)FindResource("BgBaseDefault"));
        image.SetValue(BorderEffect.ClipToRadiusProperty, true);

        image.SetValue(TouchEffect.PressedOpacityProperty, 0.8);
        image.SetValue(TouchEffect.NormalOpacityProperty, 1d);
        // The source is the page, not the item's binding context, and OneTime means a ViewModel
        // swapped in later is not picked up.
        image.SetBinding(TouchEffect.CommandProperty,
            new Binding("ViewModel.OpenWidgetPageCommand", BindingMode.OneTime, source: this));
        // A path of "." passes the whole bound item as the command parameter.
        image.SetBinding(TouchEffect.CommandParameterProperty, new Binding(".", BindingMode.OneTime));

        image.SetBinding(Image.SourceProperty, new Binding("Model.ImageUrl", BindingMode.OneTime));
        image.SetValue(Automation.IdNameProperty, "widgetItem");

        return image;
    });

    /// <summary>
    /// Page resources win; otherwise the application-level dictionary is indexed directly.
    /// </summary>
    private object FindResource(string key) =>
        Resources != null && Resources.TryGetValue(key, out var value)
            ? value
            : Application.Current.Resources[key];
}
