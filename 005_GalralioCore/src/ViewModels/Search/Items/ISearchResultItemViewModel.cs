namespace Galralio.Core.ViewModels.Search.Items
{
    /// <summary>
    /// An item of an advert list (an advert or a banner between adverts).
    /// </summary>
    public interface ISearchResultItemViewModel
    {
    }
}
