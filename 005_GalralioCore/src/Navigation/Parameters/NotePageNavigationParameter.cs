
/*
 * Carries a note text, with null turned into empty, and a maximum length stored as passed.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class NotePageNavigationParameter : INavigationParameter
    {
        public NotePageNavigationParameter(string note, int maxLength)
        {
            Note = note ?? string.Empty;
            MaxLength = maxLength;
        }

        public string Note { get; }

        public int MaxLength { get; }
    }
}
