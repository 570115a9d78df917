/*
 * Drives the code-entry page's focus and error feedback from its view model. On appearing, the
 * page focuses the code input unless overlays were shown, then subscribes to the view model.
 * Whenever code generation becomes available with timer time left, the input is refocused. Each
 * verification error shakes the input control, then the error label. The error subscription is
 * disposed when the page disappears.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization;
using Galralio.Views.Base;
using ReactiveUI;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Authorization
{
    [PagePresentation(typeof(CodeVerificationPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CodeVerificationPage : ToolbarContentPage<CodeVerificationPageViewModel>
    {
        private readonly ShakeAnimation _shakeAnimation;
        private IDisposable _subscription;

        public CodeVerificationPage() : base(false)
        {
            InitializeComponent();

            _shakeAnimation = new ShakeAnimation();
        }

        #region Base

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!HasShownOverlays)
                CodeInput.FocusEntry();

            // Runs on every appearance, so the stored error subscription is replaced each time;
            // the earlier one was disposed in OnDisappearing.
            SubscribeOnViewModel(ViewModel);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Null-conditional because a null view model skips subscribing and leaves this unset.
            _subscription?.Dispose();
        }

        #endregion

        #region Modify

        private void SubscribeOnViewModel(CodeVerificationPageViewModel vm)
        {
            if (vm == null)
                return;

            vm.CanGenerateCode?
                .Where(a => a)
                .SubscribeAsync(isFocusAvailable =>
                {
                    if (isFocusAvailable && vm.TimerLeftover > TimeSpan.Zero)
                        CodeInput.FocusEntry();

                    return Task.CompletedTask;
                });
            // WhenAnyValue emits the current value on subscribe, and ObserveOn keeps the
            // animations on the UI thread.
            _subscription = vm.WhenAnyValue(o => o.ErrorOnVerification).ObserveOn(RxApp.MainThreadScheduler).Subscribe(OnErrorOnVerification);
        }

        private async void OnErrorOnVerification(bool wasError)
        {
            if (!wasError)
                return;

            // Awaited in sequence, so the label shakes only after the input control's shake
            // completes.
            await _shakeAnimation.Animate(CodeInputControl);
            await _shakeAnimation.Animate(InvalidCodeLabel);
        }

        private void CodeVerifyTapped(object a, EventArgs args) =>
            CodeInput.FocusEntry();

        #endregion
    }
}
