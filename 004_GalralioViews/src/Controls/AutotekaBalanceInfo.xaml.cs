/*
 * Code-behind for a XAML-defined control; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class AutotekaBalanceInfo : LightGrid
    {
        public AutotekaBalanceInfo()
        {
            // Builds the child elements declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
