/*
 * Row view model for one advert check result. Reactive properties hold the result's id, number,
 * date, state code, title and check type. CopyLinkCommand sends a clickstream event, copies Number
 * to the clipboard and shows a toast.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Checks.Advert;

public class AdvertResultItemViewModel : BaseItemViewModel
{
    private readonly IDialogsService _dialogsService;
    [Reactive] public int Id { get; set; }

    [Reactive] public string Number { get; set; }

    [Reactive] public DateTime Date { get; set; }

    [Reactive] public string StateCode { get; set; }

    [Reactive] public string Title { get; set; }

    [Reactive] public ChecksType Type { get; set; }

    public ReactiveCommand<Unit, Unit> CopyLinkCommand { get; }

    public AdvertResultItemViewModel()
    {
        // The dialogs service is taken from the shared container, so the container must be built
        // before any item is created.
        _dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
        CopyLinkCommand = this.CreateCommandFromTask(CopyLinkAsync);
    }

    private async Task CopyLinkAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraLinkCheckFromHistoryV0());
        // Number is the text copied as the link, and the toast appears only after the clipboard
        // write completes.
        await HProvider.Shared.ClipboardSetTextAsync(Number);
        _dialogsService.Toast("Ссылка скопирована");
    }
}
