/*
 * Supplies the parameterless constructor that builds this item's compiled XAML layout.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GarageCarItem
    {
        /// <summary>
        /// Named XAML elements stay null until InitializeComponent runs.
        /// </summary>
        public GarageCarItem() => InitializeComponent();
    }
}
