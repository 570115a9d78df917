using System;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// Images of a swipeable gallery (urls or image sources) and the position shown. CurrentPosition
    /// follows the view; CurrentPositionRequest asks the view to move.
    /// </summary>
    public class ImageViewerViewModel : BaseViewModel
    {
        public ImageViewerViewModel(object[] images, int currentPosition)
        {
            Images = images ?? Array.Empty<object>();
            CurrentPosition = currentPosition;
            CurrentPositionRequest = currentPosition;
        }

        public object[] Images { get; }

        public int Count => Images.Length;

        [Reactive] public int CurrentPosition { get; set; }

        [Reactive] public int CurrentPositionRequest { get; set; }
    }
}
