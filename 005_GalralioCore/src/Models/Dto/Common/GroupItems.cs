/*
 * A list that also implements IGrouping, so one key and its elements travel together as a grouped
 * collection.
 */
using System.Collections.Generic;
using System.Linq;

namespace Galralio.Core.Models.Dto.Common
{
    public class GroupItems<TKey, TElement> : List<TElement>, IGrouping<TKey, TElement>, IEnumerable<TElement>
    {
        public GroupItems(TKey key, IEnumerable<TElement> items)
        {
            Key = key;
            // Items are copied in once, so later changes to the source sequence are not reflected.
            AddRange(items);
        }
        
        public TKey Key { get; }
    }
}
