/*
 * Pairs a menu title with the command it runs; both are set once by the constructor and never
 * change.
 */
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitItem
{
    public UiKitItem(string title, ICommand command)
    {
        Title = title;
        Command = command;
    }
    
    public string Title { get; }

    public ICommand Command { get; }
}
