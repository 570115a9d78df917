
namespace Galralio.Core.Navigation.Parameters
{
    public class MyCarPagePhotoNavigationParameter : INavigationParameter
    {
        /// <summary>
        /// идентифкатор запроса из гаража
        /// </summary>
        public int GarageCarId { get; set; }

        /// <summary>
        /// Optional tag. Null means none is given.
        /// </summary>
        public int? Tag { get; set; }
    }
}
