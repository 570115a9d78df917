namespace Galralio.Core.Navigation.Parameters
{
    /// <summary>
    /// Marks a value passed to a page view model when it is navigated to.
    /// </summary>
    public interface INavigationParameter
    {
    }
}
