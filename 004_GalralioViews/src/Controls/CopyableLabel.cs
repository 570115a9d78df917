/*
 * A label whose CopyText method writes the current Text to the system clipboard and then shows a
 * toast that reports whether the copy succeeded.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Dialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Controls;

[Preserve(AllMembers = true)]
public class CopyableLabel : Label
{
    public CopyableLabel()
    {
        // Makes the label take touches itself instead of letting them pass through to the views
        // beneath it.
        InputTransparent = false;
    }

    public void CopyText()
    {
        var task = Clipboard.SetTextAsync(Text).ContinueWith(task =>
        {
            string message = null;
            // The continuation runs once the clipboard write has finished, and the task's outcome
            // picks the toast text: the success text, or the error text if the write faulted or
            // was canceled.
            if (task.IsCompletedSuccessfully)
            {
                message = "Текст скопирован";
            }

            if (task.IsFaulted || task.IsCanceled)
            {
                message = "Произошла ошибка при копировании";
            }

            // The ?. means no toast is shown when the container returns no dialogs service.
            BaseCompositionRoot
                .Container.Resolve<IDialogsService>()?
                .Toast(message);
        });

        // The continuation is not awaited, so CopyText returns before the copy finishes.
        task.FireAndForget();
    }
}
