/*
 * Holds Lottie JSON typed by the user and applies it to a second property only when ApplyCommand
 * runs, so a view bound to Lottie sees edits only after applying.
 */
using System.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class TestLottiePageViewModel : BasePageViewModel
{
    public TestLottiePageViewModel()
    {
        ApplyCommand = this.CreateCommandFromAction(() =>
        {
            // Copies the current text as is, with no parsing, so an empty or invalid string is
            // applied too.
            Lottie = Json;
        });
    }

    [Reactive]
    public string Json { get; set; }
    
    [Reactive]
    public string Lottie { get; set; }

    public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
}
