/*
 * Tab callbacks for page view models; interception returns false unless an implementer overrides
 * it.
 */
#nullable enable
namespace Galralio.Core.ViewModels.Base;

public interface ITabSelectionViewModelAware : IBasePageViewModel {
    void OnCurrentTabSelected(bool sameTab);

    void OnCurrentTabUnselected();

    bool OnInterceptTabSelection() => false;
}
