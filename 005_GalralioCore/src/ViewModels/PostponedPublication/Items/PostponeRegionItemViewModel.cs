/*
 * Holds the regions to choose from, the chosen ones with their joined display text, and an
 * optional radius looked up by id. SetItems must run before SetSelectedItems, because selection is
 * matched only against the current Regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.ViewModels.Common.Filters;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// The region field of a postponed publication tariff. Selected regions are always taken from
    /// the items given to SetItems.
    /// </summary>
    public class PostponeRegionItemViewModel : BaseFilterItemViewModel
    {
        private readonly ConstantModelDto[] _radiusItems;

        public PostponeRegionItemViewModel(Func<Task> tap, ConstantModelDto[] radiusItems)
            : base("Регион", "Выберите регион", tap)
        {
            // A null list becomes empty, so every radius id then resolves to null.
            _radiusItems = radiusItems ?? Array.Empty<ConstantModelDto>();
        }

        public RegionItem[] Regions { get; private set; } = Array.Empty<RegionItem>();

        [Reactive] public RegionItem[] SelectedRegions { get; set; }

        [Reactive] public HashSet<int> ExcludedRegions { get; set; }

        [Reactive] public string Price { get; set; }

        public ConstantModelDto Radius { get; private set; }

        public ReactiveCommand<Unit, Unit> TapRegionCommand => TapCommand;

        /// <summary>
        /// Replacing the list does not recompute SelectedRegions or Value.
        /// </summary>
        public void SetItems(IEnumerable<RegionItem> items)
        {
            Regions = items.VerifyToArray();
        }

        public void SetSelectedItems(IEnumerable<RegionItem> regionItems, bool triggerActions = false, int? selectedRadiusId = null)
        {
            // Id 0 and null both mean no radius; an id that is not in the list also gives null.
            Radius = selectedRadiusId is 0 or null
                ? null
                : _radiusItems.FirstOrDefault(item => item.Id == selectedRadiusId);

            var selectedIds = regionItems?.Select(a => a.DorviraId).VerifyToArray() ?? Array.Empty<int>();
            // Matching is by DorviraId, so given items that are not in Regions are dropped, and
            // the result follows the order of Regions, not that of the argument.
            SelectedRegions = Regions.Where(a => selectedIds.Contains(a.DorviraId)).ToArray();
            // Two regions named A and B give "A · B"; no region gives null.
            Value = SelectedRegions.Length > 0
                ? SelectedRegions.Select(item => item.Name).Aggregate((a, b) => a + " · " + b)
                : null;

            if (triggerActions)
                NotifySomethingChanged();
        }
    }
}
