/*
 * Builds the notification messages page entirely in code. The constructor sets the page style,
 * installs a toolbar whose title follows the binding context's Title, and fills the main content
 * with a CollectionView fed by Items. Bindings are string paths, so renaming Title, Items,
 * LoadMoreCommand or the item properties Title, Message and Time breaks them only at runtime.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Home;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Home
{
    /// <summary>
    /// The messages of one notification channel (NotificationsPage opens it for a channel): each
    /// message's title, text and time, newest first; scrolling to the end loads more; a channel with
    /// none says so.
    /// </summary>
    [PagePresentation(typeof(NotificationsDetailPageViewModel))]
    public class NotificationsDetailPage : ToolbarContentPage<NotificationsDetailPageViewModel>
    {
        public NotificationsDetailPage()
            : base(false)
        {
            // The resource indexer throws if PageStyleNew is missing, so that key must be in
            // application resources before the page is created.
            Style = (Style)Application.Current.Resources["PageStyleNew"];

            var toolbar = new DefaultToolbar();
            toolbar.SetBinding(DefaultToolbar.TitleProperty, "Title");
            // A dynamic resource, so the title colour follows later changes to TextPrimary.
            toolbar.SetDynamicResource(DefaultToolbar.TitleAndButtonColorProperty, "TextPrimary");
            SetValue(ToolbarProperty, toolbar);

            // With a threshold of 2, LoadMoreCommand fires once only two items remain below the
            // last visible one; with 20 items, that is when the 18th appears.
            var messages = new CollectionView
            {
                Margin = new Thickness(16, 0),
                RemainingItemsThreshold = 2,
                EmptyView = ResourceStrings.EmptyNotifications,
                ItemTemplate = new DataTemplate(() =>
                {
                    var title = new Label { Style = (Style)Application.Current.Resources["MainLevel4LabelStyle"], FontFamily = "InterSemiBold" };
                    title.SetBinding(Label.TextProperty, "Title");
                    var message = new Label { Style = (Style)Application.Current.Resources["MainLevel4LabelStyle"] };
                    message.SetBinding(Label.TextProperty, "Message");
                    var time = new Label { Style = (Style)Application.Current.Resources["MainLevel4LabelStyle"], FontSize = 10 };
                    // Formatted with the current culture, so a Time of 14:30 on 5 March shows as
                    // 05 March 14:30, with the month name localised.
                    time.SetBinding(Label.TextProperty, new Binding("Time", stringFormat: "{0:dd MMMM HH:mm}"));
                    return new StackLayout { Padding = new Thickness(0, 10), Children = { title, message, time } };
                })
            };
            messages.SetBinding(ItemsView.ItemsSourceProperty, "Items");
            messages.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "LoadMoreCommand");
            SetValue(MainContentProperty, messages);
        }
    }
}
