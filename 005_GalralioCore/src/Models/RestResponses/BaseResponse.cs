using Galralio.Core.Models.Http;

namespace Galralio.Core.Models.RestResponses
{
	/// <summary>
	/// Base response without <see cref="Data"/>
	/// </summary>
	public class BaseResponse
	{
		public bool Success { get; set; }
		public string Message { get; set; }
		public int? Id { get; set; }
		/// <summary>
		/// Null when the server sends no error type.
		/// </summary>
		public ErrorTypes? ErrorType { get; set; }
	}

	/// <summary>
	/// Base response with <see cref="Data"/>
	/// </summary>
	public class BaseResponse<TData> : BaseResponse
	{
		public TData Data { get; set; }
        public bool Created { get; set; }
    }
}
