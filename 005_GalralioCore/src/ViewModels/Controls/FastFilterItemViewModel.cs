/*
 * Wraps an outside command as one selectable fast-filter chip. The constructor makes the item
 * visible, stores the command, and sets the trailing icon glyph only when showTrailingIcon is
 * true. SelectCommand runs the wrapped command and then emits the item itself.
 */
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls
{
    public class FastFilterItemViewModel : BaseViewModel, ISelectableItemVm
    {
        private readonly ICommand _itemCommand;

        public FastFilterItemViewModel(ICommand command, bool showTrailingIcon = true, FastFilterItemTypeEnum itemType = FastFilterItemTypeEnum.Regular, string automationId = null)
        {
            IsVisible = true;
            _itemCommand = command;
            TrailingIcon = showTrailingIcon ? "\uE800" : string.Empty;
            ItemType = itemType;
            SelectCommand = this.CreateCommandFromTask<ISelectableItemVm>(SelectAsync);
            AutomationId = automationId;
        }

        public FastFilterItemTypeEnum ItemType { get; }

        [Reactive]
        public bool IsVisible { get; set; }

        [Reactive]
        public string DisplayName { get; set; }

        [Reactive]
        public bool IsSelected { get; set; }

        public ReactiveCommand<Unit, ISelectableItemVm> SelectCommand { get; }

        public string TrailingIcon { get; }

        public string AutomationId { get; set; }

        /// <summary>
        /// Runs the wrapped command synchronously and returns a finished task holding this item, so
        /// subscribers to SelectCommand learn which chip was chosen.
        /// </summary>
        private Task<ISelectableItemVm> SelectAsync()
        {
            _itemCommand.InvokeCommand();
            return Task.FromResult((ISelectableItemVm)this);
        }
    }
}
