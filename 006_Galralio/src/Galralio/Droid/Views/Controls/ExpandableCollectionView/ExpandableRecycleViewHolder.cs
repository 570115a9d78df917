using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Galralio.Droid.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Droid.Views.Controls.ExpandableCollectionView
{
    public class ExpandableRecycleViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Used as the height when measuring the converted Forms view. The width is the screen
        /// width in device-independent units.
        /// </summary>
        private const int HeightCellInPixels = 40;

        private readonly Xamarin.Forms.View _formsView;

        public ExpandableRecycleViewHolder(IntPtr handler, JniHandleOwnership transfer) : base(handler, transfer)
        {
        }

        public ExpandableRecycleViewHolder(Android.Views.View itemView, Xamarin.Forms.View formsView) : base(itemView)
        {
            var mFrameLayout = itemView.FindViewById<FrameLayout>(Resource.Id.bindingFrameLayout);
            _formsView = formsView;

            // Создается view для привязки контекста, но текущая задача формы использовать готовый xaml
            var nativeFormsView = _formsView.ConvertFormsToNativeView(
                new Size(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density, HeightCellInPixels),
                null);

            // The native Forms view fills the frame of the inflated item layout.
            mFrameLayout.AddView(nativeFormsView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        /// <summary>
        /// Устанавливает контекст привязки представления элемента.
        /// Вызывается автоматически в адаптере коллекции,
        /// не следует вызывать вручную.
        /// Необходимо для отображения правильных привязок
        /// для каждого элемента списка.
        /// </summary>
        public void SetBindingContext(object bindingContext)
        {
            _formsView.BindingContext = bindingContext;
        }
    }
}
