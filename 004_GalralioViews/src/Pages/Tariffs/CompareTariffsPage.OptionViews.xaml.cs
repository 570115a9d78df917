/*
 * Builds the controls for the tariff comparison in code, each bound by a path to a member of the
 * page's view model. An iterator yields the controls in a fixed order, and each one comes from one
 * of four factories: plain text labels, labels bound to an option's Icon and IconColor, empty
 * tappable views that run a bound command, and empty views whose binding context is switched to a
 * sub-object. The binding paths resolve against the binding context each control inherits from its
 * parent, so the controls show data only once they sit under the view model.
 */
using System.Collections.Generic;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class CompareTariffsPage : ToolbarContentPage<CompareTariffsPageViewModel>
    {
        /// <summary>
        /// The sequence is lazy, so each enumeration builds a new set of controls. Consumers get
        /// the controls in the order of the yields, so moving a line changes the position of that
        /// control.
        /// </summary>
        private IEnumerable<View> CreateTariffOptionViews()
        {
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckFullFreeTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckLiteStartTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckFullStartTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckLiteComfortTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckFullComfortTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckLiteBusinessTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckFullBusinessTariff));
            // The command view has no content, only a tap recognizer bound to the command.
            yield return CreateCommandView(nameof(CompareTariffsPageViewModel.OpenCheckReportsSampleCommand));
            // Bindings on any content placed in this view resolve against this sub-object rather
            // than the view model itself.
            yield return CreateContextView(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckFromGalralioTariffPeriod));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckLiteFreeTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckFullFreeTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckLiteStartTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckFullStartTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckLiteComfortTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckFullComfortTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckLiteBusinessTariff));
            yield return CreateTextLabel(nameof(CompareTariffsPageViewModel.BuyAutotekaCheckFullBusinessTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.PreCheckedAutotekaFeedFreeTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.PreCheckedAutotekaFeedStartTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.PreCheckedAutotekaFeedComfortTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.PreCheckedAutotekaFeedBusinessTariff));
            yield return CreateCommandView(nameof(CompareTariffsPageViewModel.OpenSearchDescriptionCommand));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.MarkedAndInspectionAccessFreeTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.MarkedAndInspectionAccessStartTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.MarkedAndInspectionAccessComfortTariff));
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.MarkedAndInspectionAccessBusinessTariff));
            // This discount value goes through the icon factory, so it is read through its .Icon
            // and .IconColor members like the feature options.
            yield return CreateIconLabel(nameof(CompareTariffsPageViewModel.DiscountPercentFreeTariff));
        }

        private static Label CreateTextLabel(string path)
        {
            var label = new Label();
            // The path is relative to the label's binding context. A path that doesn't resolve
            // leaves the text unset rather than throwing.
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        private static Label CreateIconLabel(string optionPath)
        {
            var label = new Label();
            // For example, "PreCheckedAutotekaFeedFreeTariff" becomes
            // "PreCheckedAutotekaFeedFreeTariff.Icon", and the colour comes from the sibling
            // IconColor path.
            label.SetBinding(Label.TextProperty, optionPath + ".Icon");
            label.SetBinding(Label.TextColorProperty, optionPath + ".IconColor");
            return label;
        }

        private static View CreateCommandView(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // The recognizer takes its binding context from the view it is attached to, so the
            // command path resolves against the view model.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            var view = new ContentView();
            view.GestureRecognizers.Add(tap);
            return view;
        }

        private static View CreateContextView(string contextPath)
        {
            var view = new ContentView();
            // This binding sets the view's own context to the property value, and its children
            // inherit that context.
            view.SetBinding(BindableObject.BindingContextProperty, contextPath);
            return view;
        }
    }
}
