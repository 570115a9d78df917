/*
 * A Xamarin.Forms Grid whose content comes entirely from its XAML markup.
 */
namespace Galralio.Views.Pages.Search
{
    using Xamarin.Forms;

    public partial class SearchDescriptionOldView : Grid
    {
        /// <summary>
        /// Without this call the XAML-declared children are never created.
        /// </summary>
        public SearchDescriptionOldView() => InitializeComponent();
    }
}
