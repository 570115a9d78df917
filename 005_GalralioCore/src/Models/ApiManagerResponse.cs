/*
 * Wraps a result payload with an optional message and an error category. It can only be built by
 * implicit conversion from an HttpResponse. Callers can deconstruct it into data and message,
 * optionally with the error type.
 */
using System;
using Galralio.Core.Models.Http;

namespace Galralio.Core.Models
{
	public class ApiManagerResponse<T>
	{
		private ApiManagerResponse(T data, bool isSuccess, string message = null, ErrorTypes? errorType = ErrorTypes.Ok)
		{
			Data = data;
			Message = message;
			// isSuccess matters only when errorType is null. In that case null becomes Ok on
			// success and Unknown on failure.
			var error = errorType ?? (isSuccess ? ErrorTypes.Ok : ErrorTypes.Unknown);
			// A numeric value outside the enum's declared members is stored as Ok.
			ErrorType = Enum.IsDefined(typeof(ErrorTypes), error) ? error : ErrorTypes.Ok;
		}

		public T Data { get; }

		public string Message { get; }

		public ErrorTypes ErrorType { get; }

		public void Deconstruct(out T data, out string message)
		{
			data = Data;
			message = Message;
		}

		public void Deconstruct(out T data, out string message, out ErrorTypes errorType)
		{
			Deconstruct(out data, out message);
			errorType = ErrorType;
		}

		public static implicit operator ApiManagerResponse<T>(HttpResponse<T> response)
		{
			return new ApiManagerResponse<T>(response.Result, response.IsSuccess, response.Error, response.ErrorType);
		}
	}
}
