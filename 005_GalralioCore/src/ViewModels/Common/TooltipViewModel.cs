/*
 * Describes one tooltip step: its text, button label and optional next action. It also holds the
 * highlighted region, which is either set directly or looked up once by Tag through the tooltip
 * service and then cached.
 */
using System.Drawing;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;

namespace Galralio.Core.ViewModels.Common
{
    public class TooltipViewModel
    {
        private RectangleF? _region;

        public RectangleF Region
        {
            get
            {
                if (_region != null)
                {
                    return _region.Value;
                }

                // The service is resolved from the container on each uncached read. A failed
                // lookup is not cached, so later reads try again.
                if (!string.IsNullOrEmpty(Tag) && BaseCompositionRoot.Container.Resolve<ITooltipService>()
                        .TryGetViewBoundsForTag(Tag, out var bounds))
                {
                    return (_region = bounds).Value;
                }

                // Returns an empty rectangle when there is no tag or no bounds were found.
                return default;
            }
            set => _region = value;
        }

        public string Title { get; set; }
        public string Message { get; set; }

        public CommunityToolkit.Mvvm.Input.IAsyncRelayCommand NextCommand { get; set; }

        public string Tag { get; set; }
        public string NextText { get; set; } = "Дальше";
        public float RegionRadius { get; set; } = 8f;
        public uint? AnalyticsIndex { get; set; }
    }
}
