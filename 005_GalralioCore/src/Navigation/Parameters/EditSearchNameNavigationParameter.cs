/*
 * Wraps a search name string as Data and adds optional extras; when only the name is given,
 * CanSaveLikeNewSearch is false and both other names stay null.
 */
using Galralio.Core.Models.RestResponses.Search;

namespace Galralio.Core.Navigation.Parameters
{
    public class EditSearchNameNavigationParameter : NavigationParameter<string>
    {
        public EditSearchNameNavigationParameter(string data, bool canSaveLikeNewSearch = false, string generatedSearchName = null, string firstSearchName = null)
            : base(data)
        {
            CanSaveLikeNewSearch = canSaveLikeNewSearch;
            GeneratedSearchName = generatedSearchName;
            FirstSearchName = firstSearchName;
        }

        public bool CanSaveLikeNewSearch { get; }

        public string GeneratedSearchName { get; }

        public string FirstSearchName { get; }
    }
}
