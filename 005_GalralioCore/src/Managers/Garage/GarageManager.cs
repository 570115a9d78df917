/*
 * Exposes each garage endpoint of the IGarageApi client as a task-returning method. Every method
 * follows the same path. It builds or takes a request DTO and passes a lambda that calls the
 * matching Api method to HttpService.RequestAsync, along with the caller's token and the
 * DefaultRetry policy. It then checks the response with CheckResponse. Data-returning methods
 * yield response.Result on success and null, default or an empty array otherwise. Command-style
 * methods return the CheckResponse outcome as a bool. The class has no fields of its own; the Api
 * client is supplied through the base constructor.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestRequests.Garage;
using Galralio.Core.Models.RestResponses.FileBinary;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Services.Http.Api;
using static Galralio.Core.Mappers.GarageMapper;

namespace Galralio.Core.Managers.Garage
{
	/// <summary>
	/// All methods call the inherited HttpService and CheckResponse helpers rather than Api alone,
	/// so changing how calls are retried or checked means editing those shared helpers, not each
	/// method here.
	/// </summary>
	public class GarageManager : BaseManager<IGarageApi>, IGarageManager
	{
		/// <summary>
		/// The api instance goes only to the base constructor; the methods below read it back
		/// through the inherited Api member.
		/// </summary>
		public GarageManager(IGarageApi api) : base(api) { }

		public async Task<GarageCar> GetByIdAsync(int id, CancellationToken ct = default)
		{
			// The Api call sits inside a lambda that gets its own token (pollyCt) from
			// RequestAsync instead of using ct directly. This lets the wrapper run it again under
			// DefaultRetry; calling Api.GetById outside the lambda would bypass that.
			var response =
					await HttpService.RequestAsync(pollyCt => Api.GetById(id, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// A failed check returns default instead of throwing, so callers must treat that value
			// as the failure case.
			if (!CheckResponse(response))
				return default;

			// GarageMapper.Map turns the response DTO into the GarageCar model.
			return Mappers.GarageMapper.Map(response.Result);
		}

		/// <summary>
		/// take, skip and withCount are passed to the request unchanged, nulls included.
		/// </summary>
		public async Task<GarageCarGetSummaryDtoGarageCarQueryResultDto> GetAllAsync(bool? isSold, int? take, int? skip,
			bool? withCount, CancellationToken ct = default)
		{
			// Filter uses a nested initializer without new, so IsSold is set on the Filter object
			// the DTO already holds. A null isSold collapses to default, which is false:
			// GetAllAsync(null, 20, 0, true) sends Take 20, Skip 0 and IsSold false.
			var request = new GarageCarFilterDtoQueryDto
			{
				Take = take,
				Skip = skip,
				WithCount = withCount,
				Filter =
				{
					IsSold = isSold ?? default
				}
			};

			var response =
					await HttpService.RequestAsync(pollyCt => Api.GetAll(request, pollyCt), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);

			// Null is the failure signal here, as in the other data-returning methods.
			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<GarageCarGetFinancialInformationResponseDto> GetFinancialInformationAsync(
			DateTimeOffset startedOn, DateTimeOffset endedOn, CancellationToken ct = default)
		{
			// startedOn and endedOn are sent as given; nothing here checks their order, so a start
			// after the end is left to the server.
			var response =
					await HttpService.RequestAsync(pollyCt => Api.GetFinancialInformation(startedOn, endedOn, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<GarageResponseDto> CreateFromCustomAsync(GarageCarCreateFromCustomDto car,
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.CreateFromCustom(car, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<GarageResponseDto> CreateFromCheckAsync(int checkId, CancellationToken ct = default)
		{
			// Wraps the single checkId into its request DTO so callers need not build it.
			var car = new GarageCarCreateFromCheckDto
			{
				CheckId = checkId
			};

			var response =
				await HttpService.RequestAsync(pollyCt => Api.CreateFromCheck(car, pollyCt), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<GarageCarCreateFromFavoriteResponseDto[]> CreateFromFavoritesAsync(int[] favoriteIds,
			CancellationToken ct = default)
		{
			// The whole id array goes in one request inside one retry scope, so a retried attempt
			// resends every id.
			var car = new GarageCarCreateFromFavoriteDto
			{
				FavoriteIds = favoriteIds
			};

			var response =
					await HttpService.RequestAsync(pollyCt => Api.CreateFromFavorites(car, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<GarageResponseDto> CreateFromUrlAsync(string url, CancellationToken ct = default)
		{
			// The url string is sent without local validation; any rejection comes back through
			// the response check.
			var car = new GarageCarCreateFromUrlDto
			{
				Url = url
			};

			var response =
					await HttpService.RequestAsync(pollyCt => Api.CreateFromUrl(car, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<bool> UpdatePurchaseDataAsync(GarageCarUpdatePurchaseDataDto data,
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdatePurchaseData(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// Update methods return only whether the check passed; no payload is read from the
			// response.
			return CheckResponse(response);
		}

		public async Task<bool> UpdateSaleDataAsync(GarageCarUpdateSaleDataDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateSaleData(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<bool> UpdateCommentAsync(GarageCarUpdateCommentDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateComment(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<bool> UpdateCostsAsync(GarageCarUpdateCostsDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateCosts(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<GarageResponseDto> AddImageGalleryAsync(int garageCarId, CancellationToken ct = default)
		{
			// Only the car id is sent; the returned GarageResponseDto is the sole output on
			// success.
			var data = new GarageCarAddImageGalleryDto
			{
				GarageCarId = garageCarId
			};

			var response =
					await HttpService.RequestAsync(pollyCt => Api.AddImageGallery(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<FileDto> UploadFileAsync(int garageCarId, FileInfoPart file, CancellationToken ct = default)
		{
			// The lambda captures the same FileInfoPart reference, so every attempt the wrapper
			// makes uses that one file object.
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UploadFileAsync(garageCarId, file, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<bool> DeleteFile(int garageCarId, string fileCode, CancellationToken ct = default)
		{
			// Both garageCarId and fileCode are needed to name the file to remove.
			var response = await HttpService.RequestAsync(pollyCt => Api.DeleteFile(garageCarId, fileCode, pollyCt), ct,
				retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<bool> Delete(int garageCarId, CancellationToken ct = default)
		{
			var response = await HttpService.RequestAsync(pollyCt => Api.Delete(garageCarId, pollyCt), ct,
				retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<GarageCarCostResponseDto> AddCostAsync(GarageCarAddCostDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.AddCost(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<bool> DeleteCostAsync(int costId, CancellationToken ct = default)
		{
			var response = await HttpService.RequestAsync(pollyCt => Api.DeleteCost(costId, pollyCt), ct,
				retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<bool> UpdateCostAsync(GarageCarUpdateCostDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateCost(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<GarageCarCostResponseDto[]> GetCostHistoryAsync(int carId, int? categoryId,
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.GetCostHistory(carId, categoryId, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// A failed check and a null Result both yield an empty array, so callers can enumerate
			// the return without a null check. This is the only method here that uses that
			// fallback. categoryId is passed through, null included.
			if (!CheckResponse(response))
				return Array.Empty<GarageCarCostResponseDto>();

			return response.Result ?? Array.Empty<GarageCarCostResponseDto>();
		}

		public async Task<GarageCarGetProfitsByMonthsResponseDto> GetProfitsByMonthsAsync(
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.GetProfitsByMonths(pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// No arguments beyond the token are sent; failure yields null.
			if (!CheckResponse(response))
				return null;

			return response.Result;
		}

		public async Task<bool> UpdateMainInfoAsync(GarageCarUpdateMainInfoDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateMainInfo(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

		public async Task<GarageGoalsInfoDto> GetListGoalsAsync(CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.ListGoals(pollyCt), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);

			// Same success-or-null rule as the methods above, written as a conditional expression.
			return !CheckResponse(response) ? null : response.Result;
		}

		public async Task<bool> CreateFinancialGoalAsync(GarageFinancialGoalDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.CreateFinancialGoal(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// Passes false as the second argument to CheckResponse, as do the other goal create,
			// delete and update methods. ArchiveGoalAsync uses the one-argument form instead. What
			// the flag changes is decided inside CheckResponse.
			return CheckResponse(response, false);
		}

		public async Task<bool> CreateSalesGoalAsync(GarageSalesGoalDto data, CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.CreateSalesGoal(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response, false);
		}

		public async Task<bool> DeleteGoalAsync(int goalId, CancellationToken ct = default)
		{
			var response =
				await HttpService.RequestAsync(pollyCt => Api.DeleteGoal(goalId, pollyCt), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response, false);
		}

		public async Task<GarageFinancialGoalInfo> UpdateFinancialGoalAsync(GarageFinancialGoalDto data,
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateFinancialGoal(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			// Returns the goal info sent back by the server on success, and null otherwise.
			return CheckResponse(response, false) ? response.Result : null;
		}

		public async Task<GarageSalesGoalInfo> UpdateSalesGoalAsync(GarageSalesGoalDto data,
			CancellationToken ct = default)
		{
			var response =
					await HttpService.RequestAsync(pollyCt => Api.UpdateSalesGoal(data, pollyCt), ct,
						retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response, false) ? response.Result : null;
		}

		public async Task<bool> ArchiveGoalAsync(int goalId, CancellationToken ct = default)
		{
			// Archiving goes through a separate endpoint from DeleteGoalAsync, even though both
			// take only the goal id.
			var response =
				await HttpService.RequestAsync(pollyCt => Api.ArchiveGoal(goalId, pollyCt), ct,
					retryPolicy: RetryPolicyTypes.DefaultRetry);

			return CheckResponse(response);
		}

        public async Task<GarageAutotekaEntryPointDto> GetGarageEntryPointAsync(CancellationToken ct = default)
        {
            var response =
                    await HttpService.RequestAsync(pollyCt => Api.GetGarageEntryPoint(pollyCt), ct, retryPolicy: RetryPolicyTypes.DefaultRetry);

            // Failure yields null, matching the other read methods.
            return !CheckResponse(response) ? null : response.Result;
        }

    }
}
