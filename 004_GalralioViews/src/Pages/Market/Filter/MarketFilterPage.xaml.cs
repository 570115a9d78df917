/*
 * Scrolls the market filter form to whichever input the view model reports as not valid. Each time
 * the binding context changes, the page moves its PropertyChanged handler to the current view
 * model. When NotValidObject changes, the handler finds the matching element and starts an
 * animated scroll that centers it.
 */
using System.ComponentModel;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Market.Filter;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Market.Filter;

[PagePresentation(typeof(MarketFilterPageViewModel))]
public partial class MarketFilterPage : ToolbarContentPage<MarketFilterPageViewModel>
{
    public MarketFilterPage() : base(false) => InitializeComponent();

    protected override void OnBindingContextChanged()
    {
        // Detaching before the base call and attaching after leaves the old view model without the
        // handler and the new one with one subscription.
        if (ViewModel is not null)
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;

        base.OnBindingContextChanged();

        if (ViewModel is not null)
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Other property changes and a null NotValidObject scroll nothing.
        if (ViewModel?.NotValidObject is null || e.PropertyName != nameof(ViewModel.NotValidObject))
            return;

        object? notValidObject = ViewModel.NotValidObject;

        Element? GetElement()
        {
            // notValidObject is typed as object, so each == compares references, and the first
            // match in this order wins.
            if (notValidObject == ViewModel.Brand)
                return MarkElement;
            
            if (notValidObject == ViewModel.ModelsAndGenerations)
                return ModelsAndGenerationElement;
            
            if (notValidObject == ViewModel.Years)
                return YearsElement;
            
            if (notValidObject == ViewModel.TransmissionType)
                return TransmissionTypeElement;
            
            if (notValidObject == ViewModel.BodyType)
                return BodyTypeElement;
            
            if (notValidObject == ViewModel.AdvertType)
                return AdvertTypeElement;
            
            return null;
        }

        Element? element = GetElement();

        if (ReferenceEquals(element, null))
            return;

        // The handler starts the scroll without awaiting it.
        ContentScrollView.ScrollToAsync(element, ScrollToPosition.Center, animated: true)
            .FireAndForget();
    }
}
