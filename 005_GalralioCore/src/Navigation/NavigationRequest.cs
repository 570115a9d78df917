/*
 * Immutable description of one navigation: the target view model, the navigation type, an optional
 * tab and an optional view model meant to precede it, all fixed by the constructor.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.Navigation
{
    public class NavigationRequest
    {
        public NavigationRequest(IBasePageViewModel viewModel, NavigationType navigationType, TabMenuItemEnum? tab = null, IBasePageViewModel beforeViewModel = null)
        {
            ViewModel = viewModel;
            NavigationType = navigationType;
            Tab = tab;
            BeforeViewModel = beforeViewModel;
        }

        public IBasePageViewModel ViewModel { get; }

        public IBasePageViewModel BeforeViewModel { get;}

        /// <summary>
        /// Null unless a tab is passed, because the constructor argument defaults to null.
        /// </summary>
        public TabMenuItemEnum? Tab { get; }

        public NavigationType NavigationType { get; }
    }
}
