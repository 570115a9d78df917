using System;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Views.Base;
using ReactiveUI;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    /// <summary>
    /// A view shown over a page by an overlay holder: it moves through OverlayState as the holder
    /// shows and hides it, and asks the holder to hide it through HideRequest.
    /// </summary>
    public interface IBaseOverlay : IViewFor, IDisposable
    {
        View View { get; }

        OverlayOptions Options { get; }

        OverlayState State { get; }

        bool RemoveOnHide { get; }

        bool NeedMeasureInvalidatedWithChild { get; }

        OverlayPanLayer PanLayer { get; set; }

        Func<Task> HideRequest { get; set; }

        bool CanShow();

        bool IsShown();

        bool IsShowingNow();

        void ChangeState(OverlayState newState);

        void OnApplyKeyboard(double height);

        ReactiveCommand<Unit, Unit> CreateHideCommand();
    }

    public interface IBaseOverlay<TViewModel> : IBaseOverlay, IViewFor<TViewModel>
        where TViewModel : class
    {
    }

    /// <summary>
    /// A page or popup page that holds overlays (ToolbarContentPage, OverlayPopupPage).
    /// </summary>
    public interface IOverlayHolder
    {
        bool HasShownOverlays { get; }

        Task ShowOverlay(IBaseOverlay overlay);

        Task<IBaseOverlay<TVm>> GetExistingOverlay<TVm>() where TVm : BaseOverlayVm;

        Task HideOverlay<TOverlay>() where TOverlay : IBaseOverlay;
    }

    /// <summary>
    /// The frame an overlay puts its content in (bottom sheet, full page, ...).
    /// </summary>
    public interface IOverlayContentLayout
    {
        void SetContent(View view);

        void SetOverlayBackgroundColor(Color color);

        void SetSlideLineColor(Color color);
    }
}
