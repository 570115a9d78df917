/*
 * Code-behind for a XAML page bound to FromFavoritesPageViewModel through its attribute and
 * generic base; construction passes false to that base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage.AddMyCar
{
    [PagePresentation(typeof(FromFavoritesPageViewModel))]
    public partial class FromFavoritesPage : ToolbarContentPage<FromFavoritesPageViewModel>
    {
        public FromFavoritesPage() : base(false)
        {
			// InitializeComponent builds the controls declared in the XAML, so it must run before
			// the page touches any of them.
			InitializeComponent();
        }
    }
}
