
/*
 * Stores the file path as Data through the generic base and adds a read-only title.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class PdfViewPageNavigationParameter : NavigationParameter<string>
    {
        public PdfViewPageNavigationParameter(string filePath, string title) : base(filePath)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
