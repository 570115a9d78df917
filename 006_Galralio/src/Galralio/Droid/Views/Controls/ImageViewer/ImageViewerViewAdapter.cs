/*
 * Supplies one ImageViewerViewHolder per image and pushes shared settings into it. Each setter
 * ignores unchanged values and otherwise calls NotifyDataSetChanged, so bound pages pick up the
 * new value. Bound holders are reset when recycled, and their zoom is reset when they leave the
 * window.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Galralio.Core.ViewModels.Common;
using Galralio.Droid.Views.Controls.ImageViewer.Holders;
using System.Windows.Input;

namespace Galralio.Droid.Views.Controls.ImageViewer
{
	public class ImageViewerViewAdapter : RecyclerView.Adapter
	{
		private ImageViewerViewModel _dataSource;
		private bool _hasBlurredBackground;
		private bool _zoomingEnabled = true;
		private ICommand _itemClickCommand;
		private ICommand _itemSwipedVerticallyCommand;

		public ImageViewerViewModel DataSource
		{
			get => _dataSource;
			set
			{
				if (_dataSource == value)
					return;

				_dataSource = value;
				NotifyDataSetChanged();
			}
		}

		public bool HasBlurredBackground
		{
			get => _hasBlurredBackground;
			set
			{
				if (_hasBlurredBackground == value)
					return;

				_hasBlurredBackground = value;
				NotifyDataSetChanged();
			}
		}

		public bool ZoomingEnabled
		{
			get => _zoomingEnabled;
			set
			{
				if (_zoomingEnabled == value)
					return;

				_zoomingEnabled = value;
				NotifyDataSetChanged();
			}
		}

		public ICommand ItemClickCommand
		{
			get => _itemClickCommand;
			set
			{
				if (_itemClickCommand == value)
					return;

				_itemClickCommand = value;
				NotifyDataSetChanged();
			}
		}

		public ICommand ItemSwipedVerticallyCommand
		{
			get => _itemSwipedVerticallyCommand;
			set
			{
				if (_itemSwipedVerticallyCommand == value)
					return;

				_itemSwipedVerticallyCommand = value;
				NotifyDataSetChanged();
			}
		}

		public Bumptech.Glide.Util.ViewPreloadSizeProvider PreloadSizeProvider { get; set; }

		/// <summary>
		/// The count comes from DataSource.Count, but binding indexes Images. Count must not exceed
		/// the length of Images.
		/// </summary>
		public override int ItemCount => DataSource?.Count ?? 0;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewHolder = holder as ImageViewerViewHolder;

			// Bind runs first to reset zoom and attach the click handler. The blur flag is applied
			// after the source. If the bitmap is already shown, the flag's setter blurs it.
			// Otherwise the load callback does.
			viewHolder.Bind();
			viewHolder.ImageSource = _dataSource.Images[position];
			viewHolder.HasBlurredBackground = HasBlurredBackground;
			viewHolder.ZoomingEnabled = ZoomingEnabled;
			viewHolder.ItemClickCommand = ItemClickCommand;
			viewHolder.ItemSwipedVerticallyCommand = ItemSwipedVerticallyCommand;
		}

		/// <summary>
		/// Reset clears the image, cancels its load and detaches the click handler.
		/// </summary>
		public override void OnViewRecycled(Java.Lang.Object holder)
		{
			(holder as ImageViewerViewHolder)?.Reset();
		}

		/// <summary>
		/// A page that scrolls off screen comes back unzoomed.
		/// </summary>
		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			(holder as ImageViewerViewHolder)?.ResetZoom();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ImageViewerViewHolderLayout, parent, false);
			// Gives the preload size provider each inflated page so it can measure the size.
			PreloadSizeProvider?.SetView(view);

			// The parent is passed in so the holder can control the RecyclerView's touch
			// interception.
			return new ImageViewerViewHolder(view, parent);
		}
	}
}
