/*
 * Wraps the footer frame without binding data, so the adapter skips it when binding and attaching.
 */
using AndroidX.RecyclerView.Widget;
using AView = Android.Views.View;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    public class CarAdvertFooterViewHolder : RecyclerView.ViewHolder
    {
        public CarAdvertFooterViewHolder(AView itemView) : base(itemView)
        {
        }
    }
}
