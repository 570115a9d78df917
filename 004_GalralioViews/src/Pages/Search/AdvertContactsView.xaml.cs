/*
 * Code-behind for a view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertContactsView
    {
        /// <summary>
        /// InitializeComponent builds the markup's elements; without it the view stays empty.
        /// </summary>
        public AdvertContactsView() =>
            this.InitializeComponent();
    }
}
