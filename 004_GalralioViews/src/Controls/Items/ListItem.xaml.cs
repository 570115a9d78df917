using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.Items
{
    /// <summary>
    /// Универсальная Ячейка списка
    /// </summary>
    public partial class ListItem
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ListItem()
        {
            // Loads the XAML layout, whose compiled bindings expect a ListItemViewModel as
            // BindingContext.
            InitializeComponent();
        }
    }
}
