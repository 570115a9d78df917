/*
 * Declares the Refit client for the garage section of the backend. The client covers creating cars
 * from several sources, reading and filtering them, editing purchase, sale, cost and main data,
 * attaching files and gallery images, financial and monthly profit reports, and goals. Each method
 * maps to one HTTP call, and its result is the deserialized response. No state is kept between
 * calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestRequests.Garage;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths;
using Galralio.Core.Models.RestResponses.FileBinary;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с машинами в гараже
    /// </summary>
    [ControllerPath("/Garage")]
    public interface IGarageApi
    {
        [Get("/GetById/{id}")]
        Task<GarageCarGetDto> GetById(int id, CancellationToken ct = default);

        [Post("/GetAll")]
        Task<GarageCarGetSummaryDtoGarageCarQueryResultDto> GetAll(GarageCarFilterDtoQueryDto request, CancellationToken ct = default);

        /// <summary>
        /// Both period bounds are written as query values with second precision and no fractional
        /// part. The trailing Z is not a recognized format specifier, so it is copied into the
        /// string as a literal letter.
        /// </summary>
        [Get("/GetFinancialInformation")]
        Task<GarageCarGetFinancialInformationResponseDto> GetFinancialInformation([Query(Format = "yyyy'-'MM'-'dd'T'HH':'mm':'ssZ")] DateTimeOffset startedOn, [Query(Format = "yyyy'-'MM'-'dd'T'HH':'mm':'ssZ")] DateTimeOffset endedOn, CancellationToken ct = default);
        
        [Post("/CreateFromCustom")]
        Task<GarageResponseDto> CreateFromCustom(GarageCarCreateFromCustomDto car, CancellationToken ct = default);
        
        [Post("/CreateFromCheck")]
        Task<GarageResponseDto> CreateFromCheck(GarageCarCreateFromCheckDto car, CancellationToken ct = default);
        
        /// <summary>
        /// Unlike the other Create methods, this one returns an array of results instead of a
        /// single GarageResponseDto.
        /// </summary>
        [Post("/CreateFromFavorites")]
        Task<GarageCarCreateFromFavoriteResponseDto[]> CreateFromFavorites(GarageCarCreateFromFavoriteDto car, CancellationToken ct = default);
        
        [Post("/CreateFromUrl")]
        Task<GarageResponseDto> CreateFromUrl(GarageCarCreateFromUrlDto car, CancellationToken ct = default);
        
        [Post("/UpdatePurchaseData")]
        Task UpdatePurchaseData(GarageCarUpdatePurchaseDataDto data, CancellationToken ct = default);
        
        [Post("/UpdateSaleData")]
        Task UpdateSaleData(GarageCarUpdateSaleDataDto data, CancellationToken ct = default);
        
        [Post("/UpdateComment")]
        Task UpdateComment(GarageCarUpdateCommentDto data, CancellationToken ct = default);
        
        [Post("/UpdateCosts")]
        Task UpdateCosts(GarageCarUpdateCostsDto data, CancellationToken ct = default);
        
        [Post("/AddImageGallery")]
        Task<GarageResponseDto> AddImageGallery(GarageCarAddImageGalleryDto data, CancellationToken ct = default);

        /// <summary>
        /// The request goes out as multipart form data with a fixed boundary string. The file is
        /// sent as the form part named "file", and the car id travels in the route.
        /// </summary>
        [Multipart("----MyGreatBoundary")]
        [Post("/UploadFile/{garageCarId}")]
        Task<FileDto> UploadFileAsync(int garageCarId, [AliasAs("file")] FileInfoPart file, CancellationToken ct = default);

        /// <summary>
        /// The car id and the file code are both placed in the URL path, and no request body is
        /// sent.
        /// </summary>
        [Post("/DeleteFile/{garageCarId}/file/{fileCode}")]
        Task DeleteFile(int garageCarId, string fileCode, CancellationToken ct = default);
        
        [Delete("/Delete/{id}")]
        Task Delete(int id, CancellationToken ct = default);
        
        [Post("/AddCost")]
        Task<GarageCarCostResponseDto> AddCost(GarageCarAddCostDto data, CancellationToken ct = default);
        
        /// <summary>
        /// This is a DELETE with no body. The cost id is not part of the route template, so Refit
        /// sends it as a query parameter.
        /// </summary>
        [Delete("/DeleteCost")]
        Task DeleteCost(int costId, CancellationToken ct = default);
        
        [Post("/UpdateCost")]
        Task UpdateCost(GarageCarUpdateCostDto data, CancellationToken ct = default);
        
        /// <summary>
        /// Both ids go into the query string. When categoryId is null, Refit leaves it out of the
        /// query, so the call is not limited to one category.
        /// </summary>
        [Get("/GetCostHistory")]
        Task<GarageCarCostResponseDto[]> GetCostHistory(int carId, int? categoryId, CancellationToken ct = default);
        
        [Get("/GetProfitsByMonths")]
        Task<GarageCarGetProfitsByMonthsResponseDto> GetProfitsByMonths(CancellationToken ct = default);

        [Post("/UpdateMainInfo")]
        Task UpdateMainInfo(GarageCarUpdateMainInfoDto data, CancellationToken ct = default);
        
        #region Goals

        [Get("/Goals/ListGoals")]
        Task<GarageGoalsInfoDto> ListGoals(CancellationToken ct = default);

        [Post("/Goals/CreateFinancialGoal")]
        Task CreateFinancialGoal(GarageFinancialGoalDto data, CancellationToken ct = default);

        [Post("/Goals/CreateSalesGoal")]
        Task CreateSalesGoal(GarageSalesGoalDto data, CancellationToken ct = default);

        /// <summary>
        /// The goal id is a simple value outside the route, so it travels as a query parameter on
        /// this POST and the body is empty. ArchiveGoal below sends its id the same way.
        /// </summary>
        [Post("/Goals/DeleteGoal")]
        Task DeleteGoal(int goalId, CancellationToken ct = default);

        /// <summary>
        /// Unlike the create calls, the update calls return the server's updated goal info.
        /// </summary>
        [Post("/Goals/UpdateFinancialGoal")]
        Task<GarageFinancialGoalInfo> UpdateFinancialGoal(GarageFinancialGoalDto data, CancellationToken ct = default);

        [Post("/Goals/UpdateSalesGoal")]
        Task<GarageSalesGoalInfo> UpdateSalesGoal(GarageSalesGoalDto data, CancellationToken ct = default);

        [Post("/Goals/ArchiveGoal")]
        Task ArchiveGoal(int goalId, CancellationToken ct = default);

        #endregion

        [Get("/GetGarageEntryPoint")]
        Task<GarageAutotekaEntryPointDto> GetGarageEntryPoint(CancellationToken ct = default);
    }
}
