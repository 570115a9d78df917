/*
 * Maps each search-result menu action to the name of its icon image, so a menu can bind its icons
 * straight to the action values.
 */
using System;
using System.Globalization;
using Galralio.Core.Enums;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

public class SearchResultActionsMenuIconsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The value must be a boxed SearchCarResultAction, since null cannot be cast here; any
        // value without its own arm, such as a newly added action, falls back to "ic_list_two".
        // ProlongStart and ProlongPro share the same "ic_forward" icon, so those two entries look
        // the same in a menu. To give an action its own icon, add an arm above the discard; its
        // position among the other named arms does not matter.
        string icon = (SearchCarResultAction)value switch
        {
            SearchCarResultAction.OpenAdvert => "ic_open_advert",
            SearchCarResultAction.OnMarket => "ic_stat_graph",
            SearchCarResultAction.CostStats => "ic_stat_column",
            SearchCarResultAction.Duplicates => "ic_duplicates2",
            SearchCarResultAction.CostHistory => "ic_clock",
            SearchCarResultAction.AdvertsOfPhone => "ic_advert_from_phone3",
            SearchCarResultAction.RemoveFromHidden => "ic_visibility",
            SearchCarResultAction.Hide => "ic_visibility_off",
            SearchCarResultAction.SetFavoriteStatus => "ic_ads_status",
            SearchCarResultAction.SetFavoriteNote => "ic_edit",
            SearchCarResultAction.AddToFavorites => "ic_heart_filled",
            SearchCarResultAction.RemoveFromFavorites => "ic_heart",
            SearchCarResultAction.Call => "ic_phone",
            SearchCarResultAction.ClientCard => "ic_user",
            SearchCarResultAction.ClientMeet => "ic_calendar",
            SearchCarResultAction.StartEvaluation => "ic_evaluation",
            SearchCarResultAction.PreChecksFromAutoteka => "ic_autoteka_monochrome_dark",
            SearchCarResultAction.MarketExclude => "ic_market_exclude",
            SearchCarResultAction.MarketInclude => "ic_market_include",
            SearchCarResultAction.PurchasePro => "ic_cart",
            SearchCarResultAction.ShareLink => "ic_share",
            SearchCarResultAction.GetAutotekaCheck => "ic_add_box",
            SearchCarResultAction.ProlongStart => "ic_forward",
            SearchCarResultAction.ProlongPro => "ic_forward",
            SearchCarResultAction.TariffInformation => "ic_assignment",
            _ => "ic_list_two"
        };

        return icon;
    }

    /// <summary>
    /// Returns the icon name as it is, without mapping it back to an action, so a two-way binding
    /// would store a string rather than the enum.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value;
    }

    /// <summary>
    /// Returns this same instance, so wherever this method is called, the caller gets the converter
    /// it was called on.
    /// </summary>
    public object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
