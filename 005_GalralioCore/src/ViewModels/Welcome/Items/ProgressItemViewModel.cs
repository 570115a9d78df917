/*
 * View model for one progress segment, exposing only a colour that bound views can observe.
 */
using System.Drawing;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome.Items;

public class ProgressItemViewModel : BaseViewModel
{
    [Reactive] public Color ProgressColor { get; set; }
}
