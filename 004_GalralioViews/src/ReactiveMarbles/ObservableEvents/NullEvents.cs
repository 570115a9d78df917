// The events wrapper that ObservableGeneratorExtensions.Events<T> hands out for a type that has
// no generated wrapper of its own: it offers no event observables.
namespace ReactiveMarbles.ObservableEvents
{
    internal sealed class NullEvents
    {
    }
}
