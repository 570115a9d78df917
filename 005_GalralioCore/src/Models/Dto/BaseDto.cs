/*
 * Defines a generic id-and-name record and an int-keyed variant of it. The int variant converts
 * implicitly to int?, which yields its Id, or null when the instance itself is null.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto
{
    public class BaseDto<TKey> : IBaseItem<TKey>
    {
        /// <summary>
        /// Leaves Id at its type's default and Name null until they are assigned.
        /// </summary>
        public BaseDto() { }

        public BaseDto(TKey id, string name)
        {
            Id = id;
            Name = name;
        }

        public TKey Id { get; set; }

        public string Name { get; set; }
    }

    public class BaseDto : BaseDto<int>, INameList
    {
        public BaseDto(int id, string name) : base(id, name)
        {

        }

        public BaseDto()
        {

        }
        public static implicit operator int?(BaseDto val) => val?.Id;
    }
}
