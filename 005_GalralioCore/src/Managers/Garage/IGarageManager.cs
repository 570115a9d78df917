/*
 * Declares the garage operations. Cars are listed and read, and entries are created from custom
 * data, a check, favorites or a URL. Purchase, sale, comment, cost and main-info updates, images
 * and files, cost history, monthly profits and financial or sales goals are also covered. Create
 * calls return a response DTO (an array for the favorites batch), while most updates and deletes
 * return a bool. Every method takes an optional CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.FileBinary;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths;
using Refit;
namespace Galralio.Core.Managers.Garage
{
    public interface IGarageManager
    {
        Task<GarageCar> GetByIdAsync(int id, CancellationToken ct = default);
        /// <summary>
        /// All four paging and filter arguments are nullable and default to null, so GetAllAsync()
        /// can be called bare. take comes before skip, so positional calls must keep that order.
        /// </summary>
        Task<GarageCarGetSummaryDtoGarageCarQueryResultDto> GetAllAsync(bool? isSold = null, int? take = null, int? skip = null, bool? withCount = null, CancellationToken ct = default);
        /// <summary>
        /// The period is given as two DateTimeOffset values, so each end carries its own offset.
        /// </summary>
        Task<GarageCarGetFinancialInformationResponseDto> GetFinancialInformationAsync(DateTimeOffset startedOn, DateTimeOffset endedOn, CancellationToken ct = default);
        Task<GarageResponseDto> CreateFromCustomAsync(GarageCarCreateFromCustomDto car, CancellationToken ct = default);
        Task<GarageResponseDto> CreateFromCheckAsync(int checkId, CancellationToken ct = default);
        /// <summary>
        /// Accepts several favoriteIds and returns an array of
        /// GarageCarCreateFromFavoriteResponseDto, whereas the other create calls return a single
        /// GarageResponseDto.
        /// </summary>
        Task<GarageCarCreateFromFavoriteResponseDto[]> CreateFromFavoritesAsync(int[] favoriteIds, CancellationToken ct = default);
        Task<GarageResponseDto> CreateFromUrlAsync(string url, CancellationToken ct = default);

        /// <summary>
        /// Обновить дату и стоимость покупки
        /// </summary>
        Task<bool> UpdatePurchaseDataAsync(GarageCarUpdatePurchaseDataDto data, CancellationToken ct = default);

        /// <summary>
        /// Обновить дату и стоимость продажи
        /// </summary>
        Task<bool> UpdateSaleDataAsync(GarageCarUpdateSaleDataDto data, CancellationToken ct = default);

        /// <summary>
        /// Обновить комментарий
        /// </summary>
        Task<bool> UpdateCommentAsync(GarageCarUpdateCommentDto data, CancellationToken ct = default);

        /// <summary>
        /// Обновить число потраченных средств
        /// </summary>
        Task<bool> UpdateCostsAsync(GarageCarUpdateCostsDto data, CancellationToken ct = default);

        /// <summary>
        /// Добавить файл вида
        /// </summary>
        Task<GarageResponseDto> AddImageGalleryAsync(int garageCarId, CancellationToken ct = default);

        /// <summary>
        /// Загрузить файл
        /// </summary>
        Task<FileDto> UploadFileAsync(int garageCarId, FileInfoPart file, CancellationToken ct = default);
        
        /// <summary>
        /// Удалить файл
        /// </summary>
        Task<bool> DeleteFile(int garageCarId, string fileCode, CancellationToken ct = default);

        /// <summary>
        ///  Удаление автомобиля из гаража.
        /// </summary>
        Task<bool> Delete(int garageCarId, CancellationToken ct = default);

        /// <summary>
        /// Returns the created cost as a GarageCarCostResponseDto, the same type that
        /// GetCostHistoryAsync returns in an array.
        /// </summary>
        Task<GarageCarCostResponseDto> AddCostAsync(GarageCarAddCostDto data, CancellationToken ct = default);

        /// <summary>
        /// A cost is deleted by costId alone, while UpdateCostAsync takes a full DTO.
        /// </summary>
        Task<bool> DeleteCostAsync(int costId, CancellationToken ct = default);

        Task<bool> UpdateCostAsync(GarageCarUpdateCostDto data, CancellationToken ct = default);

        /// <summary>
        /// categoryId is nullable but has no default, so every call must pass it, null included.
        /// </summary>
        Task<GarageCarCostResponseDto[]> GetCostHistoryAsync(int carId, int? categoryId, CancellationToken ct = default);
        
        /// <summary>
        /// Takes only the token, so this signature does not scope the monthly figures to one car.
        /// </summary>
        Task<GarageCarGetProfitsByMonthsResponseDto> GetProfitsByMonthsAsync(CancellationToken ct = default);

        Task<bool> UpdateMainInfoAsync(GarageCarUpdateMainInfoDto data, CancellationToken ct = default);
        
        /// <summary>
        /// Returns all goals in one GarageGoalsInfoDto, with no id parameter.
        /// </summary>
        Task<GarageGoalsInfoDto> GetListGoalsAsync(CancellationToken ct = default);
        
        /// <summary>
        /// Financial and sales goals are created through separate methods with their own DTOs.
        /// </summary>
        Task<bool> CreateFinancialGoalAsync(GarageFinancialGoalDto data, CancellationToken ct = default);
        
        Task<bool> CreateSalesGoalAsync(GarageSalesGoalDto data,  CancellationToken ct = default);
        
        /// <summary>
        /// DeleteGoalAsync and ArchiveGoalAsync both take only an int goalId, so either goal kind
        /// uses them, and calling the wrong one still compiles.
        /// </summary>
        Task<bool> DeleteGoalAsync(int goalId, CancellationToken ct = default);
        
        /// <summary>
        /// The update methods reuse the create DTOs but return the updated goal info instead of a
        /// bool.
        /// </summary>
        Task<GarageFinancialGoalInfo> UpdateFinancialGoalAsync(GarageFinancialGoalDto data, CancellationToken ct = default);

        Task<GarageSalesGoalInfo> UpdateSalesGoalAsync(GarageSalesGoalDto data, CancellationToken ct = default);
        
        Task<bool> ArchiveGoalAsync(int goalId, CancellationToken ct = default);
        
        /// <summary>
        /// Получить данные для точки входа в гараж из суперкарточки объявления.
        /// </summary>
        /// <returns></returns>
        Task<GarageAutotekaEntryPointDto> GetGarageEntryPointAsync(CancellationToken ct = default);
    }
}
