/*
 * Wraps the outcome of an HTTP call as a result object, a success flag, error text, an optional
 * error type and a status code. The generic subclass exposes a typed Result over the same stored
 * object and works out success from the payload. A BaseResponse whose Success is false becomes a
 * failure with BadRequest; any other payload counts as success with OK or NoContent.
 */
using System;
using System.Net;
using System.Text.Json.Serialization;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.RestResponses;

namespace Galralio.Core.Models.Http
{
    public class HttpResponse
    {
	 public HttpResponse()
	 {
	 }

	 public HttpResponse(HttpStatusCode? errorCode, string error)
	 {
		ErrorCode = errorCode;
		Error = error;
		Result = null;
		IsSuccess = false;
	 }

	 public object? Result { get; protected set; }

	 public bool IsSuccess { get; protected set; }

	 public string? Error { get; protected set; }

	 public ErrorTypes? ErrorType { get; set; }
	 public HttpStatusCode? ErrorCode { get; protected set; }
    }

    public class HttpResponse<T> : HttpResponse
    {
	 public HttpResponse(HttpStatusCode? errorCode, string error) : base(errorCode, error) { }

	 /// <summary>
	 /// Chains to the error constructor first and then stores the data, so the response is a
	 /// failure that still carries a payload.
	 /// </summary>
	 public HttpResponse(T data, HttpStatusCode? errorCode, string error) : this(errorCode, error)
	 {
		Result = data;
	 }

	 public HttpResponse(T data, bool noContent = false)
	 {
		Result = data;

		// For example, a BaseResponse with Success false and Message "x" gives IsSuccess false,
		// Error "x" and ErrorCode BadRequest.
		if (data is BaseResponse responseData and { Success: false })
		{
		 IsSuccess = responseData.Success;
		 Error = responseData.Message;
		 ErrorCode = HttpStatusCode.BadRequest;
		 // The error type is kept only when it names a defined ErrorTypes member; an undefined
		 // numeric value becomes null.
		 ErrorType = responseData.ErrorType is not null && Enum.IsDefined(typeof(ErrorTypes), responseData.ErrorType)
			? responseData.ErrorType
			: null;
		}
		else
		{
		 IsSuccess = true;
		 // A null payload or a true noContent gives NoContent; any other payload gives OK.
		 ErrorCode = noContent || data is null ? HttpStatusCode.NoContent : HttpStatusCode.OK;
		}
	 }

	 public new T Result
	 {
      // Reads the object stored in the base class and casts it to T, so both views always share a
      // single value.
      get => (T)base.Result!;
      protected set => base.Result = value;
	 }
    }
}
