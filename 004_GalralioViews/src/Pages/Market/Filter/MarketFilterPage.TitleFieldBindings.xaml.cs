/*
 * Builds the market filter page: a toolbar with one item that runs the view model's clear-filter
 * command, plus bindings that connect four title-field controls to sub-objects of the view model.
 * Each binding is a string path resolved against the target element's BindingContext, and nameof
 * builds those paths so that renaming a view model property also changes the path. OnBindInternal
 * only sets bindings and finishes synchronously.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Market.Filter
{
    [PagePresentation(typeof(MarketFilterPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketFilterPage : ToolbarContentPage<MarketFilterPageViewModel>
    {
        public MarketFilterPage()
        {
            // Creates the XAML-declared elements such as MarkElement; the binding code further
            // down depends on them, so this must run first.
            InitializeComponent();
        }

        protected override ToolbarItem[] GetToolbarItems()
        {
            // Primary order puts the item on the toolbar itself rather than in a secondary menu.
            var toolbarItem = new ToolbarItem
            {
                Order = ToolbarItemOrder.Primary,
                Priority = 1,
                Text = Localizations.Clear,
            };
            // The path is just "ClearFilterCommand" and is looked up on the toolbar item's
            // BindingContext, so the command is found only if that context exposes a property with
            // this name.
            toolbarItem.SetBinding(MenuItem.CommandProperty, nameof(ViewModel.ClearFilterCommand));

            return new[] { toolbarItem };
        }

        protected override Task OnBindInternal(MarketFilterPageViewModel viewModel, CompositeDisposable disposables)
        {
            #region Bind field with title

            // nameof is evaluated at compile time and yields only the last identifier, so this
            // path becomes "Brand.Placeholder". ViewModel is never read at runtime here, so a null
            // view model cannot throw at this point.
            MarkElement.SetBinding(TitleLabelNew.PlaceholderProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.Placeholder)}");
            MarkElement.SetBinding(TitleLabelNew.TitleProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.Title)}");
            MarkElement.SetBinding(TitleLabelNew.ValueProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.Value)}");
            MarkElement.SetBinding(TitleLabelNew.CommandProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.TapCommand)}");
            MarkElement.SetBinding(TitleLabelNew.ClearCommandProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.ClearCommand)}");
            // The brand field is hidden whenever Brand.IsValid is false.
            MarkElement.SetBinding(IsVisibleProperty, $"{nameof(ViewModel.Brand)}.{nameof(ViewModel.Brand.IsValid)}");

            // This field binds no placeholder, unlike the brand and years fields.
            ModelsAndGenerationElement.SetBinding(TitleLabelNew.TitleProperty, $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.Title)}");
            ModelsAndGenerationElement.SetBinding(TitleLabelNew.ValueProperty, $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.Value)}");
            ModelsAndGenerationElement.SetBinding(TitleLabelNew.CommandProperty,
                $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.TapCommand)}");
            ModelsAndGenerationElement.SetBinding(TitleLabelNew.ClearCommandProperty,
                $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.ClearCommand)}");
            ModelsAndGenerationElement.SetBinding(IsVisibleProperty, $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.IsValid)}");
            // IsEnabled comes from IsAvailable, which is separate from visibility: the field can
            // be shown but greyed out.
            ModelsAndGenerationElement.SetBinding(IsEnabledProperty, $"{nameof(ViewModel.ModelsAndGenerations)}.{nameof(ViewModel.ModelsAndGenerations.IsAvailable)}");

            YearsElement.SetBinding(TitleLabelNew.PlaceholderProperty, $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.Placeholder)}");
            YearsElement.SetBinding(TitleLabelNew.TitleProperty, $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.Title)}");
            YearsElement.SetBinding(TitleLabelNew.ValueProperty, $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.Value)}");
            YearsElement.SetBinding(TitleLabelNew.CommandProperty,
                $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.TapCommand)}");
            YearsElement.SetBinding(TitleLabelNew.ClearCommandProperty,
                $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.ClearCommand)}");
            YearsElement.SetBinding(IsVisibleProperty, $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.IsValid)}");
            YearsElement.SetBinding(IsEnabledProperty, $"{nameof(ViewModel.Years)}.{nameof(ViewModel.Years.IsAvailable)}");

            // This element takes all its values from Modifications. It has no IsVisible binding,
            // so its visibility stays as the XAML sets it, and only its enabled state follows the
            // view model.
            TransmissionTypeElement.SetBinding(TitleLabelNew.TitleProperty, $"{nameof(ViewModel.Modifications)}.{nameof(ViewModel.Modifications.Title)}");
            TransmissionTypeElement.SetBinding(TitleLabelNew.ValueProperty, $"{nameof(ViewModel.Modifications)}.{nameof(ViewModel.Modifications.Value)}");
            TransmissionTypeElement.SetBinding(TitleLabelNew.CommandProperty,
                $"{nameof(ViewModel.Modifications)}.{nameof(ViewModel.Modifications.TapCommand)}");
            TransmissionTypeElement.SetBinding(TitleLabelNew.ClearCommandProperty,
                $"{nameof(ViewModel.Modifications)}.{nameof(ViewModel.Modifications.ClearCommand)}");
            TransmissionTypeElement.SetBinding(IsEnabledProperty, $"{nameof(ViewModel.Modifications)}.{nameof(ViewModel.Modifications.IsAvailable)}");
            #endregion
            // No work is awaited, so a completed task is returned directly.
            return Task.CompletedTask;
        }
    }
}
