/*
 * Holds an icon string and its colour as reactive properties, so bound views update whenever
 * either one is set.
 */
using Galralio.Core.IoC.Base;
using ReactiveUI.Fody.Helpers;
using ReactiveUI;
using Galralio.Core.ViewModels.Base;
using System.Drawing;
using Galralio.Core.Extensions;
using System.Reactive.Linq;

namespace Galralio.Core.ViewModels.Tariffs.Items;

public class OptionSupportedTrueFalseIconFontViewModel : BaseViewModel
{
	[Reactive] public string Icon { get; set; }
	[Reactive] public Color IconColor { get; set; }
}
