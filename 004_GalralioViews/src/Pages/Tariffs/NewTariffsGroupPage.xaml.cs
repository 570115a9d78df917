/*
 * A page type tied to NewTariffsGroupPageViewModel by both its PagePresentation attribute and its
 * generic base class.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(NewTariffsGroupPageViewModel))]
    public partial class NewTariffsGroupPage : TransparentToolbarContentPage<NewTariffsGroupPageViewModel>
    {
        public NewTariffsGroupPage()
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
