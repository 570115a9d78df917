/*
 * DocActionIcon values, each mapped to an icon name through StringValue. Close and Refresh share
 * names with ImageActionIcon.
 */
using Galralio.Core.Common.Attributes;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public enum DocActionIcon
    {
        [StringValue("ic_more_vertical")]  More,
        [StringValue("ic_24_close")]       Close,
        
        // Use for rescan error state
        [StringValue("ic_refresh")]        Refresh,
    }
}
