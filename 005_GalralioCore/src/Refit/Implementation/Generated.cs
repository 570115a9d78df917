/*
 * Implements the garage, image and market HTTP API interfaces by handing every call to Refit's
 * request builder. Each method puts its parameters into an object array in declaration order. It
 * then asks requestBuilder for the send function of the interface method with the same name and
 * parameter types, runs that function with the shared HttpClient and the array, and casts the
 * returned object to the method's Task type. The HTTP verb, route, body and query mapping are not
 * decided here; Refit reads them from the matching interface method. The image and market classes
 * receive the client and builder through their constructors and keep both for the life of the
 * instance.
 */
namespace Refit.Implementation
{
    [global::System.Reflection.Obfuscation(Exclude=true)]
    static partial class GeneratedGalralio_Core
    {
        partial class GalralioCoreServicesHttpApiIGarageApi : Galralio.Core.Services.Http.Api.IGarageApi
        {
            /// <summary>
            /// Sends a custom car description and yields the garage response once Refit has
            /// received and deserialized the reply; ct is handed to Refit so the pending request
            /// can be cancelled.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.CreateFromCustom(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCustomDto car, System.Threading.CancellationToken ct)
            {
                // The order of this array must match the Type array on the next line, because
                // Refit binds each value to the parameter at the same index; ct travels in the
                // array like any other argument.
                var arguments = new object[] { car, ct };
                // The name together with the parameter types selects one interface method, and
                // null means the method has no generic type arguments. The builder returns a plain
                // object, so the cast to the declared Task type throws InvalidCastException if the
                // two ever disagree. This lookup is repeated on every call.
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromCustom", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCustomDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Same flow as CreateFromCustom with the check-based DTO. If the interface parameter
            /// type changes and this Type array is not changed with it, the builder lookup no
            /// longer matches the method.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.CreateFromCheck(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCheckDto car, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { car, ct };
                // The method name string and typeof list are the only link to the interface
                // declaration, so a rename of the interface member needs the same change here.
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromCheck", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCheckDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Unlike the other create calls, this one yields an array of per-car results, so a
            /// single favorites request can produce several entries; the cast below uses the array
            /// Task type.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteResponseDto[]> Galralio.Core.Services.Http.Api.IGarageApi.CreateFromFavorites(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteDto car, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { car, ct };
                // An empty reply array is passed through as it arrives; this method adds no count
                // check of its own.
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteResponseDto[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromFavorites", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Creates a garage entry from a URL carried inside the DTO, not from a raw string; the
            /// URL reaches the server only through how Refit serializes that object.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.CreateFromUrl(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromUrlDto car, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { car, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromUrl", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromUrlDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Returns the non-generic Task, so the caller learns only that the request finished;
            /// no response body is deserialized into a value.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdatePurchaseData(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdatePurchaseDataDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                // The builder returns a Task for void-style methods, and this cast relies on that;
                // the same holds for every update and delete method below that returns plain Task.
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdatePurchaseData", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdatePurchaseDataDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Sale data update with the same shape as UpdatePurchaseData, so only the name string
            /// and the DTO type separate the two lookups.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdateSaleData(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateSaleDataDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateSaleData", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateSaleDataDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Comment update; like the other updates it sends one DTO and waits only for
            /// completion.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdateComment(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCommentDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateComment", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCommentDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Updates the cost data of a car as a whole; single cost entries are changed by
            /// UpdateCost further down.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdateCosts(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostsDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateCosts", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostsDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Adds images to a gallery and, unlike the plain updates, returns the refreshed garage
            /// response.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.AddImageGallery(Galralio.Core.Models.RestResponses.Garage.GarageCarAddImageGalleryDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddImageGallery", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarAddImageGalleryDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Upload with a file part. For UploadFileAsync(42, file, ct) the array is {42, file,
            /// ct}: 42 is boxed to object, and the types {int, FileInfoPart, CancellationToken}
            /// keep the same order.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.FileBinary.FileDto> Galralio.Core.Services.Http.Api.IGarageApi.UploadFileAsync(int garageCarId, Refit.FileInfoPart file, System.Threading.CancellationToken ct)
            {
                // garageCarId and file must stay in positions 0 and 1, because Refit maps them by
                // index to the int and FileInfoPart parameters.
                var arguments = new object[] { garageCarId, file, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.FileBinary.FileDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UploadFileAsync", new global::System.Type[] { typeof(int), typeof(Refit.FileInfoPart), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Deletes one file of a car, identified by the car id and the file code. A null
            /// fileCode is placed in the array as null; this method does no check of its own.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.DeleteFile(int garageCarId, string fileCode, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { garageCarId, fileCode, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFile", new global::System.Type[] { typeof(int), typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Deletes a garage entry by its id. The (int, CancellationToken) signature is shared
            /// with DeleteCost, DeleteGoal and ArchiveGoal, so the name string alone tells the
            /// lookups apart.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.Delete(int id, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Adds one cost entry and returns the stored cost as a response DTO.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.AddCost(Galralio.Core.Models.RestResponses.Garage.GarageCarAddCostDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddCost", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarAddCostDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Removes one cost entry by costId and returns only completion.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.DeleteCost(int costId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { costId, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteCost", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Updates a single cost entry, in contrast to UpdateCosts, which takes the wider costs
            /// DTO.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdateCost(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateCost", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Cost history of a car with an optional category filter, returned as an array of cost
            /// entries.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto[]> Galralio.Core.Services.Http.Api.IGarageApi.GetCostHistory(int carId, int? categoryId, System.Threading.CancellationToken ct)
            {
                // For GetCostHistory(7, null, ct) the array is {7, null, ct}: the empty int? boxes
                // to a plain null, while the Type array still declares int? so the lookup matches.
                var arguments = new object[] { carId, categoryId, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCostHistory", new global::System.Type[] { typeof(int), typeof(int?), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// No request data beyond ct, so the argument and Type arrays each hold a single
            /// element.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths.GarageCarGetProfitsByMonthsResponseDto> Galralio.Core.Services.Http.Api.IGarageApi.GetProfitsByMonths(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                // The result type lives in the ProfitsByMonths namespace, and the cast must name
                // it in full to match the interface declaration.
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths.GarageCarGetProfitsByMonthsResponseDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetProfitsByMonths", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Updates the main info of a car; completion only, no value returned.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.UpdateMainInfo(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateMainInfoDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateMainInfo", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateMainInfoDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Loads the goals overview with no parameters except ct.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageGoalsInfoDto> Galralio.Core.Services.Http.Api.IGarageApi.ListGoals(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageGoalsInfoDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ListGoals", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Creates a financial goal from the same DTO type that UpdateFinancialGoal takes, so
            /// only the method name separates create from update.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.CreateFinancialGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFinancialGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Sales goal counterpart of CreateFinancialGoal, with the same pairing against
            /// UpdateSalesGoal.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.CreateSalesGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateSalesGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// DeleteGoal and ArchiveGoal share the parameter list (int, CancellationToken). If
            /// this body is copied for a new method and the name string is left unchanged, the
            /// wrong interface method's request is sent.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.DeleteGoal(int goalId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { goalId, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteGoal", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Unlike CreateFinancialGoal, the update returns the stored goal info, so the caller
            /// can refresh its view from the reply.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalInfo> Galralio.Core.Services.Http.Api.IGarageApi.UpdateFinancialGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalInfo>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateFinancialGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Sales goal update that returns GarageSalesGoalInfo, the counterpart of
            /// UpdateFinancialGoal.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalInfo> Galralio.Core.Services.Http.Api.IGarageApi.UpdateSalesGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalInfo>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateSalesGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Archives a goal by id; the lookup differs from DeleteGoal only by the name string.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IGarageApi.ArchiveGoal(int goalId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { goalId, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ArchiveGoal", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Fetches the garage entry point DTO with no parameters except ct.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageAutotekaEntryPointDto> Galralio.Core.Services.Http.Api.IGarageApi.GetGarageEntryPoint(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Garage.GarageAutotekaEntryPointDto>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetGarageEntryPoint", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
        }

        /// <summary>
        /// These attributes leave the class out of code coverage, make the debugger step over it,
        /// and hide it from editor completion, so callers reach it only through the IImageApi
        /// interface.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIImageApi : Galralio.Core.Services.Http.Api.IImageApi
        {
            /// <summary>
            /// HttpClient passed to every send function built below; its base address and handlers
            /// are whatever the constructing code set up.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Source of the per-method send functions; it is set once in the constructor and never
            /// replaced.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both values without checks, so a null client or builder fails only when the
            /// first API method runs.
            /// </summary>
            public GalralioCoreServicesHttpApiIImageApi(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Public upload. For UploadAsync(5, file, null, ct) the array is {5, file, null, ct},
            /// with the empty typeId boxed to null and int? kept in the Type array.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]> UploadAsync(int galleryId, Refit.FileInfoPart file, int? typeId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, file, typeId, ct };
                // The public method and the explicit interface method below build the same lookup,
                // so calls through the class or through IImageApi send the same request.
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UploadAsync", new global::System.Type[] { typeof(int), typeof(Refit.FileInfoPart), typeof(int?), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Removes an image by its string code; completion only.
            /// </summary>
            public System.Threading.Tasks.Task RemoveAsync(string code, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { code, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("RemoveAsync", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Lists the images of a gallery. height is optional and is passed as null when not
            /// given.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]> GetFromGalleryAsync(int galleryId, int? height, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, height, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFromGalleryAsync", new global::System.Type[] { typeof(int), typeof(int?), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Returns HttpContent instead of a deserialized model, so the body reaches the caller
            /// unparsed and the caller decides how to read it.
            /// </summary>
            public System.Threading.Tasks.Task<System.Net.Http.HttpContent> DownloadAsync(string code, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { code, ct };
                return (System.Threading.Tasks.Task<System.Net.Http.HttpContent>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Returns Task of object, so the reply has no fixed model type here and the caller
            /// must inspect it.
            /// </summary>
            public System.Threading.Tasks.Task<object> CreateGalleryAsync(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<object>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateGalleryAsync", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Explicit IImageApi version of UploadAsync; its argument order and types must stay
            /// identical to the public method above.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]> Galralio.Core.Services.Http.Api.IImageApi.UploadAsync(int galleryId, Refit.FileInfoPart file, int? typeId, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, file, typeId, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UploadAsync", new global::System.Type[] { typeof(int), typeof(Refit.FileInfoPart), typeof(int?), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Explicit interface copy of RemoveAsync with the same lookup key.
            /// </summary>
            System.Threading.Tasks.Task Galralio.Core.Services.Http.Api.IImageApi.RemoveAsync(string code, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { code, ct };
                return (System.Threading.Tasks.Task)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("RemoveAsync", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Explicit interface copy of GetFromGalleryAsync. If either copy changes its Type
            /// array, the two paths look up different methods.
            /// </summary>
            System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]> Galralio.Core.Services.Http.Api.IImageApi.GetFromGalleryAsync(int galleryId, int? height, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, height, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.ImageBinary.ImageBinaryModel[]>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFromGalleryAsync", new global::System.Type[] { typeof(int), typeof(int?), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Explicit interface copy of DownloadAsync, also returning the raw HttpContent.
            /// </summary>
            System.Threading.Tasks.Task<System.Net.Http.HttpContent> Galralio.Core.Services.Http.Api.IImageApi.DownloadAsync(string code, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { code, ct };
                return (System.Threading.Tasks.Task<System.Net.Http.HttpContent>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }
            /// <summary>
            /// Explicit interface copy of CreateGalleryAsync, with the same untyped object result.
            /// </summary>
            System.Threading.Tasks.Task<object> Galralio.Core.Services.Http.Api.IImageApi.CreateGalleryAsync(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<object>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateGalleryAsync", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiIMarketApi : Galralio.Core.Services.Http.Api.IMarketApi
        {
            /// <summary>
            /// HttpClient shared by all market requests from this instance.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Set once in the constructor and used to build the send function for each market
            /// method.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Keeps the client and builder as given; no method here changes either one afterwards.
            /// </summary>
            public GalralioCoreServicesHttpApiIMarketApi(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Sends the market filter object and gets the market data wrapped in BaseResponse. How
            /// the filter fields reach the request is decided by the interface method's Refit
            /// setup.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketCommonModel>> GetMarketAsync(Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { parameters, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketCommonModel>>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetMarketAsync", new global::System.Type[] { typeof(Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Demo variant that takes no filter, so only ct is in the array.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketCommonModel>> GetDemoMarketAsync(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketCommonModel>>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDemoMarketAsync", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Returns Task of string, so Refit hands back the response body as a raw string
            /// instead of deserializing it into a model.
            /// </summary>
            public System.Threading.Tasks.Task<string> ShareMarketAsync(Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { parameters, ct };
                return (System.Threading.Tasks.Task<string>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ShareMarketAsync", new global::System.Type[] { typeof(Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Returns the same parameters type that GetMarketAsync and ShareMarketAsync accept, so
            /// the stored filter can be passed straight back into either call.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters> GetCurrentFilterAsync(System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCurrentFilterAsync", new global::System.Type[] { typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Checks a URL string and returns the matching cars as an array inside BaseResponse; a
            /// null url is placed in the array as null.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.CarModel[]>> CheckUrlAsync(string url, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { url, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.CarModel[]>>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CheckUrlAsync", new global::System.Type[] { typeof(string), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

            /// <summary>
            /// Paged history. Both take and skip are int, so the Type array cannot catch a swap:
            /// for take 20 and skip 40 the array must be {20, 40, ct}, and {40, 20, ct} would ask
            /// for 40 entries after skipping 20.
            /// </summary>
            public System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketHistoryModel[]>> GetMarketHistoryAsync(int take, int skip, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { take, skip, ct };
                return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Market.MarketHistoryModel[]>>)((System.Func<System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetMarketHistoryAsync", new global::System.Type[] { typeof(int), typeof(int), typeof(System.Threading.CancellationToken) }, null))(Client, arguments);
            }

        }
    }
}
