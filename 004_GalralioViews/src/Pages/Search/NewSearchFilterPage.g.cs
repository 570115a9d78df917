using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Views.Pages.Search
{
	public partial class NewSearchFilterPage : global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.Search.Filter.NewSearchFilterPageViewModel>
	{
		private sealed partial class dg
		{
			internal object LoadDataTemplate()
			{
				var frame = new Frame();
				var label = new Label();

				frame.SetBinding(TouchEffect.CommandProperty, new Binding(nameof(SelectableItemVm.SelectCommand), BindingMode.OneTime));
				frame.Padding = new Thickness(16, 0);
				frame.Margin = new Thickness(4);
				frame.CornerRadius = 12f;
				frame.HasShadow = false;
				frame.BackgroundColor = (Color)FindResource("BgControlDefault", frame);
				frame.HeightRequest = 36;

				var frameSelectedTrigger = new DataTrigger(typeof(Frame))
				{
					Binding = new Binding(nameof(SelectableItemVm.IsSelected), BindingMode.OneWay),
					Value = "True"
				};
				frameSelectedTrigger.Setters.Add(new Setter
				{
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource("BgControlMasterPrimary", frame)
				});
				frame.Triggers.Add(frameSelectedTrigger);

				label.Style = (Style)FindResource("LabelMedium", label, frame);
				label.TextColor = (Color)FindResource("TextPrimary", label, frame);
				label.Margin = new Thickness(2, 0);
				label.LineBreakMode = LineBreakMode.NoWrap;
				label.SetBinding(Label.TextProperty, new Binding(nameof(SelectableItemVm.DisplayName), BindingMode.OneTime));

				var labelSelectedTrigger = new DataTrigger(typeof(Label))
				{
					Binding = new Binding(nameof(SelectableItemVm.IsSelected), BindingMode.OneWay),
					Value = "True"
				};
				labelSelectedTrigger.Setters.Add(new Setter
				{
					Property = Label.TextColorProperty,
					Value = FindResource("TextInverse", label, frame)
				});
				label.Triggers.Add(labelSelectedTrigger);

				frame.Content = label;
				return frame;
			}

			private object FindResource(string key, params object[] elements)
			{
				foreach (var element in elements.Concat(parentValues))
				{
					if (element is IResourcesProvider provider
						&& provider.IsResourcesCreated
						&& provider.Resources.TryGetValue(key, out var value))
					{
						return value;
					}
				}

				return Application.Current.Resources[key];
			}
		}
	}
}
