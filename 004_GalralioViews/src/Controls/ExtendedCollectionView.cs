/*
 * Extends the collection view with a one-way bindable command, SwipeDownCommand, and a public
 * SwipeDown method that runs it.
 */
using System.Windows.Input;

using Galralio.Extensions.Forms;

using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class ExtendedCollectionView : CollectionView
    {
        public static readonly BindableProperty SwipeDownCommandProperty =
            BindableObjectExtensions.Create<ICommand, ExtendedCollectionView>(
                nameof(SwipeDownCommand),
                defaultBindingMode: BindingMode.OneWay);

        public ICommand SwipeDownCommand
        {
            get => (ICommand) GetValue(SwipeDownCommandProperty);
            set => SetValue(SwipeDownCommandProperty, value);
        }

        /// <summary>
        /// Executes the bound command with a null parameter and does nothing when no command is
        /// bound.
        /// </summary>
        public void SwipeDown() => SwipeDownCommand?.Execute(default);
    }
}
