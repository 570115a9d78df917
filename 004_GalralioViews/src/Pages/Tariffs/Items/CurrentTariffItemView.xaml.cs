/*
 * A stack layout whose contents come entirely from its paired XAML markup.
 */
namespace Galralio.Views.Pages.Tariffs.Items
{
    using Xamarin.Forms;

    public partial class CurrentTariffItemView : StackLayout
    {
        public CurrentTariffItemView()
        {
            // Without this call the layout stays empty.
            this.InitializeComponent();
        }
    }
}
