/*
 * Builds the visual for one selectable chip: a rounded Frame holding a single Label. The frame's
 * touch command and the label's text are bound once to a SelectableItemVm through typed getters
 * that return an empty pair for a null item. Two triggers on IsSelected recolor the frame
 * background and the label text while the item is selected. All colors and the label style come
 * from FindStaticResource, and LoadDataTemplate returns the frame as the template's root.
 */
using System.Linq;
using System.Reactive;
using ReactiveUI;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
    {
        private sealed partial class ds
        {
            /// <summary>
            /// Returns the item's SelectCommand paired with true, or a default pair (null command,
            /// false) for a null item, so the typed binding can tell that no value was produced.
            /// </summary>
            private static (ReactiveCommand<Unit, ISelectableItemVm> Command, bool CanExecute) GetSelectCommand(SelectableItemVm item)
            {
                SelectableItemVm selectable = item;
                // Casting to object makes this a plain reference null check that no overloaded ==
                // operator can change.
                if ((object)item != null)
                {
                    return new System.ValueTuple<ReactiveCommand<Unit, ISelectableItemVm>, bool>(selectable.SelectCommand, true);
                }
                return default(System.ValueTuple<ReactiveCommand<Unit, ISelectableItemVm>, bool>);
            }

            /// <summary>
            /// Getter for the chip's one-time text binding: the item's display name, or nothing
            /// for a null item.
            /// </summary>
            private static (string DisplayName, bool IsSet) eek(SelectableItemVm item) =>
                item != null ? (item.DisplayName, true) : default;

            internal object LoadDataTemplate()
            {
                Frame frame = new Frame();
                // OneTime means the command is read only when the binding context is applied, so a
                // SelectCommand replaced later is not picked up by the chip.
                frame.SetBinding(TouchEffect.CommandProperty,
                    new TypedBinding<SelectableItemVm, ReactiveCommand<Unit, ISelectableItemVm>>(GetSelectCommand, null, null)
                    {
                        Mode = BindingMode.OneTime
                    });
                frame.SetValue(Frame.PaddingProperty, new Thickness(16d, 0d));
                frame.SetValue(Frame.MarginProperty, new Thickness(4d));
                frame.SetValue(Frame.CornerRadiusProperty, 12f);
                frame.SetValue(Frame.HasShadowProperty, false);
                // This is the unselected background; the IsSelected trigger below overrides it and
                // restores it when IsSelected turns false. The cast throws if the resource is not
                // a Color.
                frame.BackgroundColor = (Color)FindStaticResource("BgControlDefault", frame);
                frame.SetValue(VisualElement.HeightRequestProperty, 36d);
                frame.SetValue(Element.AutomationIdProperty, "modelOrGenerationRecommendationItem");

                // While the bound IsSelected value matches "True", the setter replaces the
                // background with BgControlMasterPrimary.
                DataTrigger frameTrigger = new DataTrigger(typeof(Frame))
                {
                    Binding = new Binding("IsSelected", BindingMode.OneWay),
                    Value = "True"
                };
                Setter frameSetter = new Setter();
                frameSetter.Property = VisualElement.BackgroundColorProperty;
                // The setter and trigger are neither VisualElement nor ResourceDictionary, so the
                // lookup skips them and in effect searches the frame, then the application.
                frameSetter.Value = FindStaticResource("BgControlMasterPrimary", frameSetter, frameTrigger, frame);
                frameTrigger.Setters.Add(frameSetter);
                frame.Triggers.Add(frameTrigger);

                Label label = new Label();
                // The style is assigned first, and the TextColor set directly on the next line
                // takes precedence over any text color in that style.
                label.Style = (Style)FindStaticResource("LabelMedium", label, frame);
                label.TextColor = (Color)FindStaticResource("TextPrimary", label, frame);
                label.SetValue(View.MarginProperty, new Thickness(2d, 0d));
                label.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                label.SetBinding(Label.TextProperty,
                    new TypedBinding<SelectableItemVm, string>(eek, null, null)
                    {
                        Mode = BindingMode.OneTime
                    });

                // Same selection rule as the frame trigger, so the text switches to TextInverse
                // whenever the background switches.
                DataTrigger labelTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSelected", BindingMode.OneWay),
                    Value = "True"
                };
                Setter labelSetter = new Setter();
                labelSetter.Property = Label.TextColorProperty;
                labelSetter.Value = FindStaticResource("TextInverse", labelSetter, labelTrigger, label, frame);
                labelTrigger.Setters.Add(labelSetter);
                label.Triggers.Add(labelTrigger);

                frame.SetValue(ContentView.ContentProperty, label);
                return frame;
            }

            private object FindStaticResource(string key, params object[] elements)
            {
                // Search order is the listed elements first, then application resources; the
                // first match wins.
                foreach (object element in elements)
                {
                    if (element is VisualElement visual && visual.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                    if (element is ResourceDictionary dictionary && dictionary.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object applicationValue))
                {
                    return applicationValue;
                }
                // A key missing from every listed element and from the application resources fails
                // the whole template build instead of leaving the property unset.
                throw new XamlParseException($"StaticResource not found for key {key}");
            }
        }
    }
}
