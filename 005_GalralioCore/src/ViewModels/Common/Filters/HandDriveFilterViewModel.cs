/*
 * A toggle filter that maps the Id of the selected item's Item onto FilterModelDto.IsRight.
 * FillFromAsync selects from that value, FillTo writes it back, and IsFilterTheSame compares the
 * two.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Controls;

namespace Galralio.Core.ViewModels.Common.Filters
{
	public class HandDriveFilterViewModel : ToggleControlBaseDtoViewModel, IFilterViewModel
	{
		public HandDriveFilterViewModel(string title, string defaultValueTitle, IEnumerable<BaseDto> items, BaseDto defaultItem = null, Func<BaseDto, string> func = null) : base(title, defaultValueTitle, items, defaultItem, func)
		{

		}

		public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
		{
			if (filterModel == null)
				return Task.CompletedTask;

			SetSelectedItem(filterModel.IsRight);

			return Task.CompletedTask;
		}

		public void FillTo(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return;

			// When the selected entry has no Item, IsRight is written as null.
			filterModel.IsRight = this.SelectedItem.Item?.Id;
		}

		public bool IsFilterTheSame(FilterModelDto filterModel)
		{
			if (filterModel == null)
				return false;

			return filterModel.IsRight == this.SelectedItem.Item?.Id;
		}
	}
}
