/*
 * Builds a subscription tools card: which option labels, which region block and which buy button
 * are shown, plus two commands. BuyCommand runs the supplied buy delegate. ChangeRegionCommand
 * opens the postponed region picker with the current regions, radius, exclusions and whether the
 * region may be changed now. It then writes the picked regions back into the Region item.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;

namespace Galralio.Core.ViewModels.Subscriptions.Items
{
    public class ToolsItemViewModel : BaseItemViewModel<SubscriptionDto>
    {
        /// <summary>
        /// A DelayRegionsIds entry with this value puts the picker in multiple-change mode.
        /// </summary>
        private const int AllRussia = -1;

        private DateTime? _delayNextChangeRegionDate;
        private bool _isMultipleChangeRegion;
        private int[] _delayRegionsIds;
        private MyProfileDto _userProfile;

        public ToolsItemViewModel(
            SubscriptionDto model,
            ProgressItemViewModel progressItem = null,
            bool isAutotekaVisible = false,
            bool isPrePublicationVisible = false,
            bool isRegionVisible = false,
            bool isBuyingAvailable = false,
            string buttonText = null,
            PostponeRegionItemViewModel region = null,
            Func<Task> buyAction = null,
            string regionName = null,
            DateTime? delayNextChangeRegionDate = null,
            MyProfileDto userProfile = null,
            bool isPurchaseEnable = true)
            : base(model)
        {
            ProgressItem = progressItem;
            IsAutotekaVisible = isAutotekaVisible;
            IsPrePublicationVisible = isPrePublicationVisible;
            // The region block is shown only when both flags are true; a false isPurchaseEnable
            // hides it whatever isRegionVisible says.
            IsRegionVisible = isRegionVisible && isPurchaseEnable;
            IsBuyingAvailable = isBuyingAvailable;
            ButtonText = buttonText;
            BuyAction = buyAction;
            Region = region;
            RegionName = regionName;
            // Must stay after the two assignments above, since it reads those properties rather
            // than the arguments.
            IsBottomLabelsVisible = IsAutotekaVisible || IsPrePublicationVisible;
            _delayNextChangeRegionDate = delayNextChangeRegionDate;
            _userProfile = userProfile;
            IsPurchaseEnable = isPurchaseEnable;

            // Two visible options get the two-options text; one or none falls to the single-option
            // text.
            if (IsAutotekaVisible && IsPrePublicationVisible)
            {
                OptionsText = "Подключены 2 опции";
            }
            else
            {
                OptionsText = "Подключена 1 опция";
            }

            ChangeRegionCommand = this.CreateCommandFromTask(() =>
                SelectRegionAsync());

            BuyCommand = this.CreateCommandFromTask(() =>
                BuyAsync());
        }

        #region Properties

        public ICommand ChangeRegionCommand { get; }

        public ProgressItemViewModel ProgressItem { get; set; }

        public bool IsAutotekaVisible { get; set; }

        public bool IsPrePublicationVisible { get; set; }

        public bool IsRegionVisible { get; set; }

        public bool IsBuyingAvailable { get; set; }

        public string RegionName { get; set; }

        public string ButtonText { get; set; }

        public string OptionsText { get; set; }

        public bool IsPurchaseEnable { get; set; }

        public Func<Task> BuyAction { get; }

        public ICommand BuyCommand { get; }

        public PostponeRegionItemViewModel Region
        {
            get; private set;
        }

        public bool? IsBottomLabelsVisible { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Hands the call to the delegate passed to the constructor through InvokeSafe.
        /// </summary>
        private Task BuyAsync()
        {
            return BuyAction.InvokeSafe();
        }

        private async Task SelectRegionAsync()
        {
            // Changing is allowed when no delay date is set or the date has passed. A date one day
            // ahead gives false, which reaches the picker as isAllowChangeRegion.
            var isOpenChangeRegion = _delayNextChangeRegionDate == null
                         || DateTime.Now > _delayNextChangeRegionDate;

            // Read from the profile on each call, so a profile with no tariff or no delay list
            // gives false for multiple change.
            _delayRegionsIds = _userProfile?.UserTarif?.DelayRegionsIds;
            _isMultipleChangeRegion = _delayRegionsIds?.Contains(AllRussia) ?? false;

            var ids = Region?.SelectedRegions.VerifyToIdsArray();

            // With no Region or no selected IDs there is nothing to edit, so the picker is not
            // opened.
            if (ids is null)
            {
                return;
            }

            var parameter = new SelectRegionPageViewModelNavigationParameter(
                    ids,
                    radius: Region?.Radius?.Id,
                    excludedRegions: Region?.ExcludedRegions,
                    isAllowChangeRegion: isOpenChangeRegion,
                    isMultipleChangeRegion: _isMultipleChangeRegion,
                    regionChangeTime: _delayNextChangeRegionDate,
                    regionName: RegionName,
                    userProfile: _userProfile);

            var navigationResult = await NavigationManager
                .NavigateAsync<PostponedRegionPageViewModel, SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(parameter);

            // A null result leaves the current selection unchanged.
            if (navigationResult is null)
            {
                return;
            }

            // The picked regions replace the selection, with triggerActions set to true.
            Region?.SetSelectedItems(
                   regionItems: navigationResult.SelectedRegions.VerifyToArray(),
                   triggerActions: true);

        }
        #endregion
    }
}
