/*
 * Shows a sample tariff card with fixed text and flags, and rebuilds its items each time the
 * change command runs. ChangeItem creates a region item when radius data is loaded, a progress
 * item, and a tools item that captures the current property values. Edits to Name or to the flags
 * therefore appear only after the next rebuild. The region item's callback opens a region picker
 * with the current selection and writes the picker's result back into that same item.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI.Fody.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitTariffCardViewModel : BasePageViewModel
    {
        private readonly IDictionaryManager _dictionaryManager;
        /// <summary>
        /// Null means no waiting period. Nothing in this class assigns it, so the allow-change flag
        /// computed in SelectRegionAsync is always true here.
        /// </summary>
        private DateTime? _delayNextChangeRegionDate = null;
        private bool _isAllowChangeRegion = false;
        /// <summary>
        /// Never set to true in this class; it is forwarded unchanged to the region picker.
        /// </summary>
        private bool _isMultipleChangeRegion = false;

        public UiKitTariffCardViewModel(IDictionaryManager dictionaryManager)
        {
            _dictionaryManager = dictionaryManager;

            // The command reruns ChangeItem, which replaces the progress and tools items with new
            // instances.
            ChangeCommand = this.CreateCommandFromAction(OnChangeCommandAsync);

            Name = "Подписка Galralio Pro";
            Description = "До 31 января · 29 дней";
            IsAutotekaVisible = true;
            IsPrepublicationVisible = true;
            IsBuyingAvailable = false;
            ButtonText = "Продлить всё";

            // Must run after the assignments above, because ChangeItem copies their current values
            // into the new tools item.
            ChangeItem();
        }

        #region Public properties

        public ICommand ChangeCommand { get; }

        [Reactive] public ToolsItemViewModel Item { get; set; }

        [Reactive] public ProgressItemViewModel ProgressItem { get; set; }

        /// <summary>
        /// Unlike most properties here, this one raises no change notification. A rebuild while
        /// radius data is null keeps the previous instance, so Region stays null until data is
        /// present.
        /// </summary>
        public PostponeRegionItemViewModel Region { get; private set; }

        [Reactive] public string Name { get; set; }

        [Reactive] public string Description { get; set; }

        [Reactive] public bool IsAutotekaVisible { get; set; }

        [Reactive] public bool IsPrepublicationVisible { get; set; }

        [Reactive] public bool IsBuyingAvailable { get; set; }

        [Reactive] public string ButtonText { get; set; }

        #endregion Public properties

        #region Private helpers

        private void OnChangeCommandAsync()
        {
            ChangeItem();
        }

        private void ChangeItem()
        {
            if (_dictionaryManager.Radius.Data != null)
            {
                // Skipped when radius data is not loaded, which leaves Region as it was, null on
                // the first build.
                Region = new PostponeRegionItemViewModel(SelectRegionAsync, _dictionaryManager.Radius.Data);
            }

            // Fixed sample values; every rebuild creates a new instance.
            ProgressItem = new ProgressItemViewModel(300, 200);

            // The tools item receives the same Region and ProgressItem instances held above. The
            // last argument opens the tariffs page with push navigation.
            Item = new ToolsItemViewModel(
                new SubscriptionDto
                {
                    Name = Name,
                    Description = Description
                },
                ProgressItem,
                IsAutotekaVisible,
                IsPrepublicationVisible,
                true,
                IsBuyingAvailable,
                ButtonText,
                Region,
                () => NavigationManager.ShowTariffsPageAsync(NavigationType.Push));
        }

        private async Task SelectRegionAsync()
        {
            // Example: with no delay date the flag is true; with a date one hour ahead it is false
            // until that time has passed.
            _isAllowChangeRegion = !_delayNextChangeRegionDate.HasValue || DateTime.Now > _delayNextChangeRegionDate.GetValueOrDefault();

            // Null when Region is null or when the conversion yields null, and in that case no
            // picker is opened.
            var selectedRegions = Region?.SelectedRegions.VerifyToIdsArray();

            if (selectedRegions != null)
            {
                var navigationParameter = new SelectRegionPageViewModelNavigationParameter(
                    selectedRegions,
                    radius: Region?.Radius?.Id,
                    excludedRegions: Region?.ExcludedRegions,
                    isAllowChangeRegion: _isAllowChangeRegion,
                    isMultipleChangeRegion: _isMultipleChangeRegion,
                    regionChangeTime: _delayNextChangeRegionDate);

                // The pattern match skips the update when the navigation returns null or a result
                // of any other type.
                if (await NavigationManager.NavigateAsync<PostponedRegionPageViewModel, SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(navigationParameter) is SelectRegionPageViewModelNavigationResult navigationResult)
                {
                    // The returned regions replace the item's selection in place, so the tools
                    // item, which holds this same Region, reflects them without a rebuild.
                    Region?.SetSelectedItems(navigationResult.SelectedRegions.VerifyToArray(), true);
                }
            }
        }

        #endregion Private helpers
    }
}
