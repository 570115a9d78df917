/*
 * Builds view models through the IoC container and runs their preparation: the parameterless
 * Prepare first, then Prepare with a URI or typed parameter when one applies. Errors thrown during
 * preparation are logged, and the partly prepared view model is still returned. A null view model
 * from the container raises ArgumentNullException. CloseViewModel disposes a view model and
 * ignores null.
 */
using System;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.ViewModelLoader;
using Galralio.Core.ViewModels.Base;
using Serilog;

namespace Galralio.Core.Navigation
{
    public class ViewModelLoaderService : IViewModelLoaderService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// The logger is fetched once per instance and reused for every lifecycle error.
        /// </summary>
        public ViewModelLoaderService() => _logger = this.Logger();

        public IBasePageViewModel LoadViewModel(Type viewModelType)
        {
            var viewModel = BaseCompositionRoot
                .Container
                .IocConstruct<IBasePageViewModel>(viewModelType);

            // A view model whose Prepare throws is still returned to the caller; the error is only
            // logged.
            RunViewModelLifecycle(viewModel);

            return viewModel;
        }

        public IBasePageViewModel LoadViewModel(Type viewModelType, UriNavigationParameter param)
        {
            var viewModel = BaseCompositionRoot
                .Container
                .IocConstruct<IBasePageViewModel>(viewModelType);

            RunViewModelLifecycle(viewModel, param);

            return viewModel;
        }

        /// <summary>
        /// The container must resolve the type to the typed interface; the parameter goes to
        /// Prepare right after the parameterless call.
        /// </summary>
        public IBasePageViewModel<TParameter> LoadViewModel<TParameter>(
            Type viewModelType,
            TParameter parameter) where TParameter : class, INavigationParameter
        {
            var viewModel = BaseCompositionRoot
                .Container
                .IocConstruct<IBasePageViewModel<TParameter>>(viewModelType);

            RunViewModelLifecycle(viewModel, parameter);

            return viewModel;
        }

        public void CloseViewModel(IBasePageViewModel viewModel)
        {
            viewModel?.Dispose();
        }

        private void RunViewModelLifecycle(IBasePageViewModel viewModel, UriNavigationParameter param = null)
        {
            // Thrown outside the try, so a null view model is the one lifecycle failure that
            // reaches the caller.
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));

            try
            {
                viewModel.Prepare();
                // Null means a plain load, so LoadViewModel(type) runs only the parameterless
                // Prepare.
                if (param != null)
                    viewModel.Prepare(param);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Problem running viewModel lifecycle of type " + viewModel.GetType().Name);
            }
        }

        private void RunViewModelLifecycle<TParameter>(IBasePageViewModel<TParameter> viewModel, TParameter param)
            where TParameter : class, INavigationParameter
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));

            try
            {
                viewModel.Prepare();
                // Called even when param is null, unlike the URI overload, which skips it.
                viewModel.Prepare(param);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Problem running viewModel lifecycle of type " + viewModel.GetType().Name);
            }
        }
    }
}
