/*
 * Builds the overlay that lists special programs and turns a tap on an item into navigation. The
 * constructor creates one command per destination, then materializes the item list, which reuses
 * those commands. Each command goes through OpenTargetPageAsync, which sends a clickstream event,
 * hides this overlay and only then runs the navigation call. The credits item appears only in demo
 * mode or when the settings service's user info passes the ShowCredit check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.SpecialPrograms.Items;
using ReactiveUI;

namespace Galralio.Core.ViewModels.SpecialPrograms
{
    public class SpecialProgramsListPageViewModel : BaseOverlayVm<Unit, Unit>
    {
        private readonly ISettingsService _settingsService;
		private Func<Task> _openUriTask;
        
        public IEnumerable<SpecialProgramItem> SpecialPrograms { get; }

        public ICommand OpenCreditsPageCommand { get; }
        public ICommand OpenContinueGuaranteePageCommand { get; }
        public ICommand OpenRoadAssistantCardsPageCommand { get; }
        
        public SpecialProgramsListPageViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;

            // Commands must be created before SpecialPrograms is built: ProduceSpecialPrograms
            // reads these properties, and a null command would make SpecialProgramItem throw
            // ArgumentNullException.
            OpenCreditsPageCommand = this.CreateCommandFromTask(OpenCreditsPageAsync);
            OpenContinueGuaranteePageCommand = this.CreateCommandFromTask(OpenContinueGuaranteeAsync);
            OpenRoadAssistantCardsPageCommand = this.CreateCommandFromTask(OpenRoadAssistantCardsPageAsync);

            // ToArray runs the iterator once, so the credits condition is checked at construction
            // and not again each time the list is enumerated.
            SpecialPrograms = ProduceSpecialPrograms().ToArray();
        }
        
		public override void UpdateData(Unit parameter)
		{
        }
        
        private async Task OpenTargetPageAsync(Func<Task> navigationFunction, string clickstreamTargetPage)
        {
            ClickstreamProvider.Instance.Send(
                new LorvitraServicesAdditionalServicesItemV1(clickstreamTargetPage));
            // The overlay is hidden and awaited before navigating, so the target page opens only
            // after this overlay is gone.
            await HideAsync();
            
            await navigationFunction.Invoke();
        }

        private Task OpenCreditsPageAsync() =>
            OpenTargetPageAsync( () => NavigationManager.CreditPageAsync(), 
                "credits");

        private Task OpenContinueGuaranteeAsync() =>
            OpenTargetPageAsync(() => NavigationManager.OpenContinueGuaranteeAsync(), 
                "guarantees");

        private Task OpenRoadAssistantCardsPageAsync() =>
            OpenTargetPageAsync(() => NavigationManager.OpenRoadAssistantCardsPageAsync(),
                "road maps");

        private IEnumerable<SpecialProgramItem> ProduceSpecialPrograms()
        {
            // Demo mode or a positive ShowCredit check puts credits first in the list; the other
            // two items are listed in every case.
            if (IsDemo || ConstUtils.ShowCredit(_settingsService.UserInfo))
            {
                yield return new SpecialProgramItem(
                    "Кредиты",
                    "ic_percent",
                    CoreColors.BackgroundColorNew3,
                    OpenCreditsPageCommand);
            }

            yield return new SpecialProgramItem(
                "Продленные гарантии",
                "ic_guarantee",
                CoreColors.BackgroundColorNew4,
                OpenContinueGuaranteePageCommand);

            yield return new SpecialProgramItem(
                "Карты помощи на дорогах",
                "ic_card_assistance",
                CoreColors.BackgroundColorNew5,
                OpenRoadAssistantCardsPageCommand);
        }
    }

}
