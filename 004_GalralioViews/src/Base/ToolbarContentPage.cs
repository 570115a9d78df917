/*
 * A page layout that stacks a status-bar strip, toolbar, onboarding card, main content, keyboard
 * spacer and bottom safe-area spacer as rows of one Grid. The Grid sits inside an AbsoluteLayout
 * that can later receive an overlay layer on top. Safe-area and keyboard heights only resize
 * dedicated rows, so content shrinks instead of being covered. A busy view spanning every row is
 * added or removed when UseBusyView changes, but only once main content has been placed. Overlays
 * are created on first show, receive keyboard and lifecycle events, and are closed before the back
 * button reaches the view model.
 */
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Views.Base;
using Galralio.Common;
using Galralio.Common.Helpers;
using Galralio.Extensions.Forms;
using Galralio.Extensions.TabbedPage;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls;
using Galralio.Views.TabbedPage;
using ReactiveUI;
using Splat;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Galralio.Views.Base
{
	/// <summary>
	/// Children written directly inside the page in XAML go to MainContent, not to Content, which
	/// the constructor owns.
	/// </summary>
	[ContentProperty(nameof(MainContent))]
	public abstract class ToolbarContentPage<TViewModel> : BaseContentPage<TViewModel>, IOverlayHolder
		where TViewModel : class, IBasePageViewModel
	{
		public static readonly BindableProperty MainContentProperty
			= BindableObjectExtensions.Create<View, ToolbarContentPage<TViewModel>>(
				nameof(MainContent),
				c => c.OnMainContentChanged,
				defaultBindingMode: BindingMode.OneTime);

		public static readonly BindableProperty ToolbarProperty
			= BindableObjectExtensions.Create<View, ToolbarContentPage<TViewModel>>(
				nameof(Toolbar),
				c => c.OnToolbarChanged,
				defaultBindingMode: BindingMode.OneTime);

		public static readonly BindableProperty StatusBarBackgroundColorProperty
			= BindableObjectExtensions.Create<Color?, ToolbarContentPage<TViewModel>>(
				nameof(StatusBarBackgroundColor),
				c => c.StatusBarBackgroundColorChanged,
				defaultValue: null);

		public static readonly BindableProperty UseBusyViewProperty
			= BindableObjectExtensions.Create<bool, ToolbarContentPage<TViewModel>>(
				nameof(UseBusyView),
				c => c.UseBusyViewChanged,
				false,
				BindingMode.OneTime);

		public static readonly BindableProperty BusyViewBackgroundColorProperty
			= BindableObjectExtensions.Create<Color, ToolbarContentPage<TViewModel>>(
				nameof(BusyViewBackgroundColor),
				c => c.OnBusyViewBackgroundColorChanged,
				(Color)CoreColors.BlackTransparent40,
				BindingMode.OneTime);

		public static readonly BindableProperty UseActivityIndicatorProperty
			= BindableObjectExtensions.Create<bool, ToolbarContentPage<TViewModel>>(
				nameof(UseActivityIndicator),
				c => c.UseActivityIndicatorChanged,
				true,
				BindingMode.OneTime);

		/// <summary>
		/// These rows start at zero height and are resized later. Holding them as fields lets their
		/// heights change without searching the grid.
		/// </summary>
		private readonly RowDefinition bottomSafeAreaRow = new RowDefinition { Height = 0 };
		private readonly RowDefinition topSafeAreaRow = new RowDefinition { Height = 0 };
		private readonly RowDefinition keyboardCompensationRow = new RowDefinition { Height = 0 };

		private readonly Grid _contentGrid;
		private readonly AbsoluteLayout _absoluteLayout;

		private readonly bool isTransparentToolBar;

		private bool _contentIsInstalled = false;

		private BusyView busyView;
		private BoxView topBoxView;
		private OverlayHolderLayout _overlayHolderLayout;

		private static Color DefaultStatusBarBackgroundColor => (Color)CoreColors.BgBaseDefault;

		public ToolbarContentPage(bool isTransparentToolBar = false) : base()
		{
			this.isTransparentToolBar = isTransparentToolBar;

			NavigationPage.SetHasNavigationBar(this, false);

			// Row 0 is the top safe area, 1 the toolbar, 2 the onboarding card, 3 the main content
			// filling the rest, 4 keyboard compensation and 5 the bottom safe area. The Add calls
			// below rely on these indexes.
			_contentGrid = new Grid
			{
				Margin = 0,
				Padding = 0,
				RowSpacing = 0,
				RowDefinitions = new RowDefinitionCollection
				{
					topSafeAreaRow,
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
					keyboardCompensationRow,
					bottomSafeAreaRow,
				}
			};
			_absoluteLayout = new AbsoluteLayout();
			// Proportional size 1,1 makes the grid fill the layout. The overlay layer is later
			// added with the same bounds so it covers the grid.
			_absoluteLayout.Children.Add(_contentGrid, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.SizeProportional);

			var tap = new TapGestureRecognizer();
			// Wired with a count of 5; the handler acts only when the view model is an onboarding
			// view model.
			tap.HandleMultiTap(TapGestureRecognizer_Tapped, 5);
			_contentGrid.GestureRecognizers.Add(tap);

			Content = _absoluteLayout;

			// A transparent-toolbar page gets no status-bar strip and no onboarding card.
			if (isTransparentToolBar)
			{
				return;
			}

			topBoxView = new BoxView
			{
				BackgroundColor = StatusBarBackgroundColor ?? DefaultStatusBarBackgroundColor,
			};
			_contentGrid.Children.Add(topBoxView, 0, 0);

			var onboardingCard = new OnboardingCardView();
			_contentGrid.Children.Add(onboardingCard, 0, 2);
		}

		public View MainContent
		{
			get => (View)GetValue(MainContentProperty);
			set => SetValue(MainContentProperty, value);
		}

		public View Toolbar
		{
			get => (View)GetValue(ToolbarProperty);
			set => SetValue(ToolbarProperty, value);
		}

		public Color? StatusBarBackgroundColor
		{
			get => (Color?)GetValue(StatusBarBackgroundColorProperty);
			set => SetValue(StatusBarBackgroundColorProperty, value);
		}

		public bool AddBottomSafeArea { get; set; } = true;

		public bool UseBusyView
		{
			get => (bool)GetValue(UseBusyViewProperty);
			set => SetValue(UseBusyViewProperty, value);
		}

		public Color BusyViewBackgroundColor
		{
			get => (Color)GetValue(BusyViewBackgroundColorProperty);
			set => SetValue(BusyViewBackgroundColorProperty, value);
		}

		public bool UseActivityIndicator
		{
			get => (bool)GetValue(UseActivityIndicatorProperty);
			set => SetValue(UseActivityIndicatorProperty, value);
		}

		public bool iOSKeyboardCompensation { get; set; }
		public bool NeedResetToolBarWithContent { get; set; }

		public bool HasShownOverlays => _overlayHolderLayout?.HasShownOverlays ?? false;

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			SetBottomSafeArea(DisplayHelper.BottomSafeArea);
		}

		public override void OnApplyKeyboard(double height)
		{
			base.OnApplyKeyboard(height);

			// Compensation runs on Android, or on any platform when iOSKeyboardCompensation is
			// true.
			if (iOSKeyboardCompensation || Device.RuntimePlatform == Device.Android)
			{
				var tabbedPage = this.FindTabbedPageParent();

				var keyboardCompensation = 0.0;
				// While overlays are shown the spacer stays at zero, and the overlay layer
				// receives the height instead.
				if (height > 0 && !HasShownOverlays)
				{
					// Example with no tabbed parent: a 300 keyboard gives 300 when
					// AddBottomSafeArea is true, or 334 with a 34 inset when it is false. Inside a
					// tabbed page with a 49-high tab bar and a 34 inset, 300 gives 300 - 49 + 34 =
					// 285.
					keyboardCompensation = tabbedPage == null
						? this.AddBottomSafeArea ? height : height + DisplayHelper.BottomSafeArea
						: height - tabbedPage.TabBarBounds.Height + DisplayHelper.BottomSafeArea;
				}

				SetKeyboardCompensation(keyboardCompensation);
			}

			if (HasShownOverlays)
			{
				_overlayHolderLayout?.OnApplyKeyboard(height);
			}

			// A height of zero is treated as the keyboard hiding.
			if (height == 0 && ViewModel is TViewModel viewModel)
			{
				OnHideKeyboard(viewModel);
			}
		}

		public virtual void OnHideKeyboard(TViewModel viewModel) { }

		public override void OnSafeAreaChanged(Thickness safeArea)
		{
			base.OnSafeAreaChanged(safeArea);
			SetBottomSafeArea(safeArea.Bottom);
			// The top inset goes straight to its row, without the AddBottomSafeArea switch that
			// governs the bottom row.
			topSafeAreaRow.Height = safeArea.Top;
		}

		protected virtual void SetKeyboardCompensation(double height)
		{
			keyboardCompensationRow.Height = height;
		}

		protected virtual void OnMainContentChanged(View oldValue, View newValue)
		{
			// Removing the old view first keeps repeated sets from stacking views in the content
			// row.
			RemoveChild(oldValue);
			SetBottomSafeArea(DisplayHelper.BottomSafeArea);
			if (newValue != null)
			{
				if (isTransparentToolBar)
				{
					// Spans rows 0 through 3, so content runs under the status bar and toolbar.
					_contentGrid.Children.Add(newValue, 0, 1, 0, 4);
				}
				else
				{
					_contentGrid.Children.Add(newValue, 0, 3);
				}

				_contentIsInstalled = true;
			}

			// Re-adding the toolbar after the content places it later in the child order, so it
			// draws above content that overlaps row 1.
			if (NeedResetToolBarWithContent && Toolbar != null)
			{
				RemoveChild(Toolbar);
				_contentGrid.Children.Add(Toolbar, 0, 1);
			}

			// Passing the current flag lets a busy view requested before any content existed
			// appear now.
			UseBusyViewChanged(false, this.UseBusyView);
		}

		private void OnToolbarChanged(View oldValue, View newValue)
		{
			RemoveChild(oldValue);
			if (newValue != null)
			{
				_contentGrid.Children.Add(newValue, 0, 1);
			}
		}

		private void StatusBarBackgroundColorChanged(Color? oldValue, Color? newValue)
		{
			if (topBoxView != null)
			{
				topBoxView.BackgroundColor = newValue ?? DefaultStatusBarBackgroundColor;
			}
		}

		private void RemoveChild(View view)
		{
			if (view != null && _contentGrid.Children.Contains(view))
			{
				_contentGrid.Children.Remove(view);
			}
		}

		private void SetBottomSafeArea(double height)
		{
			// A zero or negative inset, or AddBottomSafeArea set to false, collapses the row to 0.
			bottomSafeAreaRow.Height = AddBottomSafeArea && height > 0 ? height : 0;
		}

		private void UseBusyViewChanged(bool oldvalue, bool newvalue)
		{
			if (!_contentIsInstalled)
			{
				return;
			}

			// The Contains check stops the same busy view from being added twice. A removed
			// instance is reused rather than rebuilt.
			if (newvalue && (busyView == null || !_contentGrid.Children.Contains(busyView)))
			{
				busyView ??= new BusyView();

				var rowCount = _contentGrid.RowDefinitions.Count;
				// Spanning every row lets the busy view cover the whole grid, including the
				// safe-area and keyboard rows.
				_contentGrid.Children.Add(busyView, 0, 1, 0, rowCount);
				busyView.BackgroundColor = BusyViewBackgroundColor;
				busyView.UseActivityIndicator = UseActivityIndicator;
			}
			else if (!newvalue && busyView != null && _contentGrid.Children.Contains(busyView))
			{
				_contentGrid.Children.Remove(busyView);
			}
		}

		private void OnBusyViewBackgroundColorChanged(Color oldvalue, Color newvalue)
		{
			if (busyView != null)
			{
				busyView.BackgroundColor = newvalue;
			}
		}

		private void UseActivityIndicatorChanged(bool oldvalue, bool newvalue)
		{
			if (busyView != null)
			{
				busyView.UseActivityIndicator = newvalue;
			}
		}

		public async Task ShowOverlay(IBaseOverlay overlay)
		{
			if (overlay == null)
			{
				return;
			}

			// The layer is created on first use and added after the grid, so it draws above it.
			if (_overlayHolderLayout == null)
			{
				_overlayHolderLayout = new OverlayHolderLayout();
				_absoluteLayout.Children.Add(_overlayHolderLayout, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.SizeProportional);

				await Task.Delay(10);

				_overlayHolderLayout.OnAppearing();
			}

			await _overlayHolderLayout.Show(overlay);
		}

		public Task<IBaseOverlay<TVm>> GetExistingOverlay<TVm>() where TVm : BaseOverlayVm
		{
			// Matches by exact view model type, so a subclass of TVm is not found. The result is
			// null when nothing matches or no layer exists.
			var overlay = _overlayHolderLayout?.OverlayStack?.FirstOrDefault(o => o.ViewModel?.GetType() == typeof(TVm));
			return Task.FromResult(overlay as IBaseOverlay<TVm>);
		}

		public Task HideOverlay<TOverlay>() where TOverlay : IBaseOverlay
		{
			if(_overlayHolderLayout == null)
			{
				return Task.CompletedTask;
			}

			return _overlayHolderLayout.Hide<TOverlay>();
		}

		public Task HideOverlays()
		{
			// With no overlay layer this completes at once.
			return Task.FromResult(_overlayHolderLayout?.HideOverlays());
		}

		protected override bool OnBackButtonPressed()
		{
			// If any overlay is shown, the press only starts hiding overlays and is consumed.
			// Neither the view model nor navigation sees it.
			if (CheckAndHidePendingOverlays())
			{
				return true;
			}

			return base.OnBackButtonPressed();
		}

		protected override void OnAppearing()
		{
			// Overlays are notified before the page's own appearing work and after its
			// disappearing work.
			_overlayHolderLayout?.OnAppearing();
			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			_overlayHolderLayout?.OnDisappearing();
		}

		protected override void ThemeChanged(OSAppTheme theme)
		{
			base.ThemeChanged(theme);

			// Only a page with no explicit strip colour is repainted to the default on a theme
			// change.
			if (StatusBarBackgroundColor is null)
			{
				StatusBarBackgroundColorChanged(null, DefaultStatusBarBackgroundColor);
			}
		}

		private bool CheckAndHidePendingOverlays()
		{
			if (!HasShownOverlays)
			{
				return false;
			}

			// Hiding is not awaited, so the back press returns true at once.
			HideOverlays().FireAndForget();
			return true;
		}

		private void TapGestureRecognizer_Tapped(object sender, EventArgs ev)
		{
			if(ViewModel is IBaseOnboardingViewModel vm)
			{
				vm.ShareViewModelClassName();
			}
		}
	}
}
