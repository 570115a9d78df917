/*
 * Code-behind for a view derived from LightGrid, whose XAML layout is compiled at build time.
 */
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DescriptionItemView : LightGrid
    {
        public DescriptionItemView()
        {
            // Builds the child elements from the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
