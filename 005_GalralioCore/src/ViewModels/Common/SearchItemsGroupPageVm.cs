/*
 * Builds a page of search results grouped by publish year from its navigation parameter. It reuses
 * the caller's show-actions command when that command has the expected type.
 */
using System.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Common
{
    public class SearchItemsGroupPageVm : BasePageViewModel<SearchItemsGroupPageVmNavigationParameter>
    {
        public int Count { get; private set; }
        public string Title { get; private set; }
        public SearchItemGroup[] Items { get; private set; }
        public string Subtitle { get; private set; }

        public override void Prepare(SearchItemsGroupPageVmNavigationParameter parameter)
        {
            // If the parameter's command is null or of another type, a new one is made with the
            // "search" tag, this page's navigation manager and the page itself.
            var command = parameter.ShowActionsCommand as ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>
                          ?? ConstUtils.CreateShowActionsCommand(null, "search", NavigationManager, this);
            // Groups follow the order in which each year first appears in Data. Results without a
            // publish date share a null-key group whose title is just " год".
            Items = parameter.Data
                .Select(a => ConstUtils.CreateItemVm(a, command))
                .GroupBy(a => a.PublishDate?.Year)
                .Select(g => new SearchItemGroup($"{g.Key} год", g)).ToArray();
            // Counts the raw results, not the groups.
            Count = parameter.Data.Length;
            Title = parameter.Title;
            // When IsShowroom is null, Subtitle is left unset.
            if (parameter.IsShowroom.HasValue)
            {
                Subtitle = parameter.IsShowroom.Value ? "Автосалон" : "Частное лицо";
            }
        }
    }
}
