/*
 * Creates page view models from a runtime Type, optionally with a typed INavigationParameter or a
 * UriNavigationParameter, and releases them through CloseViewModel.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Splat;

namespace Galralio.Core.Navigation.ViewModelLoader;

public interface IViewModelLoaderService
{
    IBasePageViewModel LoadViewModel(Type viewModelType);
    IBasePageViewModel<TParameter> LoadViewModel<TParameter>(Type viewModelType, TParameter parameter) where TParameter : class, INavigationParameter;
    IBasePageViewModel LoadViewModel(Type viewModelType, UriNavigationParameter param);
    void CloseViewModel(IBasePageViewModel viewModel);
}
