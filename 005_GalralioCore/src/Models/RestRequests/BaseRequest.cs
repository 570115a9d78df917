/*
 * Wraps an identifier of type T as a request body, with implicit conversions from the bare value,
 * to it, and from a BaseDto<T> with the same identifier type.
 */
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Models.RestRequests
{
    public class BaseRequest<T> 
    {
        public BaseRequest()
        {
        }

        public BaseRequest(T id)
        {
            Id = id;
        }
        public T Id { get; set; }

        public static implicit operator T(BaseRequest<T> val)
        {
            return val.Id;
        }

        public static implicit operator BaseRequest<T>(T val) 
        { 
            return new BaseRequest<T>(val); 
        }

        /// <summary>
        /// Only Id is copied from the dto.
        /// </summary>
        public static implicit operator BaseRequest<T>(BaseDto<T> val)
        {
            return new BaseRequest<T>(val.Id);
        }
    }
}
