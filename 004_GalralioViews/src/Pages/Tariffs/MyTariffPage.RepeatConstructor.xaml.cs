/*
 * Parameterless constructor for a partial page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MyTariffPage
{
    public MyTariffPage()
    {
        // XAML-named elements stay unset until this call completes.
        InitializeComponent();
    }
}
