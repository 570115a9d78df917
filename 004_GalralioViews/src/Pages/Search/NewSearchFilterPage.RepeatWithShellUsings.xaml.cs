namespace Galralio.Views.Pages.Search
{
    using Galralio.Core.Navigation.Attributes;
    using Galralio.Core.Navigation.Behaviors.ShellContentPage;
    using Galralio.Core.Navigation.Types;
    using Galralio.Core.ViewModels.Search.Filter;
    using Galralio.Views.Base;

    using Xamarin.Forms.Xaml;

    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
    }
}
