/*
 * Holds an int pick list: Items are the choices and Item is the selected value, which is null when
 * nothing is picked and raises change notifications.
 */
using Galralio.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class PickIntItemVm : PickStructItemVm<int>
    {
        private int? _item;
        
        [Reactive]
        public override int? Item
        {
            get => _item;
            set => this.RaiseAndSetIfChanged(ref _item, value);
        }

        public override int[] Items { get; protected set; }
    }
}
