/*
 * Defines the Xamarin.Forms page registered for NewTariffsPageViewModel, with its XAML compiled at
 * build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(NewTariffsPageViewModel))]
    public partial class NewTariffsPage : ToolbarContentPage<NewTariffsPageViewModel>
    {
        public NewTariffsPage()
            : base(false)
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
