/*
 * Immutable event data pairing a page view model with its page; it does not derive from EventArgs.
 */
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Views.Base;

namespace Galralio.Core.Navigation
{
    public class RouterNavigationEventArgs
    {
        public RouterNavigationEventArgs(IBasePageViewModel viewModel, IBasePage page)
        {
            ViewModel = viewModel;
            Page = page;
        }

        public IBasePageViewModel ViewModel { get;}
        public IBasePage Page { get;}
    }
}
