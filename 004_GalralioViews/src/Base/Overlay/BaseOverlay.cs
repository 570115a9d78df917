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
    /// Base of every overlay view: holds its view model, its options and its state on the holder.
    /// The holder moves it through OverlayState and sets HideRequest; the view model's hide command
    /// (CreateHideCommand) goes through that request.
    /// </summary>
    public abstract class BaseOverlay<TViewModel> : ContentView, IBaseOverlay<TViewModel>, ICoreBaseOverlay
        where TViewModel : BaseOverlayVm
    {
        public static readonly BindableProperty ViewModelProperty =
            BindableProperty.Create(nameof(ViewModel), typeof(TViewModel), typeof(BaseOverlay<TViewModel>), default(TViewModel), BindingMode.OneWay,
                                    propertyChanged: (b, o, n) => b.BindingContext = n);

        public static readonly BindableProperty OptionsProperty =
            BindableProperty.Create(nameof(Options), typeof(OverlayOptions), typeof(BaseOverlay<TViewModel>), null, BindingMode.OneTime);

        public static readonly BindableProperty RemoveOnHideProperty =
            BindableProperty.Create(nameof(RemoveOnHide), typeof(bool), typeof(BaseOverlay<TViewModel>), false, BindingMode.OneTime);

        public static readonly BindableProperty NeedMeasureInvalidatedWithChildProperty =
            BindableProperty.Create(nameof(NeedMeasureInvalidatedWithChild), typeof(bool), typeof(BaseOverlay<TViewModel>), false, BindingMode.OneTime);

        private double _keyboardHeight;

        protected BaseOverlay()
        {
            // Activates the view model (its InitializeAsync) while the overlay is on screen.
            this.WhenActivated(_ => { });
        }

        public TViewModel ViewModel
        {
            get => (TViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (TViewModel)value;
        }

        public OverlayOptions Options
        {
            get => (OverlayOptions)GetValue(OptionsProperty);
            set => SetValue(OptionsProperty, value);
        }

        public bool RemoveOnHide
        {
            get => (bool)GetValue(RemoveOnHideProperty);
            set => SetValue(RemoveOnHideProperty, value);
        }

        public bool NeedMeasureInvalidatedWithChild
        {
            get => (bool)GetValue(NeedMeasureInvalidatedWithChildProperty);
            set => SetValue(NeedMeasureInvalidatedWithChildProperty, value);
        }

        public View View => this;

        public OverlayState State { get; private set; } = OverlayState.Hidden;

        public OverlayPanLayer PanLayer { get; set; }

        public Func<Task> HideRequest { get; set; }

        public virtual bool CanShow() => State != OverlayState.Destroyed;

        public bool IsShown() => OverlayEx.IsShown(State);

        public bool IsShowingNow() => IsShown() && IsVisible;

        public virtual void ChangeState(OverlayState newState)
        {
            State = newState;
        }

        /// <summary>
        /// Lifts a shown overlay above the keyboard and puts it back when the keyboard closes.
        /// </summary>
        public virtual void OnApplyKeyboard(double height)
        {
            var delta = height - _keyboardHeight;
            _keyboardHeight = height;
            if (IsShown() && delta != 0)
            {
                TranslationY -= delta;
            }
        }

        /// <summary>A command that asks the holder to hide this overlay.</summary>
        public ReactiveCommand<Unit, Unit> CreateHideCommand() =>
            ReactiveCommand.CreateFromTask(() => HideRequest?.Invoke() ?? Task.CompletedTask);

        public virtual void Dispose()
        {
        }
    }
}
