using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.ToggleControl
{
    public partial class ToggleItemView : Label
    {
    }
}
