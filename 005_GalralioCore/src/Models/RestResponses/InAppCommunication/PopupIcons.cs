/*
 * Enumerates popup icon kinds, with None first as the default zero value.
 */
namespace Galralio.Core.Models.RestResponses.InAppCommunication
{
    public enum PopupIcons
    {
        None,
        Fire,
        Autoteka,
        Checked
    }
}
