namespace Galralio.Views.Controls
{
    /// <summary>
    /// How ExtendedEntry shows a validation error: the new field style or the old one.
    /// </summary>
    public enum ErrorDisplay
    {
        Old,
        New
    }
}
