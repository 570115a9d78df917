/*
 * Builds a new drawable from the mutated source's constant state, else null.
 */
using Android.Graphics.Drawables;

namespace Galralio.Droid.Extensions;

public static class DrawableExtensions
{
    public static Drawable Copy(this Drawable drawable)
    {
        return drawable?.Mutate()?.GetConstantState()?.NewDrawable();
    }
}
