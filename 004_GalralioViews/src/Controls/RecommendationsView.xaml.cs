/*
 * Shows a list of search result item view models and two tappable actions. Setting ItemsSource
 * triggers the change callback, which hands the new sequence to the LazyBindableStackLayout
 * element so it rebuilds its children. MoreTapped and AllTapped send their taps to MoreCommand and
 * AllCommand through one shared guard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecommendationsView : ContentView
    {
        /// <summary>
        /// The callback receives the sequences typed as SearchResultItemViewModel, although the CLR
        /// property below is a plain IEnumerable. OneWay means changes flow only from the source to
        /// this view.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableObjectExtensions
            .Create<IEnumerable<SearchResultItemViewModel>, RecommendationsView>(
                nameof(ItemsSource),
                v => v.OnItemsSourcePropertyChanged,
                null,
                BindingMode.OneWay);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// OneTime reads the command once, when the binding is applied, so replacing the command on
        /// the source later has no effect here.
        /// </summary>
        public static readonly BindableProperty MoreCommandProperty = BindableObjectExtensions
            .Create<ICommand, RecommendationsView>(
                nameof(MoreCommand),
                null,
                null,
                BindingMode.OneTime);

        public ICommand MoreCommand
        {
            get => (ICommand)GetValue(MoreCommandProperty);
            set => SetValue(MoreCommandProperty, value);
        }

        public static readonly BindableProperty AllCommandProperty = BindableObjectExtensions
            .Create<ICommand, RecommendationsView>(
                nameof(AllCommand),
                null,
                null,
                BindingMode.OneTime);

        public ICommand AllCommand
        {
            get => (ICommand)GetValue(AllCommandProperty);
            set => SetValue(AllCommandProperty, value);
        }

        public RecommendationsView()
        {
            // Creates LazyBindableStackLayout, which the ItemsSource callback needs.
            InitializeComponent();
        }

        private void OnItemsSourcePropertyChanged(IEnumerable<SearchResultItemViewModel> oldvalue, IEnumerable<SearchResultItemViewModel> newvalue)
        {
            // The old sequence is ignored, and the layout takes the new one as it is.
            BindableLayout.SetItemsSource(LazyBindableStackLayout, newvalue);
        }

        private void MoreTapped(object sender, EventArgs ev)
        {
            CommandTapped(MoreCommand);
        }

        private void AllTapped(object sender, EventArgs ev)
        {
            CommandTapped(AllCommand);
        }

        private static void CommandTapped(ICommand command)
        {
            // A command that was never bound makes the tap do nothing.
            if (command == null)
            {
                return;
            }
            // Both calls pass a null parameter, and Execute runs only when CanExecute allows it.
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
