/*
 * Returns an edited search name as the Model of a string navigation result, plus whether to save
 * it into a new search.
 */
namespace Galralio.Core.Navigation.Results
{
    public class EditSearchNameNavigationResult : NavigationResult<string>
    {
        public EditSearchNameNavigationResult(string model, bool saveIntoNewSearch)
            : base(model)
        {
            SaveIntoNewSearch = saveIntoNewSearch;
        }

        public bool SaveIntoNewSearch { get; }
    }
}
