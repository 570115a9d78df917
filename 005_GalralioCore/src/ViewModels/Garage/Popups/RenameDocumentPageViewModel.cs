/*
 * Runs a popup for renaming a document. UpdateData fills the input with the current name, typing
 * clears the error message, and saving returns the trimmed name and hides the popup.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Popups;

public class RenameDocumentPageViewModel : BaseOverlayVm<NavigationParameter<string>, NavigationResult<string>>
{
    public RenameDocumentPageViewModel()
    {
        InputText = new TextInputEntity();
        // The error is cleared only once the value is non-empty; erasing the text keeps any error
        // that is shown.
        this.WhenAnyValue(o => o.InputText.Value)
            .Subscribe(o =>
            {
                if (string.IsNullOrEmpty(o) is false)
                    ErrorText = string.Empty;
            })
            .DisposeWith(SubscriptionDisposables);
        SaveCommand = this.CreateCommandFromTask(SaveAsync);
    }

    public ICommand SaveCommand { get; }
    public TextInputEntity InputText { get; }

    [Reactive]
    public string InputTextPlaceholder { get; private set; } = null!;

    [Reactive]
    public string ErrorText { get; set; } = null!;

    public override void UpdateData(NavigationParameter<string>? parameter)
    {
        // A null parameter leaves both the placeholder and the input unset.
        if (parameter is null)
            return;
        InputTextPlaceholder ="Название";
        InputText.Value = parameter.Data;
    }

    private Task SaveAsync()
    {
        // A whitespace-only value fails this check, since after trimming it would become an empty name.
        if (string.IsNullOrWhiteSpace(InputText.Value))
        {
            ErrorText = "Это поле обязательное";
            return Task.CompletedTask;
        }

        // Trimming removes surrounding spaces, so "  Report " is returned as "Report".
        SetResult(new NavigationResult<string>(InputText.Value.Trim()));

        // The result is set before hiding, so the caller receives the new name.
        return HideAsync();
    }
}
