namespace Galralio.Views.Pages.Welcome {
    
    
    [global::Galralio.Core.Navigation.Attributes.PagePresentation(typeof(global::Galralio.Core.ViewModels.Welcome.WelcomeStepsPageViewModel))]
    public partial class WelcomeStepOne : global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.Welcome.WelcomeStepsPageViewModel> {
        
        public WelcomeStepOne() : 
                base(false) {
            this.InitializeComponent();
        }
    }
}
