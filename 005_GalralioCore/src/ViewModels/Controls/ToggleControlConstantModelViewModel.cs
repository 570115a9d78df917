/*
 * Specialises the toggle control for ConstantModelDto items, showing each item's Name and using
 * defaultValueTitle when the item or its name is null.
 */
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.ViewModels.Controls
{
	public class ToggleControlConstantModelViewModel : ToggleControlViewModel<ConstantModelDto>
	{
		public ToggleControlConstantModelViewModel(string title) : base(title)
		{
		}

		public ToggleControlConstantModelViewModel(
			string title,
			string defaultValueTitle,
			IEnumerable<ConstantModelDto> items,
			ConstantModelDto defaultItem = null,
			System.Func<ConstantModelDto, string> func = null) :
			base(
			title,
			items,
			defaultItem,
			func ?? (item => item?.Name ?? defaultValueTitle),
			defaultValueTitle)
		{
		}

		/// <summary>
		/// Matches rows by Id. A null id matches a row whose item is null, such as the placeholder
		/// row. If nothing matches, the base setter falls back to the first row, and the flag
		/// suppresses the change callback.
		/// </summary>
		public void SetSelectedItem(int? selectedId)
		{
			isInternalSetSelectedItem = true;
			SelectedItem = Items.FirstOrDefault(item => item.Item?.Id == selectedId);
		}
	}
}
