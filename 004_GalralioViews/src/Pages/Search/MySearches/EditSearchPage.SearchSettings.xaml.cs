/*
 * Builds the search-settings section of the edit-search page in code rather than XAML, as a
 * vertical stack of controls whose values all come from property-path bindings resolved against
 * the page's binding context. The search name editor and notification toggles come first, then the
 * region and sources filter rows, then a set of plain toggles. Shared helpers create the switch
 * and filter-row controls so that every instance is bound the same way.
 */
using System.Diagnostics.CodeAnalysis;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.MySearches
{
	public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
	{
		/// <summary>
		/// Returns a view without attaching it to the page; the caller decides where it goes.
		/// </summary>
		private View CreateSearchSettingsContent()
		{
			var searchNameEntry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
			searchNameEntry.SetBinding(Entry.TextProperty, nameof(EditSearchPageViewModel.SearchName), BindingMode.TwoWay);

			var editSearchNameButton = new Button();
			editSearchNameButton.SetBinding(Button.CommandProperty, nameof(EditSearchPageViewModel.EditSearchNameCommand));

			var regionErrorLabel = new Label();
			regionErrorLabel.SetBinding(Label.TextProperty, "Region.CommonErrorMessage", BindingMode.TwoWay);
			// InvertedBoolConverter shows the error label only while Region.IsValid is false.
			regionErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "Region.IsValid", BindingMode.TwoWay, new InvertedBoolConverter());

			var postponedPublicationButton = new Button();
			postponedPublicationButton.SetBinding(Button.CommandProperty, "ShowPostponedPublicationCommand");

			return new StackLayout
			{
				Children =
				{
					new StackLayout
					{
						// The entry fills and expands, so the edit button is pushed to the right
						// end of this row.
						Orientation = StackOrientation.Horizontal,
						Children = { searchNameEntry, editSearchNameButton }
					},
					CreateNotificationSwitch("NotificationsComponent.PushNotifications"),
					CreateNotificationSwitch("NotificationsComponent.TelegramNotifications"),
					CreateNotificationSwitch("NotificationsComponent.EmailNotifications"),
					CreateFilterItem("Region", BindingMode.TwoWay),
					regionErrorLabel,
					CreateFilterItem("Sources", BindingMode.OneWay),
					postponedPublicationButton,
					CreateSwitch("ServiceIsAvailableConnected"),
					CreateSwitch("ServiceIsConnected"),
					CreateSwitch("EnableOnlyDelay"),
					CreateSwitch("DorviraBeforePublicationRegionEnable")
				}
			};
		}

		private static Switch CreateSwitch(string path)
		{
			var toggle = new Switch();
			// TwoWay binding makes each toggle write back to the bound property, not just display
			// it.
			toggle.SetBinding(Switch.IsToggledProperty, path, BindingMode.TwoWay);
			return toggle;
		}

		private static Switch CreateNotificationSwitch(string path)
		{
			var notificationSwitch = CreateSwitch(path);
			// Channel switches are enabled only when IsFreeTariff is false.
			notificationSwitch.SetBinding(VisualElement.IsEnabledProperty, "NotificationsComponent.IsFreeTariff", converter: new InvertedBoolConverter());
			return notificationSwitch;
		}

		private static View CreateFilterItem(string filterPath, BindingMode placeholderMode)
		{
			var titleLabel = new Label();
			titleLabel.SetBinding(Label.TextProperty, $"{filterPath}.Title");

			// Being read-only and input-transparent, the entry does not take focus, so a touch
			// reaches the row's tap recognizer instead.
			var valueEntry = new Entry
			{
				IsReadOnly = true,
				InputTransparent = true,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// The caller picks the placeholder mode: the region row uses TwoWay and the sources
			// row uses OneWay.
			valueEntry.SetBinding(Entry.PlaceholderProperty, $"{filterPath}.Placeholder", placeholderMode);
			valueEntry.SetBinding(Entry.TextProperty, $"{filterPath}.Value", BindingMode.TwoWay);

			var clearButton = new Button();
			clearButton.SetBinding(Button.CommandProperty, $"{filterPath}.ClearCommand");

			var tapGesture = new TapGestureRecognizer();
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, $"{filterPath}.TapCommand");

			var valueRow = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { valueEntry, clearButton }
			};
			// The recognizer is attached to the whole row, so tapping over the value runs
			// {filterPath}.TapCommand.
			valueRow.GestureRecognizers.Add(tapGesture);

			return new StackLayout
			{
				Children = { titleLabel, valueRow }
			};
		}
	}
}
