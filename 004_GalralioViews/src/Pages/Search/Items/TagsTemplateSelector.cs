/*
 * Picks how each list item is drawn: tag view models get the tag template, and every other item,
 * including null, gets the header template.
 */
using Xamarin.Forms;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Views.Pages.Search.Items
{
    public class TagsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderDataTemplate { get; set; }
        public DataTemplate TagDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var viewModel = item as TagItemViewModel;
            // The `as` cast yields null for any other type, so untyped or unexpected items also
            // render as headers.
            if (viewModel == null)
            {
                return this.HeaderDataTemplate;
            }
            return this.TagDataTemplate;
        }
    }
}
