/*
 * Copies complectation items and id/name base models into their DTO forms. The base model mappers
 * return null for a null input.
 */
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Mappers
{
    public static class CommonMapper
    {
        public static ComplectationItem Map(this ComplectationItemModel model)
        {
            return new ComplectationItem
            {
                Id = model.Id,
                Name = model.Name,
                AvailableValues = model.AvailableValues
            };
        }

        public static BaseDto<T> Map<T>(this BaseModel<T> model)
        {
            if (model == null)
            {
                return null;
            }

            return new BaseDto<T>
            {
                Id = model.Id,
                Name = model.Name
            };
        }

        /// <summary>
        /// For a BaseModel&lt;int&gt; argument, C# prefers this non-generic overload over
        /// Map&lt;T&gt;, so the result is a BaseDto. To get BaseDto&lt;int&gt;, call Map&lt;int&gt;
        /// explicitly.
        /// </summary>
        public static BaseDto Map(this BaseModel<int> model)
        {
            if (model == null)
            {
                return null;
            }

            return new BaseDto
            {
                Id = model.Id,
                Name = model.Name
            };
        }
    }
}
