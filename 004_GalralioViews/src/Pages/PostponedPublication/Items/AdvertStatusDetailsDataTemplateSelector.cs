/*
 * Chooses how to show an advert status item by matching its view model type to one of three
 * settable templates, returning null when the type is unknown or its template was never set.
 */
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.PostponedPublication.Items
{
    public class AdvertStatusDetailsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AdvertStatusWithPriceTemplate { get; set; }
        public DataTemplate AdvertStatusWithDeadlineTemplate { get; set; }
        public DataTemplate AdvertStatusRefuseTemplate { get; set; }

        /// <summary>
        /// Arms are tried in order, so a matched type whose template is null falls through to the
        /// null default.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item switch
            {
                AdvertStatusWithPriceViewModel when AdvertStatusWithPriceTemplate is not null => AdvertStatusWithPriceTemplate,
                AdvertStatusWithDeadlineViewModel when AdvertStatusWithDeadlineTemplate is not null => AdvertStatusWithDeadlineTemplate,
                AdvertStatusRefuseViewModel when AdvertStatusRefuseTemplate is not null => AdvertStatusRefuseTemplate,
                _ => null
            };
    }
}
