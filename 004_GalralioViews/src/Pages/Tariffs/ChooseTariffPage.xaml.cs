/*
 * Code-behind for a page that PagePresentationAttribute ties to ChooseTariffPageViewModel; its
 * constructor only loads the XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentationAttribute(typeof(ChooseTariffPageViewModel))]
    public partial class ChooseTariffPage
    {
        #region Constructor

        public ChooseTariffPage() : base(false)
        {
            // Builds the XAML-defined controls, which do not exist until this runs.
            InitializeComponent();
        }

        #endregion
    }
}
