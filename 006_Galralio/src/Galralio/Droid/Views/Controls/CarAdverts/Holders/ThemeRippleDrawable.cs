/*
 * Named kinds of themed ripple drawable for car advert holder views.
 */
namespace Galralio.Droid.Views.Controls.CarAdverts.Holders;

public enum ThemeRippleDrawable
{
    CheckBoxButton,
    IconButton,
    FilledView,
    FilledButton
}
