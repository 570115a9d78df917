/*
 * Overlay page for a prize wheel: a tap asks the mobile manager to spin, then animates the wheel
 * image until the dropped discount's sector sits at the top. It then shows the result image and
 * the returned message, clears the matching open-wheel flag in settings and marks the discount as
 * received on the view model. The click handler is detached after one spin.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Games.WheelFortune;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Games.WheelFortune
{
  [PagePresentation( typeof( WheelFortuneViewModel ) )]
  [XamlCompilation( XamlCompilationOptions.Compile )]
  public partial class WheelFortunePage : OverlayView<WheelFortuneViewModel>
  {

    public WheelFortunePage()
    {
      InitializeComponent();

      SelectorImageView.Source = GetImage("img_wheel_fortune_selector");
      Button.Text = "Крутить барабан";
      Button.Clicked += ButtonOnClicked;
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();

      if (ViewModel == null)
        return;

      // In the dark theme the dark default image is preferred, falling back to the regular link
      // when it is null.
      ImageView.Source = HProvider.Shared.SavedAppTheme == HOSAppTheme.Dark
        ? ViewModel.WheelOfFortune?.WheelOfFortuneResponse?.DarkDefaultLink ?? ViewModel.WheelOfFortune?.WheelOfFortuneResponse?.DefaultLink
        : ViewModel.WheelOfFortune?.WheelOfFortuneResponse?.DefaultLink;
    }

    private void ButtonOnClicked(object sender, EventArgs e)
    {
      // The spin runs asynchronously, and the click handler does not await it.
      ImageRotation().FireAndForget();
    }

    private async Task ImageRotation()
    {
      // Without wheel data it returns before the button is disabled, so the button stays usable.
      if (ViewModel?.WheelOfFortune == null)
      {
        return;
      }

      // The button is disabled before the spin request, so a second tap while it is pending
      // spins nothing.
      Button.IsEnabled = false;
      // Only the returned message is used later; the dropped discount is read from the view
      // model's existing response.
      var wheelOfFortuneResponse = await Galralio.Core.IoC.Base.BaseCompositionRoot.Container.Resolve<IMobileManager>().SpinTheWheelOfFortune(ViewModel.WheelOfFortune.WheelFortuneType);
      TopImageView.IsVisible = false;

      var discounts = ViewModel?.WheelOfFortune?.WheelOfFortuneResponse?.AllDiscounts;
      if (discounts != null)
      {
        var i = Array.FindIndex(discounts, val => val.Equals(ViewModel?.WheelOfFortune?.WheelOfFortuneResponse?.DroppedDiscount));
        const int discountDegree = 60;
        // Each sector spans 60 degrees, so the discount at index 2 gives a target angle of 360 -
        // 120 = 240.
        var degreeToByDefault = 360 - i * discountDegree;
        var currentDegree = ImageView.Rotation % 360;
        // The forward distance is taken modulo 360; from 300 to a target of 240 it is 60 + 240 =
        // 300, and from 100 it is 140.
        var finalDeg = currentDegree > degreeToByDefault ? 360 - currentDegree + degreeToByDefault : degreeToByDefault - currentDegree;
        // The wheel makes 14 extra full turns before settling, e.g. 5040 + 140 degrees over four
        // seconds.
        const int totalRotation = 14 * 360;
        await ImageView.RelRotateTo(totalRotation + finalDeg, 4000, Easing.CubicOut);
        TopImageView.Source = HProvider.Shared.SavedAppTheme == HOSAppTheme.Dark
          ? ViewModel?.WheelOfFortune?.WheelOfFortuneResponse?.DarkDroppedLink ?? ViewModel?.WheelOfFortune?.WheelOfFortuneResponse?.DroppedLink
          : ViewModel?.WheelOfFortune?.WheelOfFortuneResponse?.DroppedLink;
        // The result image gets the same angle so that it lines up with the sector where the wheel
        // stopped.
        TopImageView.Rotation = degreeToByDefault;
      }

      var settingsService = Galralio.Core.IoC.Base.BaseCompositionRoot.Container.Resolve<Galralio.Core.Services.Settings.ISettingsService>();

      // Only the flag for the flow that opened this page, postponed or regular, is cleared.
      if (ViewModel.IsPostponed)
        settingsService.IsNeedPostponedWheelFortuneOpen = false;
      else
        settingsService.IsNeedWheelFortuneOpen = false;


      TopImageView.IsVisible = true;
      Description.IsVisible = true;
      Description.Text = wheelOfFortuneResponse?.Message;
      Button.IsEnabled = true;
      Button.Text = "Забрать скидку";
      TitleLabel.Text = "Успейте активировать\nскидку\u00A0сегодня!";
      // Once detached, a tap on the relabelled button no longer starts a spin.
      Button.Clicked -= ButtonOnClicked;

      if (ViewModel.IsPostponed)
        ViewModel.IsGotPostponedDiscount = true;
      else
        ViewModel.IsGotDiscount = true;
    }

    private ImageSource GetImage(string imageName)
    {
      // The embedded resource is loaded by appending ".png" to the given name.
      return ImageSource.FromStream(() => EmbeddedResourceProvider.Load($"{imageName}.png"));
    }
  }

}
