/*
 * Builds a report card from editable text and flag properties and rebuilds it when ChangeCommand
 * runs. ChangeItem creates a new progress item with the values 300 and 200, then a report item
 * from the current Name, Description, Count, IsBuyingAvailable and ButtonText. The constructor
 * assigns those properties before its first ChangeItem call so that the initial card shows them.
 * Each card gets a danger text colour and a callback that opens the tariffs page through
 * NavigationManager.
 */
using System.Windows.Input;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitReportCardViewModel : BasePageViewModel
    {
        public UiKitReportCardViewModel()
        {
            // The command runs synchronously and rebuilds the card, which picks up any property
            // edits made since the last build.
            ChangeCommand = this.CreateCommandFromAction(OnChangeCommandAsync);

            Name = "Полные отчеты";
            Description = "До 10 марта · 180 дней";
            Count = "1 из 30";
            IsBuyingAvailable = true;
            ButtonText = "Продлить";
            
            ChangeItem();
        }
        
        #region Properties

        [Reactive] public ReportItemViewModel? Item { get; set; }
        
        [Reactive] public ProgressItemViewModel? ProgressItem { get; set; }
        
        [Reactive] public string? Name { get; set; }
        
        [Reactive] public string? Description { get; set; }
        
        [Reactive] public string? Count { get; set; }
        
        [Reactive] public bool IsBuyingAvailable { get; set; }
        
        [Reactive] public string? ButtonText { get; set; }
        
        public ICommand? ChangeCommand { get; }

        #endregion Properties

        #region Methods Private

        private void OnChangeCommandAsync()
        {
            ChangeItem();
        }
        
        /// <summary>
        /// Each call replaces both ProgressItem and Item with new instances. Values are copied in
        /// at build time, so the card does not follow property changes until the next call.
        /// </summary>
        private void ChangeItem()
        {
            ProgressItem = new(300, 200);
            Item = new(ProgressItem,
                Name,
                Description,
                Count,
                IsBuyingAvailable,
                ButtonText,
                CoreColors.TextDanger,
                () => NavigationManager.ShowTariffsPageAsync(),
                false,
                null,
                true);
        }

        #endregion Methods Private
    }
}
