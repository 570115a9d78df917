/*
 * A view model for one photo slot that both shows an image and drives the upload of a picked file
 * into it. The single ActionCommand acts according to ImageAction, which UpdateModel always sets
 * together with the loading and failure flags, the icon text and the border color. A Refresh run
 * switches the slot to Close, awaits TryUploadImagesAsync, and on success that method replaces
 * Image and switches to Delete. If Close is pressed while the upload runs, the method removes what
 * was uploaded instead.
 */
using System;
using System.Drawing;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Services.FileProvider;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class PhotoItemVm : ImageItemVm
    {
        private readonly IFileProvider _fileProvider;

        public PhotoItemVm(ImageItemDto image, IFileProvider fileProvider, Func<ImageItemDto, Task<bool>> openFunc,
            Func<Task<bool>> confirmDeleteFunc, bool canDelete, FilePickerResult? file = null, int? limit = null,
            int? galleryId = null, int? typeId = null)
            : base(image, openFunc)
        {
            _fileProvider = fileProvider;
            // True only when an image DTO was passed in; no code in this class changes it
            // afterwards.
            IsImageLoaded = image != null;
            // Delete removes the uploaded image after confirmation and returns it; Close stops a
            // running upload (the slot turns to Refresh); Refresh uploads the picked file again.
            ActionCommand = ReactiveCommand.CreateFromTask<ImageItemDto?>(async () =>
            {
                switch (ImageAction)
                {
                    // If the guard fails, for example when deleting is not allowed or there is no
                    // image, the case falls through to default and returns null.
                    case ImageActionIcon.Delete when canDelete && Image != null:
                        // The user is asked before anything is removed, so a declined prompt never
                        // reaches the provider. Callers get the image back only after it was
                        // actually removed.
                        if (!await confirmDeleteFunc() || !await _fileProvider.TryRemoveImageAsync(Image)) return null;
                        return Image;
                    case ImageActionIcon.Close:
                        UpdateModel(false, false, ImageActionIcon.Refresh, BorderColor);
                        return null;
                    case ImageActionIcon.Refresh:
                        UpdateModel(false, true, ImageActionIcon.Close, BorderColor);
                        await TryUploadImagesAsync(file, limit, galleryId, typeId);
                        // ImageAction is Delete here only after a successful upload. Missing
                        // arguments, an empty result or a Close press leave the slot failed and
                        // showing Refresh.
                        if (ImageAction != ImageActionIcon.Delete) UpdateModel(true, false, ImageActionIcon.Refresh, BorderColor);
                        return null;
                    default:
                        return null;
                }
            });
        }

        public ReactiveCommand<Unit, ImageItemDto?> ActionCommand { get; }

        private bool _isLoadFailed;

        [Reactive]
        public bool IsLoadFailed
        {
            get => _isLoadFailed;
            set => this.RaiseAndSetIfChanged(ref _isLoadFailed, value);
        }

        private bool _isImageLoaded;

        [Reactive]
        public bool IsImageLoaded
        {
            get => _isImageLoaded;
            set => this.RaiseAndSetIfChanged(ref _isImageLoaded, value);
        }
        
        /// <summary>
        /// Loading icon on image is active
        /// </summary>
        private bool _isLoading;
        [Reactive]
        public bool IsLoading
        {
            get => _isLoading;
            set => this.RaiseAndSetIfChanged(ref _isLoading, value);
        }

        private string _actionIcon;
        [Reactive]
        public string ActionIcon
        {
            get => _actionIcon;
            set => this.RaiseAndSetIfChanged(ref _actionIcon, value);
        }
        
        /// <summary>
        /// A plain property with no change notification; the view sees the state through ActionIcon
        /// instead.
        /// </summary>
        public ImageActionIcon ImageAction { get; set; }

        private Color _borderColor;

        [Reactive]
        public Color BorderColor
        {
            get => _borderColor;
            private set => this.RaiseAndSetIfChanged(ref _borderColor, value);
        }

        private double _heightRequest;

        [Reactive]
        public double HeightRequest
        {
            get => _heightRequest;
            private set => this.RaiseAndSetIfChanged(ref _heightRequest, value);
        }

        public async Task TryUploadImagesAsync(FilePickerResult? file = null, int? limit = null, int? galleryId = null, int? typeId = null)
        {
            // Nothing is uploaded without a file, a limit and a gallery id; typeId may stay null.
            if (file is null || !limit.HasValue || !galleryId.HasValue) return;
            // This is read before the await. A slot that only turns to Refresh while the upload
            // runs, as the Close branch does, marks the upload as cancelled.
            var wasRefreshBeforeUpload = ImageAction == ImageActionIcon.Refresh;
            var (hasResult, results) = await _fileProvider.TryUploadImagesAsync(new [] { file },
                    limit.Value, galleryId.Value,
                    typeId, default(CancellationToken));

            // On cancellation every returned image is removed again and Image keeps its old value.
            if (!wasRefreshBeforeUpload && ImageAction == ImageActionIcon.Refresh)
            {
                foreach (var imageItemDto in results)
                {
                    await _fileProvider.TryRemoveImageAsync(imageItemDto);
                }
                
                return;
            }
            
            // A single file is sent, so only the first result is used.
            if (!hasResult || results.Count() == 0) return;
            var imageItemDtoFirst = results[0];
            
            Image = imageItemDtoFirst;
            UpdateImageSource(imageItemDtoFirst);
            UpdateModel(false, false, ImageActionIcon.Delete, Color.Transparent);
        }

        private void UpdateModel(bool isLoadFailed, bool isLoading, ImageActionIcon actionIcon, Color borderColor)
        {
            IsLoadFailed = isLoadFailed;
            IsLoading = isLoading;
            // The display string comes from the enum value's StringValue attribute, or is empty
            // when there is none.
            ActionIcon = actionIcon.GetValue(EnumExtensions.TypeAttributeEnum.StringValue) ?? string.Empty;
            ImageAction = actionIcon;
            BorderColor = borderColor;
        }
    }
}
