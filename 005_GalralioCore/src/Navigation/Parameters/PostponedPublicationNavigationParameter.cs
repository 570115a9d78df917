/*
 * Wraps a new tariffs response as Model, set once in the constructor and exposed read-only.
 */
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Navigation.Parameters
{
    public class PostponedPublicationNavigationParameter : INavigationParameter
    {
        public PostponedPublicationNavigationParameter(NewTariffsResponse model)
        {
            Model = model;
        }

        public NewTariffsResponse Model { get; }
    }
}
