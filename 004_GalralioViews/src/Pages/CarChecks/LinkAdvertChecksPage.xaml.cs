/*
 * Declares the page tied to LinkAdvertChecksPageVm under the "verification/url" route, with its
 * XAML compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Advert;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(LinkAdvertChecksPageVm), new string[] { "verification/url" })]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkAdvertChecksPage
    {
        public LinkAdvertChecksPage()
            : base(false)
        {
            // Builds the controls from the compiled XAML, so markup-defined members stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
