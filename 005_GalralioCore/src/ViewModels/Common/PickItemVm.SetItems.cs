using System;
using System.Linq;

namespace Galralio.Core.ViewModels.Common
{
    public abstract partial class PickItemVm<T, TArray, TKey>
    {
        /// <summary>
        /// Replaces the items and picks the one matching ItemKey, or the first one when
        /// SetFirstItemDefault is set; the picker is enabled only while it has items.
        /// </summary>
        public void SetItems(TArray[] items)
        {
            Items = items ?? Array.Empty<TArray>();
            HasItems = Items.Length > 0;
            IsEnable = HasItems;

            var selected = Items.Where(SelectItem).ToArray();
            if (selected.Length > 0)
                Item = (T)(object)selected[0];
            else if (SetFirstItemDefault && HasItems)
                Item = (T)(object)Items[0];
            else
                Item = default;
        }
    }
}
