/*
 * Xamarin.Forms page linked to PostponedPublicationNewPageViewModel through the navigation
 * attribute, with its layout coming from XAML compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Subscriptions;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(PostponedPublicationNewPageViewModel), new string[] { })]
    public partial class PostponedPublicationNewPage : ToolbarContentPage<PostponedPublicationNewPageViewModel>
    {
        public PostponedPublicationNewPage() : base(false)
        {
            // Builds the controls declared in the paired XAML; without this call the page would be
            // empty.
            InitializeComponent();
        }
    }
}
