/*
 * Entry subclass that declares no members, so in this code it behaves as a plain Entry.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class OnlyDigitsEntry : Entry
    {
    }
}
