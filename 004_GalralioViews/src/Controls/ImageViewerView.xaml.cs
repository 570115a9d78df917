/*
 * Defines a Xamarin.Forms view for paging through images, made of bindable properties and one
 * change callback. The view model arrives through DataSource. CurrentPosition reports the shown
 * position outward to its binding source and is also copied into that view model on each change.
 * CurrentPositionRequest carries a wanted position inward on a separate property. The two commands
 * use OneTime bindings, so later changes on the source side do not reach the view.
 */
using Galralio.Core.ViewModels.Common;
using Galralio.Extensions.Forms;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class ImageViewerView : View
    {
        #region Bindable properties

        public static readonly BindableProperty DataSourceProperty = BindableObjectExtensions.Create<ImageViewerViewModel, ImageViewerView>(
            nameof(DataSource), defaultBindingMode: BindingMode.OneWay);

        public ImageViewerViewModel DataSource
        {
            get => (ImageViewerViewModel)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        /// <summary>
        /// With OneWayToSource, values set on the view are pushed to the bound source, and source
        /// changes do not flow back into the view. The default is 0, and UpdateCurrentPosition is
        /// registered as the change callback.
        /// </summary>
        public static readonly BindableProperty CurrentPositionProperty = BindableObjectExtensions.Create<int, ImageViewerView>(
            nameof(CurrentPosition), 
            propertyChanged: (c) => c.UpdateCurrentPosition,
            defaultValue: 0,
            defaultBindingMode: BindingMode.OneWayToSource);

        public int CurrentPosition
        {
            get => (int)GetValue(CurrentPositionProperty);
            set => SetValue(CurrentPositionProperty, value);
        }

        /// <summary>
        /// This is the inbound counterpart of CurrentPosition and defaults to 0. With OneWay,
        /// changes in the source reach the view, and nothing set here is written back to the
        /// source.
        /// </summary>
        public static readonly BindableProperty CurrentPositionRequestProperty = BindableObjectExtensions.Create<int, ImageViewerView>(
           nameof(CurrentPositionRequest), defaultBindingMode: BindingMode.OneWay, defaultValue: 0);

        public int CurrentPositionRequest
        {
            get => (int)GetValue(CurrentPositionRequestProperty);
            set => SetValue(CurrentPositionRequestProperty, value);
        }

        public static readonly BindableProperty HasBlurredBackgroundProperty = BindableObjectExtensions.Create<bool, ImageViewerView>(
            nameof(HasBlurredBackground), defaultBindingMode: BindingMode.OneWay);

        public bool HasBlurredBackground
        {
            get => (bool)GetValue(HasBlurredBackgroundProperty);
            set => SetValue(HasBlurredBackgroundProperty, value);
        }

        /// <summary>
        /// Precache and ZoomingEnabled both default to true, so a view that leaves them unbound
        /// still precaches and zooms.
        /// </summary>
        public static readonly BindableProperty PrecacheProperty = BindableObjectExtensions.Create<bool, ImageViewerView>(
            nameof(Precache), defaultBindingMode: BindingMode.OneWay, defaultValue: true);

        public bool Precache
        {
            get => (bool)GetValue(PrecacheProperty);
            set => SetValue(PrecacheProperty, value);
        }

        public static readonly BindableProperty ZoomingEnabledProperty = BindableObjectExtensions.Create<bool, ImageViewerView>(
            nameof(ZoomingEnabled), defaultBindingMode: BindingMode.OneWay, defaultValue: true);

        public bool ZoomingEnabled
        {
            get => (bool)GetValue(ZoomingEnabledProperty);
            set => SetValue(ZoomingEnabledProperty, value);
        }

        public static readonly BindableProperty ItemClickCommandProperty = BindableObjectExtensions.Create<ICommand, ImageViewerView>(
           nameof(ItemClickCommand), defaultBindingMode: BindingMode.OneTime);

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set => SetValue(ItemClickCommandProperty, value);
        }

        public static readonly BindableProperty ItemSwipedVerticallyCommandProperty = BindableObjectExtensions.Create<ICommand, ImageViewerView>(
          nameof(ItemSwipedVerticallyCommand), defaultBindingMode: BindingMode.OneTime);

        public ICommand ItemSwipedVerticallyCommand
        {
            get => (ICommand)GetValue(ItemSwipedVerticallyCommandProperty);
            set => SetValue(ItemSwipedVerticallyCommandProperty, value);
        }

        #endregion

        /// <summary>
        /// The new position is mirrored into the view model even when CurrentPosition itself has no
        /// binding. For example, moving from 0 to 3 sets DataSource.CurrentPosition to 3. While
        /// DataSource is null the value is dropped, and it is not replayed when a DataSource is
        /// assigned later.
        /// </summary>
        private void UpdateCurrentPosition(int oldValue, int newValue)
        {
            if (DataSource is not null)
            {
                DataSource.CurrentPosition = newValue;
            }
        }
    }
}
