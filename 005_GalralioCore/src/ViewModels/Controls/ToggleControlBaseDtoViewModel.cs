/*
 * Specialises the toggle control for BaseDto items, showing each item's Name and using
 * defaultValueTitle when the item or its name is null.
 */
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.ViewModels.Controls
{
	public class ToggleControlBaseDtoViewModel : ToggleControlViewModel<BaseDto>
	{
		public ToggleControlBaseDtoViewModel(string title) : base(title)
		{
		}

		public ToggleControlBaseDtoViewModel(
			string title,
			string defaultValueTitle,
			IEnumerable<BaseDto> items,
			BaseDto defaultItem = null,
			System.Func<BaseDto, string> func = null) :
			base(
			title,
			items,
			defaultItem,
			func ?? (item => item?.Name ?? defaultValueTitle),
			defaultValueTitle)
		{
		}
		
        /// <summary>
        /// Matches by Id. If nothing matches, the base setter falls back to the first row. The flag
        /// keeps the change callback from firing for this programmatic selection.
        /// </summary>
        public void SetSelectedItem(int? selectedId)
        {
            isInternalSetSelectedItem = true;
            SelectedItem = Items.FirstOrDefault(item => item.Item?.Id == selectedId);
        }
	}
}
