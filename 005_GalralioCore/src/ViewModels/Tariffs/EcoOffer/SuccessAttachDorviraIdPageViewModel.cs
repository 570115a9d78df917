/*
 * Page view model with no state or behaviour beyond its base.
 */
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Tariffs.EcoOffer;

public class SuccessAttachDorviraIdPageViewModel : BasePageViewModel
{
    public SuccessAttachDorviraIdPageViewModel()
    {
    }
    
}
