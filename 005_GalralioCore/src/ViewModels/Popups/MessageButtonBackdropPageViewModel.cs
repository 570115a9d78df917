/*
 * Drives a bottom overlay popup with a title, message, optional image, content items and two
 * buttons, and reports a bool result. UpdateData copies the navigation parameter into reactive
 * properties, fills any missing colors from CoreColors, and sends a show analytics event. The
 * primary button yields true and the secondary false. Each button sends an action event, marks the
 * result as set, hides the overlay and then runs the parameter's callback. If the popup is
 * disposed before either button sets a result, Dispose reports a cancel and runs the cancel
 * callback once.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Story.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Popups
{
    public class MessageButtonBackdropPageViewModel : BaseOverlayVm<MessageButtonBackdropPageNavigationParameter, bool>
    {
        /// <summary>
        /// Guards the cancel path in Dispose so that it runs at most once, even if Dispose is
        /// called again.
        /// </summary>
        private bool _isCancelActionCalled;
        /// <summary>
        /// Set by either button before its result, so a later Dispose knows the popup was answered
        /// and skips the cancel path.
        /// </summary>
        private bool _isResultSet;
        private MessageButtonBackdropPageNavigationParameter _parameter;

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string TitleColor { get; private set; }

        [Reactive]
        public string Message { get; private set; }

        [Reactive]
        public string MessageColor { get; private set; }

        [Reactive]
        public string PrimaryText { get; private set; }

        [Reactive]
        public string SecondaryText { get; private set; }

        [Reactive]
        public bool UseBorderedSecondaryButton { get; private set; }

        [Reactive]
        public string Image { get; private set; }

        [Reactive]
        public int ImageHeight { get; private set; }

        [Reactive]
        public int ImageWidth { get; private set; }

        [Reactive]
        public HTextAlignment TextAlignment { get; private set; }

        [Reactive]
        public HTextAlignment TitleAlignment { get; private set; }

        [Reactive]
        public Color SlideLineColor { get; private set; }

        [Reactive]
        public Color OverlayBackgroundColor { get; private set; }

        [Reactive]
        public Color? PrimaryButtonColor { get; private set; }

        [Reactive]
        public Color? PrimaryTextButtonColor { get; private set; }

        [Reactive]
        public Color? SecondaryButtonColor { get; private set; }

        [Reactive]
        public Color? SecondaryTextButtonColor { get; private set; }

        [Reactive]
        public ContentItemViewModel[] ContentItems { get; private set; }

        [Reactive]
        public bool IsVertical { get; private set; }

        [Reactive]
        public double TitleSize { get; private set; }

        [Reactive]
        public double TextSize { get; private set; }

        public MessageButtonBackdropPageViewModel()
        {
            // Strings start empty rather than null, so views bound before UpdateData have text
            // values to show.
            Title = string.Empty;
            TitleColor = string.Empty;
            Message = string.Empty;
            MessageColor = string.Empty;
            PrimaryText = string.Empty;
            SecondaryText = string.Empty;
            Image = string.Empty;

            // _parameter starts non-null because Dispose reads its AnalyticKey and CancelAction,
            // and it needs an object to read even if UpdateData never ran.
            _parameter = new MessageButtonBackdropPageNavigationParameter("39215029-ff37-4e31-b440-2ff1875c59s7", string.Empty, string.Empty, string.Empty);

            PrimaryCommand = this.CreateCommandFromTask(PrimaryAsync, debounceMs: 500);
            SecondaryCommand = this.CreateCommandFromTask(SecondaryAsync, debounceMs: 500);
        }

        public ICommand PrimaryCommand { get; }

        public ICommand SecondaryCommand { get; }

        public override void UpdateData(MessageButtonBackdropPageNavigationParameter parameter)
        {
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));

            Title = parameter.Title;
            // A null or empty color string falls back to the hex form of TextPrimary, so
            // TitleColor and MessageColor always hold a value after this call.
            TitleColor = string.IsNullOrEmpty(parameter.TitleColor) ? CoreColors.ColorToHex(CoreColors.TextPrimary) : parameter.TitleColor;
            Message = _parameter.Message;
            MessageColor = string.IsNullOrEmpty(parameter.MessageColor) ? CoreColors.ColorToHex(CoreColors.TextPrimary) : parameter.MessageColor;
            PrimaryText = _parameter.PrimaryText;
            SecondaryText = _parameter.SecondaryText;
            Image = _parameter.Image;
            UseBorderedSecondaryButton = _parameter.UseBorderedSecondaryButton;
            // The height is scaled from the parameter's own width and height, so it does not
            // depend on ImageWidth, which is assigned further down.
            ImageHeight = GetImageHeight(parameter.ImageHeight, parameter.ImageWidth);
            TextAlignment = parameter.TextAlignment;
            TitleAlignment = parameter.TitleAlignment;
            // Null colors in the parameter fall back to the CoreColors defaults, so each of these
            // colors is set after this call.
            SlideLineColor = parameter.SlideLineColor ?? CoreColors.OverlaySlideLineColor;
            OverlayBackgroundColor = parameter.OverlayBackgroundColor ?? CoreColors.BgBaseSurface;
            PrimaryButtonColor = parameter.PrimaryButtonColor ?? CoreColors.BgControlMasterPrimary;
            PrimaryTextButtonColor = parameter.PrimaryTextButtonColor ?? CoreColors.TextInverse;
            SecondaryButtonColor = parameter.SecondaryButtonColor ?? CoreColors.BgControlDefault;
            SecondaryTextButtonColor = parameter.SecondaryTextButtonColor ?? CoreColors.TextPrimary;
            // ContentItems is null, not empty, when the parameter has no PopupContents.
            ContentItems = parameter.PopupContents?.Select(item => new ContentItemViewModel(item)).ToArray();
            IsVertical = parameter.IsVertical;
            TitleSize = parameter.TitleSize;
            TextSize = parameter.TextSize;
            ImageWidth = parameter.ImageWidth;

            // The show event is sent only after every property is set, and it is keyed by the
            // parameter's AnalyticKey.
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoShowV1(parameter.AnalyticKey));
        }

        protected override void Dispose(bool isDisposing)
        {
            // Closing the popup by any means other than the two buttons counts as a cancel: the
            // cancel event is sent and CancelAction is invoked. The flag is raised first, so a
            // repeated Dispose does nothing.
            if (!_isResultSet && !_isCancelActionCalled)
            {
                _isCancelActionCalled = true;
                ClickstreamProvider.Instance.Send(new LorvitraPopupInfoActionV1("CancelAction", _parameter.AnalyticKey));
                _parameter.CancelAction.InvokeSafe();
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Fits the image to the narrower of its own width and the display width while keeping its
        /// aspect ratio, then caps the height at maxHeight. For example, a 600-wide, 300-high image
        /// on a 400-wide display gives maxWidth 400, then 300*400/600 = 200, which the cap keeps at
        /// 200. Multiplying before dividing keeps integer precision, and originalWidth must not be
        /// zero because it is the divisor.
        /// </summary>
        private int GetImageHeight(int originalHeight, int originalWidth, int maxHeight = 200)
        {
            var maxWidth = Math.Min(originalWidth, (int)CoreDisplayHelper.Width);

            return Math.Min(originalHeight * maxWidth / originalWidth, maxHeight);
        }

        private async Task ButtonAction(Func<Task> action)
        {
            // The overlay is hidden before the callback runs, so the callback starts after the
            // popup is gone.
            await HideAsync();
            await action.InvokeSafe();
        }

        private Task PrimaryAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoActionV1("PrimaryAction", _parameter.AnalyticKey));
            // The flag is set before the result and the hide, so any Dispose after this point
            // skips the cancel path.
            _isResultSet = true;
            SetResult(true);
            return ButtonAction(_parameter.PrimaryAction);
        }

        private Task SecondaryAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoActionV1("SecondaryAction", _parameter.AnalyticKey));
            // Mirrors PrimaryAsync, but it yields false and runs SecondaryAction.
            _isResultSet = true;
            SetResult(false);
            return ButtonAction(_parameter.SecondaryAction);
        }
    }
}
