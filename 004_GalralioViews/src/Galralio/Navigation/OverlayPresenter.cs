/*
 * Shows and hides overlay views that are paired with view models, on one of three layers: the top
 * page's overlay holder, the tabbed-page popup container or the main popup container. Show first
 * takes the top page holder and any overlay of the same view-model type it already has, and hides
 * the keyboard. It then builds or resolves the view model, hands it the parameter, and places it
 * on a layer. For the popup layers it adds a new overlay popup page, which becomes the holder.
 * Hide looks for a holder that already contains the overlay type and asks it to hide that overlay.
 */
using Galralio.Core.Enums.Overlay;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Popup;
using Galralio.Views.Popup.Pages;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Navigation
{
    public class OverlayPresenter : Core.Navigation.Overlay.IOverlayPresenter
    {
        private readonly INavigationRouter navigationRouter;
        private readonly IKeyboardHelper keyboardHelper;

        public OverlayPresenter(INavigationRouter navigationRouter, IKeyboardHelper keyboardHelper)
        {
            this.navigationRouter = navigationRouter;
            this.keyboardHelper = keyboardHelper;
        }

        /// <summary>
        /// Overload for overlays that take no parameter and return no result; both are fixed to
        /// Unit.
        /// </summary>
        public Task<TVm> Show<TVm>(OverlayLayer layer = OverlayLayer.Page,
            Func<Task<TVm>>? viewModelFactory = null) where TVm : BaseOverlayVm<Unit, Unit>
        {
            return Show<TVm, Unit, Unit>(Unit.Default, layer, viewModelFactory);
        }

        /// <summary>
        /// Overload for overlays that take a parameter but return no result.
        /// </summary>
        public Task<TVm> Show<TVm, TParam>(TParam param, OverlayLayer layer = OverlayLayer.Page,
            Func<Task<TVm>>? viewModelFactory = null) where TVm : BaseOverlayVm<TParam, Unit>
        {
            return Show<TVm, TParam, Unit>(param, layer, viewModelFactory);
        }

        //actual show method
        public async Task<TVm> Show<TVm, TParam, TResult>(TParam param, OverlayLayer layer = OverlayLayer.Page,
            Func<Task<TVm>>? viewModelFactory = null)
            where TVm : BaseOverlayVm<TParam, TResult>
        {
            (IOverlayHolder? holder, IBaseOverlay<TVm>? overlay) = await BeforeCreateViewModel<TVm>();
            // The holder lookup has already run, so a missing top page holder throws for every
            // layer, including Global, and it does so before the factory is called.
            TVm vm = await GetViewModel(viewModelFactory);
            // The data is set before the view is bound or shown, so the overlay opens with its
            // parameter already applied.
            vm.UpdateData(param);
            switch (layer)
            {
                case OverlayLayer.TabbedPage:
                case OverlayLayer.Global:
                    // TabbedPage uses the tabbed container and Global uses the main one; a missing
                    // container fails the call after the view model already exists.
                    IPopupContainer? popupContainer = layer == OverlayLayer.TabbedPage
                        ? navigationRouter.TabbedPagePopupContainer
                        : navigationRouter.MainPopupContainer;
                    if (popupContainer == null)
                        throw new ArgumentException($"{nameof(IPopupContainer)} could not be found for {layer} layer");
                    var popupPage = new OverlayPopupPage();
                    // Toasts stay above overlays: if a toast page is on the stack, the new page is
                    // inserted before the first one instead of pushed.
                    PopupPage? firstToast = popupContainer.PopupStack.OfType<Galralio.Views.Toast.ToastPopupPage>()
                        .FirstOrDefault();
                    if (firstToast != null)
                        await MainThread.InvokeOnMainThreadAsync(() =>
                            popupContainer.InsertPopupPageBeforeAsync(popupPage, firstToast, false));
                    else
                        await MainThread.InvokeOnMainThreadAsync(() =>
                            popupContainer.PushPopupPageAsync(popupPage, false));
                    // The new popup page is the holder, and no existing overlay is passed, so a
                    // fresh view is always created for popup layers.
                    await AfterCreateViewModelAndShow(vm, popupPage, null);
                    break;
                case OverlayLayer.Page:
                    // The page layer reuses the overlay of this type that the top page holder
                    // already had; otherwise a new view is created.
                    await AfterCreateViewModelAndShow(vm, holder, overlay);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(layer), layer, null);
            }

            return vm;
        }

        public async Task Hide<TVm>() where TVm : BaseOverlayVm
        {
            // Layers are tried in the order Page, TabbedPage, Global, and the first holder that
            // contains the overlay wins. A missing popup container throws inside the lookup
            // instead of returning null.
            IOverlayHolder? holder = await GetOverlayHolderAsync<TVm>(OverlayLayer.Page);
            holder ??= await GetOverlayHolderAsync<TVm>(OverlayLayer.TabbedPage);
            holder ??= await GetOverlayHolderAsync<TVm>(OverlayLayer.Global);
            if (holder == null)
                throw new ArgumentException($"{nameof(OverlayPresenter)} is null on {nameof(Hide)}");
            await Hide<TVm>(holder);
        }

        public async Task Hide<TVm>(OverlayLayer layer) where TVm : BaseOverlayVm
        {
            IOverlayHolder? holder = await GetOverlayHolderAsync<TVm>(layer);
            if (holder == null)
                throw new ArgumentException(
                    $"{nameof(OverlayPresenter)} for {layer} layer is null on {nameof(Hide)}");
            await Hide<TVm>(holder);
        }

        private async Task<(IOverlayHolder?, IBaseOverlay<TVm>?)> BeforeCreateViewModel<TVm>()
            where TVm : BaseOverlayVm
        {
            IOverlayHolder? holder = navigationRouter.TopPageOverlayHolder();
            if (holder == null)
            {
                throw new ArgumentException($"{nameof(OverlayPresenter)} {nameof(IOverlayHolder)} is null on {nameof(Show)}");
            }
            // The keyboard is hidden before any view model or view is created.
            keyboardHelper.HideKeyboard();
            (IOverlayHolder, IBaseOverlay<TVm>?) res = (holder, await holder.GetExistingOverlay<TVm>());
            return res;
        }

        private Task AfterCreateViewModelAndShow<TVm>(TVm vm, IOverlayHolder holder, IBaseOverlay<TVm>? overlay)
            where TVm : BaseOverlayVm
        {
            // When an existing overlay is reused, it is rebound to the new view model rather than
            // replaced.
            IBaseOverlay<TVm> newOverlay = overlay ?? CreateOverlay(vm);


            // Binding runs before showing, so the view has its ViewModel and the view model has
            // its hide command by the time the overlay appears.
            BindViewModel(vm, newOverlay);

            return Show(holder, newOverlay);
        }

        private Task Show(IOverlayHolder holder, IBaseOverlay overlay)
        {
            if (holder == null)
            {
                throw new ArgumentException($"{nameof(OverlayPresenter)} {nameof(IOverlayHolder)} is null on {nameof(Show)}");
            }
            // Showing touches the UI, so it is marshalled to the main thread and the caller awaits
            // its completion.
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                return holder.ShowOverlay(overlay);
            });
        }

        private async Task Hide<TVm>(IOverlayHolder holder) where TVm : BaseOverlayVm
        {
            if (holder == null)
                throw new ArgumentException($"{nameof(OverlayPresenter)} {nameof(IOverlayHolder)} is null on {nameof(Hide)}");
            keyboardHelper.HideKeyboard();
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                // On Android, a 15 ms pause separates hiding the keyboard from hiding the overlay.
                await Task.Delay(15);
            }
            // The holder is asked to hide by overlay type, so it selects which instance is
            // removed.
            await holder.HideOverlay<IBaseOverlay<TVm>>();
        }

        private async Task<IOverlayHolder?> GetOverlayHolderAsync<TVm>(OverlayLayer layer) where TVm : BaseOverlayVm
        {
            IOverlayHolder? holder = null;
            // Popup layers can hold several overlay popup pages, and each one is asked whether it
            // contains the overlay type.
            if (layer != OverlayLayer.Page)
            {
                IPopupContainer? popupContainer = layer switch
                {
                    OverlayLayer.TabbedPage => navigationRouter.TabbedPagePopupContainer,
                    OverlayLayer.Global => navigationRouter.MainPopupContainer,
                    _ => null
                };
                if (popupContainer == null)
                    throw new ArgumentException($"{nameof(IPopupContainer)} could not be found for {layer} layer");
                // The stack is walked in reverse, so the most recently added page that holds the
                // overlay is picked.
                IEnumerable<OverlayPopupPage> reverse = popupContainer.PopupStack.OfType<OverlayPopupPage>()
                    .Reverse();
                foreach (OverlayPopupPage overlayPopupPage in reverse)
                {
                    if (await overlayPopupPage.GetExistingOverlay<TVm>() != null)
                    {
                        holder = overlayPopupPage;
                        break;
                    }
                }
            }
            else
            {
                // On the page layer, only the current top page's holder is checked.
                IOverlayHolder? pageHolder = navigationRouter.TopPageOverlayHolder();
                if (pageHolder != null)
                {
                    if (await pageHolder.GetExistingOverlay<TVm>() != null)
                    {
                        holder = pageHolder;
                    }
                }
            }
            // Returns null when no holder on the layer contains an overlay of this type.
            return holder;
        }

        private static async Task<TVm> GetViewModel<TVm>(Func<Task<TVm>>? viewModelFactory = null)
            where TVm : BaseOverlayVm
        {
            TVm vm;
            if (viewModelFactory != null)
            {
                // A factory that yields null throws; without a factory, the view model comes from
                // the IoC container.
                vm = await viewModelFactory();
                if (vm == null)
                {
                    throw new ArgumentException("Can't create ViewModel(" + typeof(TVm).Name + ") by provided factory",
                        nameof(viewModelFactory));
                }
            }
            else
            {
                vm = ResolveVM<TVm>();
            }

            return vm;
        }

        private static IBaseOverlay<TVm> CreateOverlay<TVm>(TVm vm) where TVm : BaseOverlayVm
        {
            IBaseOverlay<TVm>? overlay = ResolveView(vm);
            if (overlay == null)
                throw new NullReferenceException($"{nameof(OverlayView<TVm>)} type not registered for " + typeof(TVm).Name);
            return overlay;
        }

        private static void BindViewModel<TVm>(TVm vm, IBaseOverlay<TVm> view) where TVm : BaseOverlayVm
        {
            vm.SetHideCommand(view.CreateHideCommand());
            view.ViewModel = vm;
        }

        private static IBaseOverlay<TVm>? ResolveView<TVm>(TVm vm) where TVm : BaseOverlayVm
        {
            // The view type is looked up from the view model's runtime type, which can be a
            // subclass of TVm, and null is returned when nothing is registered.
            Type? viewType = RegistrationViews.GetOverlayType(vm.GetType());
            if (viewType == null) return null;

            // The view is constructed through the container from the registered type and is cast
            // to the overlay interface for TVm.
            return BaseCompositionRoot.Container.IocConstruct<IBaseOverlay<TVm>>(viewType);
        }

        private static TVm ResolveVM<TVm>() where TVm : BaseOverlayVm
        {
            return BaseCompositionRoot.Container.IocConstruct<TVm>();
        }
    }
}
