/*
 * Constructs a TitleContent whose child layout is loaded from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class AutoSizeTitleLabel : TitleContent
    {
        public AutoSizeTitleLabel()
        {
            InitializeComponent();
        }
    }
}
