/*
 * Rename popup page that focuses the name entry the first time its overlay is anchored, and swaps
 * the entry's caption as focus enters or leaves.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ReactiveUI;
using ReactiveUI.XamForms;

using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.Popups;

using Galralio.Common.Helpers;

namespace Galralio.Views.Pages.Garage.Popups;

[PagePresentation(typeof(RenameDocumentPageViewModel))]
public partial class RenameDocumentPage
{
    /// <summary>
    /// Cleared after the first focus so later anchoring does not refocus the entry.
    /// </summary>
    private bool _isFirstTime = true;
    
    public RenameDocumentPage()
    {
        InitializeComponent();
    }

    public override void ChangeState(Core.Views.Base.OverlayState newState)
    {
        base.ChangeState(newState);
        // Focus waits for the Anchored state, after the base handles the change.
        if (_isFirstTime && newState == Core.Views.Base.OverlayState.Anchored)
        {
            _isFirstTime = false;
            NameEntryField.Focus();
        }
    }
    
    
    private void OnUnfocused(object sender, FocusEventArgs e)
    {
        // A null or empty value shows the longer caption.
        NameEntryField.Title = string.IsNullOrEmpty(NameEntryField.InputEntity.Value) ? "Новое название" : "Название";
    }

    private void OnFocused(object sender, FocusEventArgs e)
    {
        NameEntryField.Title = "Название";
    }
}
