namespace Dorvira.Clickstream.Client
{
    /// <summary>
    /// One clickstream event: its fields, and the check that its required fields are set.
    /// </summary>
    public interface IClickstreamEvent : IClickstreamDictionary
    {
        void ValidateWithThrow();
    }
}
