using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.Views.Base
{
    /// <summary>
    /// A page shown for a page view model (registered by RegistrationViews).
    /// </summary>
    public interface IBasePage
    {
        IBasePageViewModel ViewModel { get; set; }
    }

    public interface IBasePage<out TViewModel> : IBasePage where TViewModel : class, IBasePageViewModel
    {
        new TViewModel ViewModel { get; }
    }

    /// <summary>
    /// A view shown as an overlay for an overlay view model (registered by RegistrationViews).
    /// </summary>
    public interface ICoreBaseOverlay
    {
    }
}
