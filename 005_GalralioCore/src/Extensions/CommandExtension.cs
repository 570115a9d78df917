/*
 * Fires an ICommand once by piping a single value into ReactiveUI's InvokeCommand. Disposing the
 * result ends that subscription.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Input;
using ReactiveUI;

namespace Galralio.Core.Extensions;

public static class CommandExtension
{
    public static IDisposable InvokeCommand(this ICommand command)
    {
        // Unit.Default serves as the argument for parameterless commands.
        return Observable.Return(Unit.Default).InvokeCommand(command);
    }

    public static IDisposable InvokeCommand<T>(this ICommand command, T parameter)
    {
        return Observable.Return(parameter).InvokeCommand(command);
    }
}
