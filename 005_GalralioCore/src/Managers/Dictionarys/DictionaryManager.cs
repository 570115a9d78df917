/*
 * Keeps the lookup lists that filters and screens read: dictionaries loaded from the server and
 * keyed by type, a map of marks by id, favorite statuses, and fixed lists built in the
 * constructor. NeedUpdate reports whether any loaded set is still empty. UpdateAsync then fetches
 * constants, marks and favorite statuses in that order and stops at the first step that fails. The
 * typed properties read the shared _commonDictionary through GetDictionary, which hands back an
 * empty placeholder for a type that has not been loaded, so callers get an object instead of a
 * missing entry before loading.
 */
using Galralio.Core.Enums;
using Galralio.Core.Managers.Client;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Galralio.Core.Managers.Dictionarys
{
    public class DictionaryManager : IDictionaryManager
    {
        private readonly IClientManager _clientManager;
        private readonly IFavoriteManager _favoriteManager;
        /// <summary>
        /// Replaced as a whole by UpdateDictionaryAsync. It holds one entry per key, and when the
        /// response repeats a key, the first item wins.
        /// </summary>
        private Dictionary<DictionaryTypeEnum?, DictionaryConstantsModelDto> _commonDictionary;

        #region Public Properites

        /// <summary>
        /// Built once in the constructor and never reloaded from the server.
        /// </summary>
        public DictionaryConstantsModelDto ChangePriceTypeNew { get; }

        #endregion

        /// <summary>
        /// Only fixed lists are filled here. _commonDictionary and Marks start empty, so NeedUpdate
        /// returns true until UpdateAsync succeeds.
        /// </summary>
        public DictionaryManager(IClientManager clientManager, IFavoriteManager favoriteManager)
        {
            _clientManager = clientManager;
            _favoriteManager = favoriteManager;

            _commonDictionary = new Dictionary<DictionaryTypeEnum?, DictionaryConstantsModelDto>();
            Marks = new Dictionary<int, ConstantModelDto>();

            // GetVisibility looks entries up by array position, not by Id, so index 0 gives the
            // "all" entry with Id 1. That entry's Value is null, while the other two carry a
            // filter enum value.
            Visibility = new DictionaryConstantsModelDto()
            {
                Data = new ConstantModelDto[]
               {
                    new ConstantModelDto() { Id = 1, Name = "Все", Value = null },
                    new ConstantModelDto() { Id = 2, Name = "Автодилер", Value = (int)VisibilityFilterEnum.OnlyDealers },
                    new ConstantModelDto() { Id = 3, Name = "Физ. лица", Value = (int)VisibilityFilterEnum.OnlyPrivateAdverts }
               }
            };

            // Data stays unset until TryUpdateFavoriteStatues assigns it. The same object is kept
            // and only its Data is swapped, so callers holding this reference see later updates.
            FavoriteStatuses = new DictionaryConstantsModelDto();

            // Each Id is the distance in kilometres that its label shows, from 0 to 2000.
            Radius = new DictionaryConstantsModelDto()
            {
                Key = DictionaryTypeEnum.Radius,
                Data = new ConstantModelDto[]
                {
                    new ConstantModelDto() { Id = 0, Name = "0 км" },
                    new ConstantModelDto() { Id = 30, Name = "30 км" },
                    new ConstantModelDto() { Id = 50, Name = "50 км" },
                    new ConstantModelDto() { Id = 70, Name = "70 км" },
                    new ConstantModelDto() { Id = 100, Name = "100 км" },
                    new ConstantModelDto() { Id = 150, Name = "150 км" },
                    new ConstantModelDto() { Id = 200, Name = "200 км" },
                    new ConstantModelDto() { Id = 300, Name = "300 км" },
                    new ConstantModelDto() { Id = 400, Name = "400 км" },
                    new ConstantModelDto() { Id = 500, Name = "500 км" },
                    new ConstantModelDto() { Id = 600, Name = "600 км" },
                    new ConstantModelDto() { Id = 700, Name = "700 км" },
                    new ConstantModelDto() { Id = 800, Name = "800 км" },
                    new ConstantModelDto() { Id = 900, Name = "900 км" },
                    new ConstantModelDto() { Id = 1000, Name = "1000 км" },
                    new ConstantModelDto() { Id = 1500, Name = "1500 км" },
                    new ConstantModelDto() { Id = 2000, Name = "2000 км" }
                }
            };

            RestrictionsOnRegistrationActions = new DictionaryConstantsModelDto
            {
                Data = new[]
                {
                    new ConstantModelDto() { Id = (int)RestrictionsOnRegistrationActionsEnum.Without_encumbrances, Name = "Без огранич." },
                    new ConstantModelDto() { Id = (int)RestrictionsOnRegistrationActionsEnum.With_encumbrances, Name = "С огранич."}
                }
            };

            OwnersCount = new DictionaryConstantsModelDto
            {
                Data = new[]
                {
                    new ConstantModelDto() { Id = (int)OwnersFilterEnum.OneOwner, Name = "1 владелец" },
                    new ConstantModelDto() { Id = (int)OwnersFilterEnum.ManyOwners, Name = "До 2 владельцев"},
                    new ConstantModelDto() { Id = (int)OwnersFilterEnum.MoreOwners, Name = "3 и более владельцев" }
                }
            };

            ChangePriceTypeNew = new DictionaryConstantsModelDto
            {
                Data = new[]
                {
                    new ConstantModelDto() { Id = (int)AdvertViewModel.ChangePriceTypeEnum.WasDecrease, Name = "Снижалась" },
                    new ConstantModelDto() { Id = (int)AdvertViewModel.ChangePriceTypeEnum.NotChange, Name = "Не снижал." },
                }
            };
        }

        /// <summary>
        /// True while constants, marks or favorite status data have not been loaded yet.
        /// </summary>
        public bool NeedUpdate()
        {
            return _commonDictionary.IsNullOrEmpty()
                || Marks.IsNullOrEmpty()
                || FavoriteStatuses.Data.IsNullOrEmpty();
        }

        /// <summary>
        /// Each step runs only if the one before it returned true. On a failure the method returns
        /// false, and data stored by earlier successful steps stays in place.
        /// </summary>
        public async Task<bool> UpdateAsync()
        {
            var updated = await UpdateDictionaryAsync();

            if (updated)
            {
                updated = await UpdateMarksAsync();
            }

            if (updated)
            {
                updated = await UpdateFavoriteStatusesAsync();
            }

            return updated;
        }

        /// <summary>
        /// Puts a "no status" entry with Id 0 and a transparent colour before the given statuses.
        /// For example, input with Ids 5 and 7 yields Data with Ids 0, 5, 7, and null input leaves
        /// just the Id 0 entry.
        /// </summary>
        public void TryUpdateFavoriteStatues(ConstantModelDto[] favoriteStatuses)
        {
            var favoriteStatusesAll = new[]
            {
                new ConstantModelDto
                {
                    Id = 0,
                    Name = "Без статуса",
                    Code = CoreColors.transparentHex
                }
            };

            if (favoriteStatuses != null)
            {
                favoriteStatusesAll = favoriteStatusesAll.Concat(favoriteStatuses).ToArray();
            }

            FavoriteStatuses.Data = favoriteStatusesAll;
        }

        #region Dictionarys

        public DictionaryConstantsModelDto ExternSources => GetDictionary(DictionaryTypeEnum.ExternSources);

        public DictionaryConstantsModelDto BodyColors => GetDictionary(DictionaryTypeEnum.BodyColors);

        public DictionaryConstantsModelDto BodyTypes => GetDictionary(DictionaryTypeEnum.BodyTypes);

        public DictionaryConstantsModelDto CarStates => GetDictionary(DictionaryTypeEnum.CarStates);

        public DictionaryConstantsModelDto Drives => GetDictionary(DictionaryTypeEnum.Drives);

        public DictionaryConstantsModelDto Engines => GetDictionary(DictionaryTypeEnum.Engines);

        public DictionaryConstantsModelDto Transmissions => GetDictionary(DictionaryTypeEnum.Transmissions);

        /// <summary>
        /// Reads the MarkTypes entry even though the property has a different name.
        /// </summary>
        public DictionaryConstantsModelDto CountryManufacture => GetDictionary(DictionaryTypeEnum.MarkTypes);

        public DictionaryConstantsModelDto SellerTypes => GetDictionary(DictionaryTypeEnum.SellerTypes);

        public DictionaryConstantsModelDto NewTagTypes => GetDictionary(DictionaryTypeEnum.NewTagTypes);

        public Dictionary<int, ConstantModelDto> Marks { get; private set; }

        public DictionaryConstantsModelDto Visibility { get; }

        public DictionaryConstantsModelDto RestrictionsOnRegistrationActions { get; }

        public DictionaryConstantsModelDto OwnersCount { get; }

        public DictionaryConstantsModelDto FavoriteStatuses { get; }

        public DictionaryConstantsModelDto Radius { get; }

        public DictionaryConstantsModelDto FilterRestrictionDescription => GetDictionary(DictionaryTypeEnum.FilterRestrictionDescription);
        #endregion

        /// <summary>
        /// Returns null when no index is given.
        /// </summary>
        public ConstantModelDto GetVisibility(int? visibilityIndex)
        {
            ConstantModelDto visibility = null;

            if (visibilityIndex.HasValue)
            {
                // The index is a position in Data, so the valid values are 0 to 2. A larger index
                // makes ElementAt throw ArgumentOutOfRangeException.
                visibility = Visibility.Data?.ElementAt(visibilityIndex.Value);
            }

            return visibility;
        }

        #region private methods

        private async Task<bool> UpdateDictionaryAsync()
        {
            // On failure the old dictionaries are left untouched and false stops UpdateAsync.
            var (succes, response) = await _clientManager.GetConstantsAsync();

            if (!succes)
            {
                return false;
            }

            // Clearing first also empties the old instance for anyone still holding it, before the
            // new dictionary replaces the field.
            _commonDictionary.Clear();

            _commonDictionary = response
                .GroupBy(x => x.Key)
                .ToDictionary(
                    g => g.Key,
                    g => g.FirstOrDefault());

            return true;
        }

        /// <summary>
        /// Same pattern as UpdateDictionaryAsync, but for marks keyed by Id; when an Id repeats,
        /// the first mark is kept.
        /// </summary>
        private async Task<bool> UpdateMarksAsync()
        {
            var (succes, response) = await _clientManager.GetMarksAsync();

            if (!succes)
            {
                return false;
            }

            Marks.Clear();

            // The public setter is private, so only this method swaps in a new map.
            Marks = response
                .GroupBy(x => x.Id)
                .ToDictionary(
                    g => g.Key,
                    g => g.FirstOrDefault());

            return true;
        }

        private async Task<bool> UpdateFavoriteStatusesAsync()
        {
            var favoriteStatuses = await _favoriteManager.GetFavoriteStatusesAsync();

            // A null or empty list counts as a failure, so UpdateAsync returns false and
            // NeedUpdate keeps returning true.
            if (favoriteStatuses.IsNullOrEmpty())
            {
                return false;
            }

            // A null Code becomes an empty string, while the "no status" entry added by
            // TryUpdateFavoriteStatues uses the transparent colour.
            var constantModelDtos = favoriteStatuses
                .Select(o => new ConstantModelDto
                {
                    Id = o.Id,
                    Name = o.Name,
                    Code = o.Code ?? string.Empty
                })
                .ToArray();

            TryUpdateFavoriteStatues(constantModelDtos);
            return true;
        }

        #endregion

        /// <summary>
        /// For a type with no loaded entry, a new empty placeholder is built on every call. It is
        /// not stored, so a later successful load is picked up by the next call.
        /// </summary>
        public DictionaryConstantsModelDto GetDictionary(DictionaryTypeEnum? type)
        {
            if (!_commonDictionary.ContainsKey(type))
            {
                return new DictionaryConstantsModelDto
                {
                    Key = type,
                    Description = string.Empty,
                    Data = new ConstantModelDto[0]
                };
            }

            return _commonDictionary[type];
        }
    }
}
