/*
 * Configures a photo gallery opened with a delegate that loads gallery items asynchronously, with
 * a search-result car, or with raw images, a car and contact types. All public constructors funnel
 * into the private one, which sets the start position and source page.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.PopupsViewModel.items;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Navigation.Parameters
{
    public class PhotoGalleryPageNavigationParameter : INavigationParameter
    {
        private PhotoGalleryPageNavigationParameter(string fromPage, int currentPosition = 0)
        {
            CurrentPosition = currentPosition;
            // A null source page becomes an empty string; the start position defaults to 0 and is
            // not compared with any image count.
            FromPage = fromPage ?? string.Empty;
        }

        public PhotoGalleryPageNavigationParameter(
            Func<Task<PhotoGalleryItemViewModel[]>> getImageItems,
            string fromPage,
            int currentPosition = 0)
            : this(fromPage, currentPosition)
        {
            // Only this overload sets GetImageItems; the other two leave it null.
            GetImageItems = getImageItems;
        }

        public PhotoGalleryPageNavigationParameter(
            SearchResultItemViewModel car,
            string fromPage,
            int currentPosition = 0
            )
            : this(fromPage,currentPosition)
        {
            Car = car;
        }

        public PhotoGalleryPageNavigationParameter(
            object[] images,
            SearchResultItemViewModel car,
            AdvertContactTypes[] contactTypes,
            string fromPage,
            int currentPosition = 0)
            : this(car, fromPage ,currentPosition)
        {
            // This overload chains through the car overload, so Car is set along with Images and
            // ContactTypes, which the other overloads leave null.
            Images = images;
            ContactTypes = contactTypes;
        }

        public object[] Images { get; }
        
        public AdvertContactTypes[] ContactTypes { get;}
        
        public Func<Task<PhotoGalleryItemViewModel[]>> GetImageItems { get; }
        public int CurrentPosition { get; }

        public SearchResultItemViewModel Car { get; }
        
        public string FromPage { get; }
    }
}
