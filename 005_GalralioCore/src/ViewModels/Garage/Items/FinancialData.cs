using System.Drawing;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// One figure of the garage analytics (profit, cost or sold): its total and its change over the
    /// period, with the arrow icon and colour of the change.
    /// </summary>
    public class FinancialData : ReactiveObject
    {
        [Reactive] public string Total { get; set; }

        [Reactive] public string DeltaTotal { get; set; }

        [Reactive] public string DeltaIcon { get; set; }

        [Reactive] public Color DeltaColor { get; set; }
    }
}
