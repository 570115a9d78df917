/*
 * Overlay page bound to EditSearchNamePageViewModel that moves keyboard focus to its Editor the
 * first time the overlay reaches the Showing state.
 */
using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Core.Views.Base;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.MySearches;

[PagePresentation(typeof(EditSearchNamePageViewModel))]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditSearchNamePage : OverlayView<EditSearchNamePageViewModel>
{
    /// <summary>
    /// Stays true until the first Showing state, so focus is set once per page instance.
    /// </summary>
    private bool _isFirstTime = true;
    
    public EditSearchNamePage()
    {
        InitializeComponent();
    }

    public override void ChangeState(OverlayState newState)
    {
        base.ChangeState(newState);
        
        // Later Showing states and every other state only run the base state change.
        if (!_isFirstTime || newState != OverlayState.Showing)
        {
            return;
        }

        _isFirstTime = false;
        Editor.Focus();
    }
}
