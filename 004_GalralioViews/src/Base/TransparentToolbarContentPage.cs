/*
 * Gives a page a TransparentToolbar and exposes the toolbar's back-button look as bindable page
 * properties. Each property's change handler receives the page and pushes the new value to the
 * toolbar: background colour and status-bar text colour are passed straight on, while icon and
 * icon size both call UpdateBackButtonIcon. The toolbar is kept in a typed field as well as
 * assigned to Toolbar, and the handlers reach it through that field.
 */
using Galralio.Core.ViewModels.Base;
using Galralio.Extensions.Forms;
using Galralio.Views.Toolbar;
using Xamarin.Forms;

namespace Galralio.Views.Base
{
	/// <summary>
	/// Toolbar page whose content runs under a transparent toolbar that holds only the round back
	/// button; the back button's colours and icon are set on the page.
	/// </summary>
	public abstract class TransparentToolbarContentPage<TViewModel> : ToolbarContentPage<TViewModel>
		where TViewModel : class, IBasePageViewModel
	{
		public static readonly BindableProperty BackButtonBackgroundColorProperty
			= BindableObjectExtensions.Create<Color, TransparentToolbarContentPage<TViewModel>>(
				nameof(BackButtonBackgroundColor),
				c => (oldValue, newValue) => c._toolbar.ButtonBackgroundColor = newValue,
				Color.Transparent);

		public static readonly BindableProperty StatusBarTextColorProperty
			= BindableObjectExtensions.Create<Color, TransparentToolbarContentPage<TViewModel>>(
				nameof(StatusBarTextColor),
				c => (oldValue, newValue) => c._toolbar.StatusBarTextColor = newValue,
				Color.White);

		public static readonly BindableProperty BackButtonIconProperty
			= BindableObjectExtensions.Create<string, TransparentToolbarContentPage<TViewModel>>(
				nameof(BackButtonIcon),
				c => (oldValue, newValue) => c.UpdateBackButtonIcon());

		public static readonly BindableProperty BackButtonIconSizeProperty
			= BindableObjectExtensions.Create<double, TransparentToolbarContentPage<TViewModel>>(
				nameof(BackButtonIconSize),
				c => (oldValue, newValue) => c.UpdateBackButtonIcon(),
				24d);

		private readonly TransparentToolbar _toolbar;

		protected TransparentToolbarContentPage() : base(true)
		{
			Toolbar = _toolbar = new TransparentToolbar();
		}

		public Color BackButtonBackgroundColor
		{
			get => (Color)GetValue(BackButtonBackgroundColorProperty);
			set => SetValue(BackButtonBackgroundColorProperty, value);
		}

		public Color StatusBarTextColor
		{
			get => (Color)GetValue(StatusBarTextColorProperty);
			set => SetValue(StatusBarTextColorProperty, value);
		}

		public string BackButtonIcon
		{
			get => (string)GetValue(BackButtonIconProperty);
			set => SetValue(BackButtonIconProperty, value);
		}

		public double BackButtonIconSize
		{
			get => (double)GetValue(BackButtonIconSizeProperty);
			set => SetValue(BackButtonIconSizeProperty, value);
		}

		/// <summary>
		/// Called for a change to either icon property, it always sends the current pair, so a new
		/// size alone re-applies the current icon at that size, e.g. size 32 with icon X calls
		/// SetButtonIcon(X, 32).
		/// </summary>
		private void UpdateBackButtonIcon() => _toolbar.SetButtonIcon(BackButtonIcon, BackButtonIconSize);
	}
}
