/*
 * Wraps one selection list entry for display. Its checked state is seeded from the DTO, and its
 * select command flips that state and then calls back into the owning list. Name and Color are
 * read from the DTO on every access.
 */
using System;
using System.Drawing;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.SelectionList;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.SelectionList.Items
{
    public class SelectionListItemViewModel : BaseItemViewModel
    {
        private readonly Action<SelectionListItemViewModel> _selectionAction;

        [Reactive]
        public bool IsChecked { get; set; }

        public SelectionListItemDto Model { get; }
        public string Name => Model.Name;
        public bool IsMultiplySelectionAvailable { get; }

        public string Color => Model.Color;

        public SelectionListItemViewModel(SelectionListItemDto model, Action<SelectionListItemViewModel> selectionAction = null, bool multiplySelectionAvailable = false)
        {
            _selectionAction = selectionAction;
            Model = model;
            // Copied once at creation. Later toggles change only this property and do not write
            // back to Model.IsChecked.
            IsChecked = model.IsChecked;
            IsMultiplySelectionAvailable = multiplySelectionAvailable;
            DelimeterColor = model.DelimeterColor;
            SelectCommand = this.CreateCommandFromAction(OnSelect);
        }

        public ICommand SelectCommand { get; }
        public Color DelimeterColor { get; }

        private void OnSelect()
        {
            // The state flips before the callback, so the owner sees the new value. Setting
            // IsChecked directly does not call the callback.
            IsChecked = !IsChecked;
            _selectionAction?.Invoke(this);
        }
    }
}
