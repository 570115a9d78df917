/*
 * An immutable pair naming the field to sort by and whether the order is descending.
 */
namespace Galralio.Core.Models.RestRequests
{
    public struct OrderModel
    {
        public OrderModel(string field, bool desc)
        {
            Field = field;
            Desc = desc;
        }

        public string Field { get; }

        public bool Desc { get; }
    }
}
