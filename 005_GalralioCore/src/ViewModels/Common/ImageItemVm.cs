using System;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// An image tile: the image, the source shown (the local file when there is one, else the url)
    /// and the command that opens it.
    /// </summary>
    public class ImageItemVm : BaseItemViewModel
    {
        private readonly Func<ImageItemDto, Task<bool>> _openFunc;

        public ImageItemVm(ImageItemDto image, Func<ImageItemDto, Task<bool>> openFunc = null)
        {
            _openFunc = openFunc;
            Image = image;
            UpdateImageSource(image);
            OpenCommand = this.CreateCommandFromTask(OpenAsync);
        }

        [Reactive] public ImageItemDto Image { get; set; }

        [Reactive] public string ImageSource { get; private set; }

        public ReactiveCommand<Unit, Unit> OpenCommand { get; }

        protected void UpdateImageSource(ImageItemDto image)
        {
            ImageSource = image == null
                ? null
                : image.HasLocalFile ? image.LocalPath : image.Url?.ToString();
        }

        private Task OpenAsync() => Image == null || _openFunc == null ? Task.CompletedTask : _openFunc(Image);
    }
}
