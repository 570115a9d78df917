/*
 * Base pages that drive the platform status bar from a bindable StatusBarStyle and pass page
 * lifecycle events to a view model. The non-generic page applies the style on construction, on
 * each appearance, when the property changes and when the OS theme changes. It resolves Auto to
 * Light on a dark theme and to Dark otherwise. The generic page adds a typed ViewModel, calls its
 * appearing and disappearing hooks after the base work, and lets the view model answer the back
 * button first.
 */
using Galralio.Common;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Views.Base;
using Galralio.Common.Helpers;
using Galralio.Extensions.Forms;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls;
using ReactiveUI.XamForms;
using Splat;
using System.Reactive.Linq;
using Xamarin.Forms;

namespace Galralio.Views.Base
{
	public class BaseContentPage : ReactiveContentPage<IBasePageViewModel>, IBaseContentPage
	{
		public static readonly BindableProperty StatusBarStyleProperty = BindableObjectExtensions.Create<StatusBarStyle, BaseContentPage>(nameof(StatusBarStyle), c => c.OnStatusBarStylePropertyChanged, StatusBarStyle.Auto);

		public static readonly BindableProperty IsSwipeBackEnabledProperty = BindableProperty.Create(
			nameof(IsSwipeBackEnabled),
			typeof(bool),
			typeof(BaseContentPage),
			true);

		public StatusBarStyle StatusBarStyle
		{
			get => (StatusBarStyle)GetValue(StatusBarStyleProperty);
			set => SetValue(StatusBarStyleProperty, value);
		}

		public BaseContentPage()
		{
			// A theme switch raised by the application restyles the status bar through
			// ThemeChanged, which subclasses can extend.
			Application.Current.RequestedThemeChanged += IsThemeChanged;
			SetStatusBarStyle(StatusBarStyle);
		}

		public bool IsSwipeBackEnabled
		{
			get => (bool)GetValue(IsSwipeBackEnabledProperty);
			set => SetValue(IsSwipeBackEnabledProperty, value);
		}

		protected override void OnAppearing()
		{
			// Records this page as the current one before the base appearing work runs.
			App.CurrentPage = this;

			base.OnAppearing();

			SetStatusBarStyle(StatusBarStyle);
		}

		public virtual void OnApplyKeyboard(double height) { }

		public virtual void OnSafeAreaChanged(Thickness safeArea) { }

		public void SetStatusBarStyle(StatusBarStyle? statusBarStyle = null)
		{
			var platformHelper = BaseCompositionRoot.Container.Resolve<IPlatformDisplayHelper>();
			// If the container yields no display helper, styling is skipped without error.
			if (platformHelper is null)
			{
				return;
			}

			platformHelper.SetStatusBarStyle(GetStatusBarStyle(statusBarStyle ?? StatusBarStyle));
		}

		protected virtual void ThemeChanged(OSAppTheme theme)
		{
			SetStatusBarStyle(StatusBarStyle);
		}

		private void IsThemeChanged(object o, AppThemeChangedEventArgs theme)
		{
            ThemeChanged(theme.RequestedTheme);
        }

		private void OnStatusBarStylePropertyChanged(StatusBarStyle oldValue, StatusBarStyle newValue)
		{
			SetStatusBarStyle(newValue);
		}

		/// <summary>
		/// Example: Auto with a Dark OS theme gives Light, and Auto with Light or Unspecified gives
		/// Dark. Any explicit style passes through unchanged.
		/// </summary>
		private StatusBarStyle GetStatusBarStyle(StatusBarStyle? statusBarStyle)
		{
			if (statusBarStyle is not null && statusBarStyle != StatusBarStyle.Auto)
			{
				return statusBarStyle.Value;
			}

			return Application.Current.RequestedTheme == OSAppTheme.Dark ? StatusBarStyle.Light : StatusBarStyle.Dark;
		}
	}

	public class BaseContentPage<TViewModel> : BaseContentPage, IBasePage<TViewModel> where TViewModel : class, IBasePageViewModel
	{
		public new TViewModel ViewModel
		{
			get => (TViewModel)base.ViewModel;
			set => base.ViewModel = value;
		}

		public BaseContentPage() : base()
		{
			// These are attached properties set on the page itself, read by a hosting
			// NavigationPage for its bar colours.
			SetValue(NavigationPage.BarBackgroundColorProperty, CoreColors.TextPrimary);
			SetValue(NavigationPage.BarTextColorProperty, Color.White);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			this.ViewModel?.ViewAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			this.ViewModel?.ViewDisappearing();

		}

		protected override bool OnBackButtonPressed()
		{
			// The view model's answer decides whether the press is consumed. The base handler runs
			// only when there is no view model.
			return this.ViewModel?.SendBackButtonPressed() ?? base.OnBackButtonPressed();
		}
	}
}
