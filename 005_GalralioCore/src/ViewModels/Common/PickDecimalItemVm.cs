/*
 * Holds a decimal pick list: Items are the choices and Item is the selected value, which is null
 * when nothing is picked and raises change notifications.
 */
using Galralio.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class PickDecimalItemVm : PickStructItemVm<decimal>
    {
        private decimal? _item;

        [Reactive]
        public override decimal? Item
        {
            get => _item;
            set => this.RaiseAndSetIfChanged(ref _item, value);
        }
        
        public override decimal[] Items { get; protected set; }
    }
}
