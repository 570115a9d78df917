/*
 * Immutable data for one tile in the special programs list: a title, an image key, a background
 * color, the command run when the tile is opened and an optional label, all fixed at construction.
 */
using System;
using System.Drawing;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.SpecialPrograms.Items
{
    public class SpecialProgramItem
    {
        /// <summary>
        /// Name, image and command must be non-null or ArgumentNullException is thrown; labelText
        /// may stay null, and Color is a struct so it needs no check.
        /// </summary>
        public SpecialProgramItem(string name, string image, Color backgroundColor, ICommand openItemCommand, string labelText = null)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            
			Image = image ?? throw new ArgumentNullException(nameof(image));
            
			BackgroundColor = backgroundColor;
            
			OpenItemCommand = openItemCommand ?? throw new ArgumentNullException(nameof(openItemCommand));

            LabelText = labelText;
        }
        
        public string Name { get; }

        public string Image { get; }

        public Color BackgroundColor { get; }

        public ICommand OpenItemCommand { get; }
        
        public string LabelText { get; }
    }
}
