/*
 * Defines advert check pages: a selection page whose data update does nothing, and an abstract
 * base for free advert check pages. The base loads items by deferring to the subclass's GetItems,
 * and subclasses also supply the analytics action used when an item's actions are opened. The
 * constructor builds a text input and an item-actions command wired to that hook and the
 * navigation manager. It also replaces the check command with one that validates first.
 * CreateItemVm attaches the actions command to each car model item.
 */
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Dialogs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Utils;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models.Dto.Advert;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Search.Items;
using System.Collections.Generic;

namespace Galralio.Core.ViewModels.Checks.Advert;

public class AdvertSelectionChecksPageVm : BaseSelectionChecksPageVm
{
    /// <summary>
    /// Empty, so an update request leaves this page's data as it is.
    /// </summary>
    public override void UpdateData(Unit parameter)
    {
    }
}

public abstract class BaseAdvertChecksPageVm : BaseChecksPageVm
{
    /// <summary>
    /// Fixed to true, so every advert check page reports itself as free to the base page.
    /// </summary>
    public override bool IsFree => true;
    public TextInputEntity Input { get; }
    public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowItemActionsCommand { get; protected set; }

    protected abstract Task<IEnumerable<AdvertResultItemViewModel>> GetItems();

    /// <summary>
    /// forceUpdate is ignored: forced and normal loads both call GetItems the same way.
    /// </summary>
    protected override Task<IEnumerable<AdvertResultItemViewModel>> LoadItemsAsync(bool forceUpdate) => GetItems();

    protected abstract void OpenAdvertAnalytics(long advertId);

    public BaseAdvertChecksPageVm(IDialogsService dialogsService, string title, string info = null) : base(dialogsService,
        title, info)
    {
        Input = new TextInputEntity();
        ShowItemActionsCommand =
            ConstUtils.CreateShowActionsCommand(OpenAdvertAnalytics, "checks", NavigationManager, this);
        // The check validates the input itself and shows its message.
        CheckCommand = this.CreateCommandFromTask<bool>(CheckWithValidateAsync);
    }

    /// <summary>
    /// Every item built here shares the page's single ShowItemActionsCommand.
    /// </summary>
    protected SearchResultItemViewModel CreateItemVm(CarModelDto model)
    {
        return ConstUtils.CreateItemVm(model, ShowItemActionsCommand);
    }
}
