/*
 * Contract for car advert holders that switch editing mode, with or without animation.
 */
using Android.Views;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders;

public interface ICarAdvertEditingViewHolder
{
    bool IsEditing { get; set; }

    void SetIsEditing(bool value, bool animated);
}
