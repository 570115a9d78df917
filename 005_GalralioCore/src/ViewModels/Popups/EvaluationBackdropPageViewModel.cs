/*
 * Overlay view model with no input and no result; its only member is an UpdateData that ignores
 * the Unit parameter, leaving all behaviour to BaseOverlayVm.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Text.Json.Serialization;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Dorvira.Clickstream.Generated.Events;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Popups;

public class EvaluationBackdropPageViewModel : BaseOverlayVm<Unit, Unit>
{
    public override void UpdateData(Unit parameter)
    {
    }
}
