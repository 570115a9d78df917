namespace ReactiveMarbles.ObservableEvents
{
    /// <summary>
    /// Returned by the events entry point for a type that has no generated events.
    /// </summary>
    internal struct NullEvents
    {
    }
}
