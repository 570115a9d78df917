/*
 * Builds a multi-select page of tags grouped by their extern source and returns the chosen tag ids
 * when applied. Prepare stores the incoming ids, which only decide which tags start selected.
 * LoadItemsAsync produces a flat list where each source with tags contributes a text header
 * followed by its tag items. The commands then work on that list: Apply gathers ids of selected
 * tags and closes, Clear deselects every tag, and SelectAll flips all tags between all-on and
 * all-off. Header items are never selectable, so each command filters to TagItemViewModel before
 * touching selection.
 */
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Search.Items;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectTagsPageViewModel : BaseItemsPageViewModel<BaseItemViewModel, NavigationParameter<int[]>, NavigationResult<int[]>>
    {
        /// <summary>
        /// Substrings looked for in a source name to pick a fixed display name in
        /// GetUpdatedExternSourceName.
        /// </summary>
        private const string AutoRuTag = "auto";
        private const string DorviraTag = "dorvira";
        private const string DromTag = "drom";
        private const string YoulaTag = "youla";
        private readonly IDictionaryManager _dictionaryManager;
        /// <summary>
        /// Ids passed in through Prepare; GetTagItem checks membership against them to preset
        /// IsSelected.
        /// </summary>
        private int[] _selectedIds;


        public SelectTagsPageViewModel(
            IDictionaryManager dictionaryManager)
        {
            _dictionaryManager = dictionaryManager;

            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
            ClearCommand = this.CreateCommandFromAction(Clear);
            SelectAllCommand = this.CreateCommandFromAction(SelectAll);
        }

        public ICommand SelectAllCommand { get; }

        public ICommand ApplyCommand { get; }

        public ICommand ClearCommand { get; }


        public override void Prepare(NavigationParameter<int[]> parameter)
        {
            _selectedIds = parameter.Data.VerifyToArray();
        }

        protected override Task<IEnumerable<BaseItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            return Task.FromResult(GetItems());
        }

        private Task ApplyAsync()
        {
            // The as-cast check already removes headers, so the Cast after it cannot fail; ids
            // come out in list order.
            var result = Items
                .Where(item => (item as TagItemViewModel)?.IsSelected == true)
                .Cast<TagItemViewModel>()
                .Select(item => item.Item.Id)
                .VerifyToArray();

            SetResult(new NavigationResult<int[]>(result));

            // Result is set before closing so it is in place when the page is dismissed.
            return CloseCommand.ExecuteAsync();
        }

        private void Clear()
        {
            Items.InvokeForEach(item =>
            {
                if (item is TagItemViewModel { } tagItem)
                    tagItem.IsSelected = false;
            });
        }

        private void SelectAll()
        {
            // All returns true for an empty sequence, so with no tag items the flag is true and
            // the loop below has nothing to change anyway.
            var allEnabled = Items
                .Where(a => a is TagItemViewModel)
                .All(a => ((TagItemViewModel)a).IsSelected);

            // Example: 3 tags with 2 selected gives allEnabled false, so all 3 become selected;
            // pressing again with all 3 selected clears them.
            Items.InvokeForEach(item =>
            {
                if (item is TagItemViewModel { } tagItem)
                    tagItem.IsSelected = !allEnabled;
            });
        }

        private IEnumerable<BaseItemViewModel> GetItems()
        {
            // Built lazily with yield; the header for a source is emitted only when it has at
            // least one tag, so empty sources leave no orphan header.
            foreach (var externSource in _dictionaryManager.ExternSources.Data)
            {
                var tagTypesByExternSource = GetTagTypes(externSource.Id);
                if (tagTypesByExternSource.NotNullAndAny())
                {
                    yield return new TextItemViewModel(GetUpdatedExternSourceName(externSource.Name));
                    foreach (var tagTypeItem in tagTypesByExternSource)
                    {
                        yield return tagTypeItem;
                    }
                }
            }
        }

        private IEnumerable<TagItemViewModel> GetTagTypes(int id)
        {
            // The null-conditional makes this return null when NewTagTypes.Data is null, which the
            // caller's NotNullAndAny check has to handle.
            return _dictionaryManager.NewTagTypes.Data
                ?.Where(item => item.ExternSource == id)
                .Select(GetTagItem)
                .VerifyToArray();
        }

        internal static string GetUpdatedExternSourceName(string name)
        {
            // Checks run in this order and the first substring found wins, so a name containing
            // two tags gets the earlier mapping.
            if (name != null)
            {
                if (name.Contains(AutoRuTag)) return "Авто.ру";
                if (name.Contains(DorviraTag)) return "Авито";
                if (name.Contains(DromTag)) return "Дром";
                if (name.Contains(YoulaTag)) return "Юла";
            }

            // Names with no matching tag are returned unchanged; a null name becomes an empty
            // string.
            return name ?? string.Empty;
        }

        private TagItemViewModel GetTagItem(ConstantModelDto constantModelDto)
        {
            return new TagItemViewModel(constantModelDto, constantModelDto.Name)
            {
                IsSelected = _selectedIds?.Contains(constantModelDto.Id) == true
            };
        }
    }
}
