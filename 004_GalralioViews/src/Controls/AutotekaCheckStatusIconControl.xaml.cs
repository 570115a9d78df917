/*
 * Shows a status as either a lock image or a coloured frame, redrawing on each status change and
 * once at construction for the Grey default.
 */
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Extensions.Forms;
using System.Drawing;
using Color = Xamarin.Forms.Color;

namespace Galralio.Views.Controls
{
    public partial class AutotekaCheckStatusIconControl
    {
        /// <summary>
        /// Defaults to Grey, binds OneTime, and sends each change to OnStatusChanged.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty StatusProperty =
            BindableObjectExtensions.Create(
                "AutotekaCheckStatus",
                (AutotekaCheckStatusIconControl a) =>
                    new BindableObjectExtensions.BindablePropertyChangedHandler<AutotekaCheckStatus>(a.OnStatusChanged),
                AutotekaCheckStatus.Grey,
                Xamarin.Forms.BindingMode.OneTime);

        public AutotekaCheckStatus Status
        {
            get => (AutotekaCheckStatus) GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        public AutotekaCheckStatusIconControl()
        {
            // Must run first, because OnStatusChanged uses IconFrame and IconImage.
            InitializeComponent();

            // Draws the Grey look before any status is assigned.
            OnStatusChanged(AutotekaCheckStatus.Grey, AutotekaCheckStatus.Grey);
        }

        private void OnStatusChanged(AutotekaCheckStatus oldStatus, AutotekaCheckStatus newStatus)
        {
            HeightRequest = newStatus.GetCheckStatusColorPrecheckImageSize();

            // Only Locked shows the image; every other status shows the frame.
            if (newStatus == AutotekaCheckStatus.Locked)
            {
                IconFrame.IsVisible = false;
                IconImage.IsVisible = true;
            }
            else
            {
                IconImage.IsVisible = false;
                IconFrame.IsVisible = true;

                // A status with no colour falls back to Transparent.
                IconFrame.BorderColor = newStatus.GetCheckStatusBorderColor() ?? Color.Transparent;
                IconFrame.BackgroundColor = newStatus.GetCheckStatusColor() ?? Color.Transparent;
            }
        }
    }
}
