/*
 * An Entry subclass adding no members, so it behaves exactly like Entry.
 */
namespace Galralio.Views.Controls
{
    using Xamarin.Forms;

    public class CodeEntry : Entry
    {
    }
}
