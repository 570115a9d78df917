/*
 * Builds one story tile for the home page in code: a rounded thumbnail, a small caption and a
 * border frame stacked in an 86 by 86 grid. The caption and thumbnail bind once to the item's
 * Model, while the border colour follows the item's UnViewed value. A tap runs the page view
 * model's open-story command with the item as its parameter.
 */
#nullable disable
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Home;
using Galralio.Effects;
using Galralio.Extensions;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Home
{
  public partial class HomePage : ToolbarContentPage<HomePageViewModel>
  {
    /// <summary>
    /// Each call builds a new view tree, and its bindings resolve against whatever binding context
    /// the returned view receives.
    /// </summary>
    private object LoadStoryItemTemplate()
    {
      // The negative margin lets the filled image spill just past its container, which clips it to
      // the rounded corners.
      Image thumbnail = new Image()
      {
        Aspect = Aspect.AspectFill,
        Margin = new Thickness(-1.0)
      };
      // OneTime reads Thumbnail once when the context is set, so later changes to it are not
      // shown.
      thumbnail.SetBinding(Image.SourceProperty, new Binding("Model.Thumbnail", BindingMode.OneTime));

      Grid thumbnailContainer = new Grid()
      {
        Margin = new Thickness(2.9),
        Children = {
          (View) thumbnail
        }
      };
      // The radius of 9 matches the inner edge of the border, whose radius is 12 and width is 3
      // (12 - 3 = 9).
      thumbnailContainer.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadiusTypeConverter().ConvertFromInvariantString("9"));
      thumbnailContainer.SetValue(BorderEffect.BackgroundContentColorProperty, (Color) this.FindTemplateResource("BgBaseDefault"));
      thumbnailContainer.SetValue(BorderEffect.ClipToRadiusProperty, true);

      Label subname = new Label()
      {
        Style = (Style) this.FindTemplateResource("MainLevel3BoldLabelStyle"),
        VerticalOptions = LayoutOptions.End,
        HorizontalOptions = LayoutOptions.Start,
        Margin = new Thickness(8.0),
        FontSize = 10.0
      };
      subname.SetBinding(Label.TextColorProperty, new Binding("Model.SubnameTextColor", BindingMode.OneTime));
      subname.SetBinding(Label.TextProperty, new Binding("Model.Subname", BindingMode.OneTime));

      // The Frame is added last, so it draws above the thumbnail, and its transparent background
      // leaves only the border effect visible.
      Frame border = new Frame()
      {
        HasShadow = false,
        Padding = new Thickness(0.0),
        CornerRadius = 0.0f,
        BackgroundColor = Color.Transparent,
        Triggers = {
          (TriggerBase) new DataTrigger(typeof (Frame))
          {
            // Unlike the other bindings, this one is OneWay. While UnViewed matches "True" the
            // border takes BorderActive2, and the colour reverts once it stops matching.
            Binding = new Binding("UnViewed", BindingMode.OneWay),
            Value = (object) "True",
            Setters = {
              new Setter()
              {
                Property = BorderEffect.BorderColorProperty,
                Value = this.FindTemplateResource("BorderActive2")
              }
            }
          }
        },
        Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(1.5) : new Thickness(0.0)
      };
      border.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadiusTypeConverter().ConvertFromInvariantString("12"));
      border.SetValue(BorderEffect.BorderWidthProperty, 3);
      border.SetValue(BorderEffect.BackgroundContentColorProperty, Color.Transparent);

      ContentView storyItem = new ContentView()
      {
        Padding = new Thickness(0.0),
        Margin = new Thickness(0.0),
        WidthRequest = 86.0,
        HeightRequest = 86.0,
        Content = new Grid()
        {
          Padding = new Thickness(0.0),
          Margin = new Thickness(0.0),
          Children = {
            (View) thumbnailContainer,
            (View) subname,
            (View) border
          }
        }
      };
      // Setting source to this takes the command from the page, not from the item's context, while
      // "." passes the item itself.
      storyItem.SetBinding(TouchEffect.CommandProperty, new Binding("ViewModel.OpenStoryPageCommand", BindingMode.OneTime, source: this));
      storyItem.SetBinding(TouchEffect.CommandParameterProperty, new Binding(".", BindingMode.OneTime));
      storyItem.SetValue(Automation.IdNameProperty, "storyItem");
      return storyItem;
    }

    private object FindTemplateResource(string key)
    {
      // The page's resources are searched first. After that, the application's dictionary indexer
      // is used with no further fallback.
      return this.Resources != null && this.Resources.TryGetValue(key, out object value) ? value : Application.Current.Resources[key];
    }
  }
}
