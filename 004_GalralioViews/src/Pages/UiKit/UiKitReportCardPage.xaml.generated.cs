/*
 * Declares a toolbar page that its presentation attribute ties to the report card view model, with
 * an empty string array.
 */
namespace Galralio.Views.Pages.UiKit {
    
    
    [global::Galralio.Core.Navigation.Attributes.PagePresentationAttribute(typeof(global::Galralio.Core.ViewModels.UiKit.UiKitReportCardViewModel), new string[0])]
    public partial class UiKitReportCardPage : global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.UiKit.UiKitReportCardViewModel> {
        
        /// <summary>
        /// The base constructor runs with false before InitializeComponent builds the markup
        /// content.
        /// </summary>
        public UiKitReportCardPage() : 
                base(false) {
            this.InitializeComponent();
        }
    }
}
