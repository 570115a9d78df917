/*
 * Runs a two-list "from/to" range picker overlay over values of type T. UpdateData builds each
 * list from the navigation parameter's values: they are sorted ascending, preceded by a blank stub
 * and a start placeholder, and closed by a second stub. Changes to either selection are throttled
 * and handed to the parameter's OnSelectionChanged on the main thread. Until UpdateData stores a
 * parameter, that callback is skipped. Apply packs both selected items into the result and hides
 * the overlay, while Clear nulls both selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Input;

public class FromToGenericPageViewModel<T> : BaseOverlayVm<FromToPageGenericNavigationParameter<T>, FromToNavigationResult<T>>, IFromToPageViewModel<T>
{
	protected FromToPageGenericNavigationParameter<T> _parameter;
	private string _title;
	private bool _isLoading;
	private SelectableItemVm<T> _fromSelected;
	private SelectableItemVm<T> _toSelected;

	protected IEnumerable<SelectableItemVm<T>> _fromItemsAll = Enumerable.Empty<SelectableItemVm<T>>();

	protected IEnumerable<SelectableItemVm<T>> _toItemsAll = Enumerable.Empty<SelectableItemVm<T>>();

	/// <summary>
	/// One shared blank instance is yielded at both ends of every list, so IsServiceItem can
	/// recognise it by reference.
	/// </summary>
	private readonly SelectableItemVm<T> _stubItem = new SelectableItemVm<T>(default(T), string.Empty, null, true);

	private readonly SelectableItemVm<T> _fromStartItem = new SelectableItemVm<T>(default(T), "от", null, true);

	private readonly SelectableItemVm<T> _toStartItem = new SelectableItemVm<T>(default(T), "до", null, true);

	public MvxObservableCollection<SelectableItemVm<T>> FromItems { get; } = new MvxObservableCollection<SelectableItemVm<T>>();

	public MvxObservableCollection<SelectableItemVm<T>> ToItems { get; } = new MvxObservableCollection<SelectableItemVm<T>>();

	private string _applyText = "Применить";

	private string _applySecondaryText = string.Empty;

	public ICommand ApplyCommand { get; }

	public ICommand ClearCommand { get; }

	public string Title
	{
		get
		{
			return _title;
		}
		private set
		{
			this.RaiseAndSetIfChanged(ref _title, value, "Title");
		}
	}

	public bool IsLoading
	{
		get
		{
			return _isLoading;
		}
		set
		{
			this.RaiseAndSetIfChanged(ref _isLoading, value, "IsLoading");
		}
	}

	public SelectableItemVm<T> FromSelected
	{
		get
		{
			return _fromSelected;
		}
		set
		{
			this.RaiseAndSetIfChanged(ref _fromSelected, value, "FromSelected");
		}
	}

	public SelectableItemVm<T> ToSelected
	{
		get
		{
			return _toSelected;
		}
		set
		{
			this.RaiseAndSetIfChanged(ref _toSelected, value, "ToSelected");
		}
	}

	public string ApplyText
	{
		get
		{
			return _applyText;
		}
		set
		{
			this.RaiseAndSetIfChanged(ref _applyText, value, "ApplyText");
		}
	}

	public string ApplySecondaryText
	{
		get
		{
			return _applySecondaryText;
		}
		set
		{
			this.RaiseAndSetIfChanged(ref _applySecondaryText, value, "ApplySecondaryText");
		}
	}

	protected FromToGenericPageViewModel()
	{
		// ApplyCommand runs ApplyAsync and ClearCommand runs Clear.
		ApplyCommand = this.CreateCommandFromTask(new Func<Task>(ApplyAsync), null, true, true, false, 500);
		ClearCommand = this.CreateCommandFromAction(new Action(Clear), null, true, true, 500);
		// Fires when either selection changes, including the two assignments made by Clear, and
		// reports to the parameter only after ThrottleMs(50).
		this.WhenAnyValue((FromToGenericPageViewModel<T> a) => a.FromSelected, (FromToGenericPageViewModel<T> a) => a.ToSelected).ThrottleMs(50).ObserveOn(RxApp.MainThreadScheduler)
			.Subscribe(delegate
			{
				// The field is read once into a local so that the null check and the call use the
				// same reference.
				FromToPageGenericNavigationParameter<T> parameter = _parameter;
				parameter?.OnSelectionChanged(this);
			})
			.DisposeWith(base.SubscriptionDisposables);
	}

	public override void UpdateData(FromToPageGenericNavigationParameter<T> parameter)
	{
		_parameter = parameter;
		Title = parameter?.Title;
		// A null parameter or a null text keeps the current button text, for example the initial
		// apply text.
		ApplyText = parameter?.ApplyText ?? ApplyText;
		ApplySecondaryText = parameter?.ApplySecondaryText ?? ApplySecondaryText;
		// Materialising the iterator once makes _fromItemsAll and FromItems hold the same
		// instances. Enumerating GetItems again would build new item objects for the values.
		_fromItemsAll = System.Linq.Enumerable.ToArray(GetFromItems(parameter?.FromValue));
		FromItems.AddRange(_fromItemsAll);
		// Items are matched by object.Equals on Item. The stub and start items carry default(T),
		// so for T = int a FromSelectedValue of 0 selects the first stub.
		FromSelected = FromItems.FirstOrDefault((SelectableItemVm<T> a) => object.Equals(a.Item, parameter.FromSelectedValue));
		_toItemsAll = System.Linq.Enumerable.ToArray(GetToItems(parameter?.ToValue));
		ToItems.AddRange(_toItemsAll);
		ToSelected = ToItems.FirstOrDefault((SelectableItemVm<T> a) => object.Equals(a.Item, parameter.ToSelectedValue));
	}

	/// <summary>
	/// Returns true only for the three shared placeholder instances, compared by reference rather
	/// than by value.
	/// </summary>
	protected bool IsServiceItem(SelectableItemVm<T> item)
	{
		if (item != _stubItem && item != _fromStartItem)
		{
			return item == _toStartItem;
		}
		return true;
	}

	private IEnumerable<SelectableItemVm<T>> GetFromItems(IEnumerable<T> items)
	{
		return GetItems(items, _fromStartItem);
	}

	private IEnumerable<SelectableItemVm<T>> GetToItems(IEnumerable<T> items)
	{
		return GetItems(items, _toStartItem);
	}

	private static SelectableItemVm<T> GetSelectableItem(T value)
	{
		// The display text is the value's ToString(), or null when the value is null.
		return new SelectableItemVm<T>(value, value?.ToString(), null, true);
	}

	/// <summary>
	/// For items {5, 1, 3} this yields stub, startItem, 1, 3, 5, stub. For null items it yields
	/// stub, startItem, stub.
	/// </summary>
	private IEnumerable<SelectableItemVm<T>> GetItems(IEnumerable<T> items, SelectableItemVm<T> startItem)
	{
		yield return _stubItem;
		yield return startItem;
		foreach (T value in items?.OrderBy((T a) => a).VerifyToArray() ?? Array.Empty<T>())
		{
			yield return GetSelectableItem(value);
		}
		yield return _stubItem;
	}

	private Task ApplyAsync()
	{
		// A null selection, for example after Clear, puts default(T) into the result.
		FromToNavigationResult<T> item = new FromToNavigationResult<T>
		{
			SelectedValueFrom = FromSelected != null ? FromSelected.Item : default(T),
			SelectedValueTo = ToSelected != null ? ToSelected.Item : default(T)
		};
		// The result is set before the overlay is hidden.
		SetResult(item);
		return HideAsync();
	}

	private void Clear()
	{
		FromSelected = null;
		ToSelected = null;
	}
}
