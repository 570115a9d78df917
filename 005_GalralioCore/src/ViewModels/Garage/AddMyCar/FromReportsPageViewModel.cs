/*
 * Lists existing check reports so one can be added as a car. Prepare wraps each check in a
 * CheckItemVm whose click opens the purchase details page; a confirmed details result, joined with
 * the check's id, becomes this page's result before it closes. Closing with no result sends a
 * close analytics event.
 */
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Checks;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Garage.AddMyCar;

public class FromReportsPageViewModel : BasePageViewModel<AddMyCarFromReportsPageNavigationParameter, AddMyCarFromReportsPageViewModelResult>
{
	private readonly ICheckManager _checkManager;

	public FromReportsPageViewModel(ICheckManager checkManager)
	{
		Items = Enumerable.Empty<CheckItemVm>();
		_checkManager = checkManager;
	}

	[Reactive]
	public IEnumerable<CheckItemVm> Items { get; private set; }

	[Reactive]
	public bool IsEmpty { get; private set; }

	public override void Prepare(AddMyCarFromReportsPageNavigationParameter parameter)
	{
		var checks = parameter?.Checks ?? System.Array.Empty<CheckCommonDto>();

		// Select is deferred, so each enumeration of Items builds fresh CheckItemVm objects; the
		// Any call below builds one just to test emptiness.
		Items = checks.Select(o => new CheckItemVm(o, _checkManager, null, () => ItemClickAsync(o)));

		IsEmpty = !Items.Any();
	}

	protected override Task CloseAsync()
	{
		// A null Result means the page closes without a pick; ItemClickAsync sets its result
		// first, so no close event is sent there.
		if (Result == null)
		{
			ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("close", "checks"));
		}

		return base.CloseAsync();
	}

	private async Task ItemClickAsync(CheckCommonDto item)
	{
		var p = new MyCarPurchaseDetailsPageNavigationParameter
		{
			PurchaseDetails = new PurchaseDetailsContainer()
		};

		var result = await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(p);
		// Leaving the details page without a result keeps this page open with nothing chosen.
		if (result == null)
		{
			return;
		}

		var finalResult = new AddMyCarFromReportsPageViewModelResult
		{
			ReportId = item.Id,
			PurchaseDetails = result.PurchaseDetails
		};
		SetResult(finalResult);
		ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("add_item", "checks"));
		await CloseAsync();
	}
}
