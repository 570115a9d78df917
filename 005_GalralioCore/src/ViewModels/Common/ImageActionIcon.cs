/*
 * Image action icons, each tied to an icon name string through StringValue. Close and Refresh use
 * the same names as DocActionIcon.
 */
using Galralio.Core.Common.Attributes;

namespace Galralio.Core.ViewModels.Common;

public enum ImageActionIcon
{
    [StringValue("ic_delete2")]        Delete,
    [StringValue("ic_24_close")]       Close,
        
    // Use for rescan error state
    [StringValue("ic_refresh")]        Refresh,
}
