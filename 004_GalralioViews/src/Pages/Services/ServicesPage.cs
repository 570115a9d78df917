/*
 * Builds the Services tab in code: a toolbar with a tappable chat label and an unread-count label,
 * above a scrolling stack of service tiles. The constructor wires the bindings, then subscribes to
 * the view model's Services array. ShowTiles rebuilds the whole stack on the main thread each time
 * a new array arrives.
 */
using System;
using System.Reactive.Linq;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Services;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;
using ReactiveUI;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Services
{
    /// <summary>
    /// The Services tab: the support chat with its unread count, and the tiles the view model builds
    /// for the user, the first one big.
    /// </summary>
    [PagePresentation(typeof(ServicesPageVm))]
    public class ServicesPage : ToolbarContentPage<ServicesPageVm>
    {
        /// <summary>
        /// The tile stack is kept as a field so ShowTiles can replace its children after the
        /// constructor has finished.
        /// </summary>
        private readonly StackLayout _tiles = new StackLayout { Padding = 16, Spacing = 8 };

        public ServicesPage()
        {
            var unread = new Label { Style = (Style)Application.Current.Resources["BodyMedium"] };
            unread.SetBinding(Label.TextProperty, "SupportChatInfo.UnreadMessage");
            // Visibility has its own flag, so the label can be hidden even when UnreadMessage
            // still has text.
            unread.SetBinding(IsVisibleProperty, nameof(ServicesPageVm.IsUnreadCountVisible));
            var chat = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 16, 0),
                Children = { new Label { Text = "Чат", Style = (Style)Application.Current.Resources["BodyMedium"] }, unread }
            };
            var tap = new TapGestureRecognizer();
            // The tap binds by name and resolves against the page's BindingContext, so the chat
            // opens only once a view model with ShowChatPageCommand is set.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ServicesPageVm.ShowChatPageCommand));
            chat.GestureRecognizers.Add(tap);
            Toolbar = new DefaultToolbar { Title = "Сервисы", Style = (Style)Application.Current.Resources["ToolbarStyleNew"], TailingContent = chat };
            MainContent = new ScrollView { Content = _tiles };

            // ObserveOn moves each new array to the UI thread before ShowTiles edits the children.
            this.WhenAnyValue(page => page.ViewModel.Services).ObserveOn(RxApp.MainThreadScheduler).Subscribe(ShowTiles);
        }

        private void ShowTiles(ServicePageItemVm[] services)
        {
            // Clearing first makes each array replace the old tiles instead of adding to them.
            _tiles.Children.Clear();
            // A null array counts as length zero, so the stack just stays empty.
            for (var i = 0; i < (services?.Length ?? 0); i++)
            {
                // Only index 0 gets the big 160-high tile. With three services you get one big
                // tile and two 80-high small ones.
                _tiles.Children.Add(i == 0
                    ? new ServicesBigItemView(services[i]) { HeightRequest = 160 }
                    : new ServicesSmallItemView(services[i]) { HeightRequest = 80 });
            }
        }
    }
}
