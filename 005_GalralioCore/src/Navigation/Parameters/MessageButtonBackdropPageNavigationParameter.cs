/*
 * Describes a message backdrop with a title, message, image, up to two buttons and their async
 * actions, plus optional colors, sizes and alignments. Every value comes through one constructor
 * with defaults for all but the analytic key and title, and no value changes after construction,
 * since the only setters are private.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.InAppCommunication;

namespace Galralio.Core.Navigation.Parameters
{
    public class MessageButtonBackdropPageNavigationParameter : INavigationParameter
    {
        public MessageButtonBackdropPageNavigationParameter(string analyticKey, string title, string message = null, string primaryText = null, Func<Task> primaryAction = null, string secondaryText = null, Func<Task> secondaryAction = null, string image = null, int imageHeight = -1, bool useBorderedSecondaryButton = false, Func<Task> cancelAction = null, HTextAlignment textAlignment = HTextAlignment.Center, HTextAlignment titleAlignment = HTextAlignment.Center, string titleColor = null, string messageColor = null, Color? slideLineColor = null, Color? overlayBackgroundColor = null, Color? primaryButtonColor = null, Color? primaryTextButtonColor = null, PopupContentDto[] popupContents = null, bool isVertical = false, double titleSize = 20, double textSize = 16, Color? secondaryButtonColor = null, Color? secondaryTextButtonColor = null, int imageWidth = -1)
        {
            AnalyticKey = analyticKey;
            Title = title;
            // Optional texts (message, button texts, image, title color and message color) turn
            // null into an empty string, whereas AnalyticKey and Title are stored exactly as given
            // and may be null.
            Message = message ?? string.Empty;
            PrimaryText = primaryText ?? string.Empty;
            // Primary, secondary and cancel actions are Func<Task> delegates kept as passed; one
            // left out stays null, and invoking it without a check would throw.
            PrimaryAction = primaryAction;
            SecondaryText = secondaryText ?? string.Empty;
            SecondaryAction = secondaryAction;
            Image = image ?? string.Empty;
            UseBorderedSecondaryButton = useBorderedSecondaryButton;
            CancelAction = cancelAction;
            // Image height and width default to -1 when not passed; whatever is passed is stored
            // unchanged.
            ImageHeight = imageHeight;
            TextAlignment = textAlignment;
            TitleAlignment = titleAlignment;
            TitleColor = titleColor ?? string.Empty;
            MessageColor = messageColor ?? string.Empty;
            // The six color arguments are nullable System.Drawing.Color values; any left out stays
            // null rather than receiving a default color.
            SlideLineColor = slideLineColor;
            OverlayBackgroundColor = overlayBackgroundColor;
            PrimaryButtonColor = primaryButtonColor;
            PrimaryTextButtonColor = primaryTextButtonColor;
            SecondaryButtonColor = secondaryButtonColor;
            SecondaryTextButtonColor = secondaryTextButtonColor;
            PopupContents = popupContents;
            IsVertical = isVertical;
            // Title and text sizes default to 20 and 16, and both alignments default to Center.
            TitleSize = titleSize;
            TextSize = textSize;
            ImageWidth = imageWidth;
        }

        public string AnalyticKey { get; }

        public string Title { get; }

        public string Message { get; }

        public string PrimaryText { get; }

        public Func<Task> PrimaryAction { get; }

        public string SecondaryText { get; }

        public Func<Task> SecondaryAction { get; }

        public Func<Task> CancelAction { get; }

        public string Image { get; }

        public bool UseBorderedSecondaryButton { get; }

        public int ImageHeight { get; }

        public HTextAlignment TitleAlignment { get; }

        public HTextAlignment TextAlignment { get; }

        public string TitleColor { get; }

        public string MessageColor { get; }

        public Color? SlideLineColor { get; }
        public Color? OverlayBackgroundColor { get; }

        /// <summary>
        /// These four button colors have private setters, but nothing in the class writes them
        /// after the constructor.
        /// </summary>
        public Color? PrimaryButtonColor { get; private set; }

        public Color? PrimaryTextButtonColor { get; private set; }

        public Color? SecondaryButtonColor { get; private set; }

        public Color? SecondaryTextButtonColor { get; private set; }

        public PopupContentDto[] PopupContents { get; }

        public bool IsVertical { get; }

        public double TitleSize { get; }

        public double TextSize { get; }

        public int ImageWidth { get; }
    }
}
