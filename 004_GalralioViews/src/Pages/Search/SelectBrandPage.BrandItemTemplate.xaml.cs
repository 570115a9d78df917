/*
 * Builds, in code, the view for one brand item: a rounded frame holding a single-line label bound
 * to the item's display name, and tapping the frame runs the item's select command. Two data
 * triggers on the item's selection state change the frame background and the label text colour
 * while the item is selected. Colours and styles are looked up in the owning page's resources
 * first, then in the application's, so root must be set before LoadDataTemplate runs if page-level
 * values are to apply.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using ReactiveUI;
using System.Reactive;
using System.Reactive.Disposables;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    public partial class SelectBrandPage : ToolbarContentPage<SelectBrandPageViewModel>
    {
        /// <summary>
        /// If any link in the null-conditional chain is null, the result is default, that is (null,
        /// false); otherwise it is the command paired with true, so the flag shows whether a
        /// continue action exists.
        /// </summary>
        static (ICommand?, bool) Binding1(SelectBrandPageViewModel vm) => vm?.BrandFilterItemViewModel?.FilterActionsViewModel?.ContinueActionViewModel is { } continueAction ? (continueAction.ContinueCommand, true) : default;

        private sealed partial class BrandItemTemplate
        {
            internal SelectBrandPage root;

            internal object LoadDataTemplate()
            {
                var frame = new Frame
                {
                    Padding = new Thickness(16, 0),
                    Margin = new Thickness(4),
                    CornerRadius = 12,
                    HasShadow = false,
                    BackgroundColor = (Color)FindResource("BgControlDefault"),
                    HeightRequest = 36,
                    AutomationId = "brandRecommendationItem"
                };
                // OneTime binding: the command is read once from the binding context, so a later
                // change to SelectCommand is not picked up.
                frame.SetBinding(TouchEffect.CommandProperty, new Binding("SelectCommand", BindingMode.OneTime));

                // OneWay binding, so the trigger follows selection changes after the item is
                // shown.
                var frameSelectedTrigger = new DataTrigger(typeof(Frame))
                {
                    Binding = new Binding("IsSelected", BindingMode.OneWay),
                    Value = "True"
                };
                frameSelectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("BgControlMasterPrimary")
                });
                frame.Triggers.Add(frameSelectedTrigger);

                var label = new Label
                {
                    Style = (Style)FindResource("LabelMedium"),
                    TextColor = (Color)FindResource("TextPrimary"),
                    Margin = new Thickness(2, 0),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                // OneTime binding: the label does not refresh if DisplayName changes later.
                label.SetBinding(Label.TextProperty, new Binding("DisplayName", BindingMode.OneTime));

                var labelSelectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSelected", BindingMode.OneWay),
                    Value = "True"
                };
                labelSelectedTrigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = FindResource("TextInverse")
                });
                label.Triggers.Add(labelSelectedTrigger);

                frame.Content = label;
                return frame;
            }

            private object FindResource(string key)
            {
                // A null root, or a key missing from the page resources, falls through to the
                // application dictionary.
                if (root?.Resources != null && root.Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }
        }
    }
}
