/*
 * Seller-type filter item backed by a ConstantModelDto. Selecting it flips IsSelected, except when
 * the item is already selected and cannot be deselected. When IsItemEnable is false, selecting it
 * also opens a confirm dialog whose action goes to the tariffs page.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Common;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class SellerTypeItemViewModel : SelectableItemVm<ConstantModelDto>
    {
        public SellerTypeItemViewModel(
            ConstantModelDto item, 
            string? text = null, 
            Func<SelectableItemVm<ConstantModelDto>, Task>? func = null) 
            : base(item, text, func, true)
        {
            // The item starts enabled, so SelectAsync shows the dialog only after IsItemEnable has
            // been set to false.
            IsItemEnable = true;
        }

        [Reactive] public string? Description { get; set; }

        [Reactive] public string? Source { get; set; }
        
        [Reactive] public bool IsItemEnable { get; set; }

        /// <summary>
        /// Every path returns this item as an already-completed task, so the caller sees the new
        /// IsSelected value at once.
        /// </summary>
        protected override Task<ISelectableItemVm> SelectAsync()
        {
            if (!IsItemEnable)
            {
                OpenDialog();
            }
            
            // When deselection is not allowed, selecting an already-selected item leaves it
            // selected instead of turning it off.
            if (!CanDeselect && IsSelected)
            {
                return Task.FromResult<ISelectableItemVm>(this);
            }

            IsSelected = !IsSelected;

            return Task.FromResult<ISelectableItemVm>(this);
        }

        private void OpenDialog()
        {
            // If the container returns null, the null-conditional call below skips the dialog.
            var dialogService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            
            // The dialog task is not awaited, so SelectAsync goes on and returns before the user
            // answers.
            dialogService?.NewConfirmAsync(
                "filter_professional_seller",
                    "Фильтр доступен на платных тарифах",
                    "Определяем тех, кто профессионально перепродаёт авто, и\u00A0даём возможность скрыть их объявления на платных тарифах.",
                    "Выбрать тариф",
                    () => NavigationManager.ShowTariffsPageAsync()
                )
                .FireAndForget();
        }
    }
}
