/*
 * Builds the page's view model from services resolved out of the App container, then wires the
 * named XAML controls to it. Twelve feature items (three discount kinds, each for four tariffs)
 * are bound through OneTimeBind: IsSupported drives a visibility element, Icon an image source and
 * IconColor that image's tint. Two-way binds then link the radio selection and the two help
 * editors to view model properties, and a command bind attaches the action button. The order of
 * steps matters: controls must exist before the bindings that name them, and the view model must
 * be assigned before the bindings read from it.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Res.Drawables.Icons.LineAwesomeIcons;
using Galralio.Res.Styles.Tariffs;
using Galralio.Services;
using Galralio.Views.Handlers;
using Galralio.Views.ReactiveControlFactories;
using ReactiveUI;
using System.Collections.Generic;
using System.Drawing;
using System.Reactive;
using System.Reactive.Linq;
using System.Text.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(CompareTariffsPageViewModel))]
    [XamlFilePath("Views/Pages/Tariffs/CompareTariffsPage.xaml")]
    public partial class CompareTariffsPage : Base.ToolbarContentPage<CompareTariffsPageViewModel>
    {
        /// <summary>
        /// Everything happens in the constructor in a fixed order: controls first, then the view
        /// model, then the bindings, so each binding expression finds both of its ends already
        /// assigned.
        /// </summary>
        public CompareTariffsPage()
        {
            // Assigns the x:Name controls declared in the XAML to fields of this partial class;
            // every v => v.Something lambda below reads one of those fields, so this call has to
            // stay ahead of them.
            InitializeComponent();
            // Each dependency is pulled from the App container rather than passed into the page.
            // The serializer options are resolved by Type and then explicitly cast, so a
            // registration of some other type fails here with InvalidCastException, while a null
            // result passes the cast and reaches the view model as null.
            this.ViewModel = new CompareTariffsPageViewModel(
                App.Resolve<INavigationService>(),
                App.Resolve<IMessageService>(),
                App.Resolve<ViewModels.Services.IClipboardService>(),
                App.Resolve<IGalralioApiService>(),
                (JsonSerializerOptions)App.Resolve(typeof(JsonSerializerOptions)));

            //List
            ///FreeTariff
            this.OneTimeBind(this.ViewModel, 
                                x => x.DiscountPercentFreeTariff!.IsSupported,
                                v => v.IsSupportedDiscountPercentFreeTariff.IsVisible);
            // Each feature cell is driven by three properties of one item: IsSupported sets
            // IsVisible on the IsSupported… element, Icon feeds the Image… control's Source, and
            // IconColor feeds the same control's TintColor.
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentFreeTariff!.Icon,
                                v => v.ImageDiscountPercentFreeTariff.Source);
            // The fourth argument is a converter. The view model's color goes through
            // Hexadecimal2FromSystemDrawingColor before it is assigned to TintColor, while the
            // visibility and icon bindings pass their values unchanged.
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentFreeTariff!.IconColor,
                                v => v.ImageDiscountPercentFreeTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            // Auction and school discount items follow the same three-binding pattern as the plain
            // discount item above. A new feature row therefore needs all three bindings plus
            // matching named controls in the XAML.
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentFreeTariff!.IsSupported,
                                v => v.IsSupportedAuctionDiscountPercentFreeTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentFreeTariff!.Icon,
                                v => v.ImageAuctionDiscountPercentFreeTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentFreeTariff!.IconColor,
                                v => v.ImageAuctionDiscountPercentFreeTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentFreeTariff!.IsSupported,
                                v => v.IsSupportedSchoolDiscountPercentFreeTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentFreeTariff!.Icon,
                                v => v.ImageSchoolDiscountPercentFreeTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentFreeTariff!.IconColor,
                                v => v.ImageSchoolDiscountPercentFreeTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            ///StartTariff
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentStartTariff!.IsSupported,
                                v => v.IsSupportedDiscountPercentStartTariff.IsVisible);
            // The StartTariff block repeats the FreeTariff one with Start-suffixed names. Because
            // every tariff has an item of each kind, a suffix mismatch between the view model and
            // view sides still compiles and silently shows another tariff's item.
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentStartTariff!.Icon,
                                v => v.ImageDiscountPercentStartTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentStartTariff!.IconColor,
                                v => v.ImageDiscountPercentStartTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentStartTariff!.IsSupported,
                                v => v.IsSupportedAuctionDiscountPercentStartTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentStartTariff!.Icon,
                                v => v.ImageAuctionDiscountPercentStartTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentStartTariff!.IconColor,
                                v => v.ImageAuctionDiscountPercentStartTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentStartTariff!.IsSupported,
                                v => v.IsSupportedSchoolDiscountPercentStartTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentStartTariff!.Icon,
                                v => v.ImageSchoolDiscountPercentStartTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentStartTariff!.IconColor,
                                v => v.ImageSchoolDiscountPercentStartTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            ///ComfortTariff
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentComfortTariff!.IsSupported,
                                v => v.IsSupportedDiscountPercentComfortTariff.IsVisible);
            // The null-forgiving ! on each item only suppresses the compiler's nullable warning
            // and adds no runtime check. Whether these items are populated at this point depends
            // on what the view model constructor assigns.
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentComfortTariff!.Icon,
                                v => v.ImageDiscountPercentComfortTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentComfortTariff!.IconColor,
                                v => v.ImageDiscountPercentComfortTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentComfortTariff!.IsSupported,
                                v => v.IsSupportedAuctionDiscountPercentComfortTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentComfortTariff!.Icon,
                                v => v.ImageAuctionDiscountPercentComfortTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentComfortTariff!.IconColor,
                                v => v.ImageAuctionDiscountPercentComfortTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentComfortTariff!.IsSupported,
                                v => v.IsSupportedSchoolDiscountPercentComfortTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentComfortTariff!.Icon,
                                v => v.ImageSchoolDiscountPercentComfortTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentComfortTariff!.IconColor,
                                v => v.ImageSchoolDiscountPercentComfortTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            ///BusinessTariff
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentBusinessTariff!.IsSupported,
                                v => v.IsSupportedDiscountPercentBusinessTariff.IsVisible);
            // Four tariffs times three discount kinds gives twelve items, and three bindings each
            // makes 36 OneTimeBind calls in total; the Business block is the last four items'
            // worth of them.
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentBusinessTariff!.Icon,
                                v => v.ImageDiscountPercentBusinessTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.DiscountPercentBusinessTariff!.IconColor,
                                v => v.ImageDiscountPercentBusinessTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentBusinessTariff!.IsSupported,
                                v => v.IsSupportedAuctionDiscountPercentBusinessTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentBusinessTariff!.Icon,
                                v => v.ImageAuctionDiscountPercentBusinessTariff.Source);
            this.OneTimeBind(this.ViewModel,
                                x => x.AuctionDiscountPercentBusinessTariff!.IconColor,
                                v => v.ImageAuctionDiscountPercentBusinessTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentBusinessTariff!.IsSupported,
                                v => v.IsSupportedSchoolDiscountPercentBusinessTariff.IsVisible);
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentBusinessTariff!.Icon,
                                v => v.ImageSchoolDiscountPercentBusinessTariff.Source);
            // The last icon-color binding closes the feature grid; everything after this point
            // binds interactive controls rather than per-tariff display state.
            this.OneTimeBind(this.ViewModel,
                                x => x.SchoolDiscountPercentBusinessTariff!.IconColor,
                                v => v.ImageSchoolDiscountPercentBusinessTariff.TintColor,
                                x => x.Hexadecimal2FromSystemDrawingColor());

            // Bind, unlike the calls above, is ReactiveUI's two-way binding: picking a radio
            // button writes the group's SelectedItem back into IsChooseHelping, and a change to
            // IsChooseHelping moves the selection.
            this.Bind(this.ViewModel,
                                x => x.IsChooseHelping,
                                v => v.TariffsRadioButtonGroup.SelectedItem);

            // The help editors are bound two-way as well, so text typed into TitleHelpBlocksEditor
            // and TextHelpBlockEditor flows into HelpBlockTitle and HelpBlockText, and values set
            // on the view model appear in the editors.
            this.Bind(this.ViewModel,
                                x => x.HelpBlockTitle,
                                v => v.TitleHelpBlocksEditor.Text);

            this.Bind(this.ViewModel,
                                x => x.HelpBlockText,
                                v => v.TextHelpBlockEditor.Text);

            // BindCommand attaches ReturnCallCommand to ButtonLetsGo's default event, Clicked for
            // a Button, and follows the command's CanExecute to enable or disable the button.
            this.BindCommand(this.ViewModel,
                                x => x.ReturnCallCommand,
                                v => v.ButtonLetsGo);
        }
    }
}
