/*
 * Holds the URL of one gallery image together with the reactive IsLoading and ResetAll flags that
 * the view can bind to, with ResetAll starting true. Where the load commands are created, they set
 * IsLoading to true and to false.
 */
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;
using System.Windows.Input;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.PopupsViewModel.items
{
    public class PhotoGalleryItemViewModel : BaseItemViewModel
    {
        private PhotoGalleryItemViewModel()
        {
            ResetAll = true;
            LoadStartCommand = this.CreateCommandFromAction(() => IsLoading = true);
            LoadFinishCommand = this.CreateCommandFromAction(() => IsLoading = false);
        }

        public PhotoGalleryItemViewModel(string imageUrl)
        {
            ResetAll = true;

            // The URL is fixed at construction, because ImageSource has no setter.
            ImageSource = imageUrl;
        }

        public string ImageSource { get; }

        [Reactive]
        public bool IsLoading { get; private set; }

        [Reactive]
        public bool ResetAll { get; set; }

        public ICommand LoadStartCommand { get; }

        public ICommand LoadFinishCommand { get; }

        private void LoadStart() => IsLoading = true;

        private void LoadFinish() => IsLoading = false;
    }
}
