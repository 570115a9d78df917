using System.Drawing;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// One way of adding a car to the garage, as listed on the selection page.
    /// </summary>
    public class AddMyCarSelectionItem
    {
        public string Image { get; set; }

        public Color ImageColor { get; set; } = Color.Empty;

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public ICommand OpenItemCommand { get; set; }
    }
}
