/*
 * Code-behind for a LightGrid subclass whose layout comes entirely from its XAML markup.
 */
using Galralio.Common.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class SearchAdvertNotAvailableView : LightGrid
    {
        public SearchAdvertNotAvailableView()
        {
            // Loads the paired XAML, creating its declared child elements.
            InitializeComponent();
        }
    }
}
