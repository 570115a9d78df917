/*
 * Empty marker result: it carries no data, so returning an instance is the only signal it can
 * give.
 */
namespace Galralio.Core.Navigation.Results;

public class SearchAutotekaFilterPageNavigationResult : INavigationResult
{
}
