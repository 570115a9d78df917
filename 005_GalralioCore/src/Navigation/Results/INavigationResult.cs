namespace Galralio.Core.Navigation.Results
{
    /// <summary>
    /// Marks a value a page view model hands back to its caller when it closes.
    /// </summary>
    public interface INavigationResult
    {
    }
}
