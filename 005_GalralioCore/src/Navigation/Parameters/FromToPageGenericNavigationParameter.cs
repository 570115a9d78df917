/*
 * Carries two candidate value arrays, their selected values and two button texts for a generic
 * from-to page, plus an event that forwards selection changes to any subscriber.
 */
using System;
using Galralio.Core.ViewModels.Input;

namespace Galralio.Core.Navigation.Parameters
{
    public class FromToPageGenericNavigationParameter<T> : INavigationParameter
    {
        public string Title { get; set; }
        
        public T[] FromValue { get; set; }
        
        public T[] ToValue { get; set; }
        
        public T FromSelectedValue { get; set; }
        
        public T ToSelectedValue { get; set; }
        
        public string ApplyText { get; set; }
        
        public string ApplySecondaryText { get; set; }
        
        public event EventHandler<IFromToPageViewModel<T>> SelectionChanged;
        
        public void OnSelectionChanged(IFromToPageViewModel<T> viewModel)
        {
            // With no subscribers the null-conditional call does nothing; otherwise this parameter
            // object is the sender and the page view model is the event argument.
            SelectionChanged?.Invoke(this, viewModel);
        }
    }
}
