/*
 * Fades the menu bar background in as the root scroll view scrolls, from transparent at the top to
 * fully opaque once the offset reaches the computed default height.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Common.Helpers;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
	public partial class MyTariffPage : TransparentToolbarContentPage<MyTariffViewModel>
	{
		private readonly double _defaultHeight;

		public MyTariffPage()
		{
			_defaultHeight = 950d - DisplayHelper.DefaultHeightTabBar - DisplayHelper.TopSafeArea;

			InitializeComponent();

			BackgroundMenuBar.Opacity = 0;
		}

		void OnRootScrollViewScrolled(object sender, ScrolledEventArgs e)
		{
			double opacity = 0;

			if (e.ScrollY >= 0)
			{ 
				// A ScrollY of half _defaultHeight gives opacity 0.5. Negative offsets stay at 0,
				// and Math.Min caps larger ones at 1.
				opacity = e.ScrollY / _defaultHeight; 
			}

			BackgroundMenuBar.Opacity = Math.Min(opacity, 1);
		}
	}
}
