using System;
using System.Globalization;
using Galralio.Core.Enums;
using Xamarin.Forms;

namespace Galralio.Views.Converters;

/// <summary>
/// Maps each advert action to an icon resource name for the actions menu.
/// </summary>
public class SearchResultActionsMenuIconsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The cast throws when the value is null or not a SearchCarResultAction, so bind this only
        // to that enum.
        string icon = (SearchCarResultAction)value switch
        {
            SearchCarResultAction.OpenAdvert => "ic_open_advert",
            SearchCarResultAction.OpenMarketStats => "ic_stat_graph",
            SearchCarResultAction.OpenStatistic => "ic_stat_column",
            SearchCarResultAction.OpenAdvertDuplicates => "ic_duplicates2",
            SearchCarResultAction.OpenAdvertHistory => "ic_clock",
            SearchCarResultAction.OpenAdvertPhoneNumberShowStatistic => "ic_advert_from_phone3",
            SearchCarResultAction.OpenAdvertFromBell => "ic_visibility",
            SearchCarResultAction.CloseAdvertFromBell => "ic_visibility_off",
            SearchCarResultAction.OpenMarketProfile => "ic_ads_status",
            SearchCarResultAction.OpenAdvertEdit => "ic_edit",
            SearchCarResultAction.AddMarketToFavourite => "ic_heart_filled",
            SearchCarResultAction.DeleteMarketFromFavourite => "ic_heart",
            SearchCarResultAction.CheckPhoneNumberHistory => "ic_phone",
            SearchCarResultAction.OpenProductProfile => "ic_user",
            SearchCarResultAction.OpenNotes => "ic_calendar",
            SearchCarResultAction.OpenAdvertCost => "ic_evaluation",
            SearchCarResultAction.VinHistory => "ic_autoteka_monochrome_dark",
            SearchCarResultAction.AddMarketToExcludes => "ic_market_exclude",
            SearchCarResultAction.RemoveMarketFromExcludes => "ic_market_include",
            SearchCarResultAction.Basket => "ic_cart",
            SearchCarResultAction.Share => "ic_share",
            SearchCarResultAction.Interactions => "ic_add_box",
            SearchCarResultAction.EditManualAdvert => "ic_forward",
            SearchCarResultAction.DetailedAdvertInfo => "ic_forward",
            SearchCarResultAction.Docs => "ic_assignment",
            _ => "ic_list_two"
        };

        return icon;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Returns the icon name unchanged; it is never mapped back to an action.
        return value;
    }

    /// <summary>
    /// Returns this same instance, so markup use shares one converter object.
    /// </summary>
    public object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
