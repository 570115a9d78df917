/*
 * Declares a cache of server-supplied lookup tables exposed as get-only properties, with
 * NeedUpdate and UpdateAsync to refresh them. Marks is the one table exposed as a Dictionary<int,
 * ConstantModelDto>; every other table is a DictionaryConstantsModelDto.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Managers.Dictionarys
{
    /// <summary>
    /// Словарь со значениями сервера
    /// </summary>
    public interface IDictionaryManager
    {
        DictionaryConstantsModelDto ExternSources { get; }
        DictionaryConstantsModelDto BodyColors { get; }
        DictionaryConstantsModelDto BodyTypes { get; }
        DictionaryConstantsModelDto CarStates { get; }
        DictionaryConstantsModelDto Drives { get; }
        DictionaryConstantsModelDto Engines { get; }
        DictionaryConstantsModelDto Transmissions { get; }
        DictionaryConstantsModelDto CountryManufacture { get; }
        DictionaryConstantsModelDto SellerTypes { get; }
        DictionaryConstantsModelDto NewTagTypes { get; }
        /// <summary>
        /// Keyed by int, so a mark is looked up directly by its numeric id.
        /// </summary>
        Dictionary<int, ConstantModelDto> Marks { get; }
        DictionaryConstantsModelDto Visibility { get; }
        DictionaryConstantsModelDto RestrictionsOnRegistrationActions { get; }
        DictionaryConstantsModelDto OwnersCount { get;  }
        DictionaryConstantsModelDto FavoriteStatuses { get; }
        DictionaryConstantsModelDto Radius { get; }
        DictionaryConstantsModelDto ChangePriceTypeNew { get; }
        DictionaryConstantsModelDto FilterRestrictionDescription { get; }

        /// <summary>
        /// NeedUpdate is synchronous, so a caller can check it before deciding to await
        /// UpdateAsync, which reports its outcome as a bool.
        /// </summary>
        bool NeedUpdate();

        Task<bool> UpdateAsync();

        /// <summary>
        /// Takes the favorite statuses as a ConstantModelDto array and returns void, so the caller
        /// gets no result to check.
        /// </summary>
        void TryUpdateFavoriteStatues(ConstantModelDto[] favoriteStatuses);

        /// <summary>
        /// visibilityIndex is a nullable int, so callers may pass null directly.
        /// </summary>
        ConstantModelDto GetVisibility(int? visibilityIndex);
    }
}
