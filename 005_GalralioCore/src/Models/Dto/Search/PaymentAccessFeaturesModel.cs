/*
 * Holds a message, description, optional image and text color, and a visibility flag for a
 * payment-access element.
 */
using System.Drawing;

namespace Galralio.Core.Models.Dto.Search
{
    public class PaymentAccessFeaturesModel
    {
        /// <summary>
        /// Only message and description are required. For example, ("a", "b") leaves Image and
        /// TextColor null and IsElementVisible true.
        /// </summary>
        public PaymentAccessFeaturesModel(string message, string description, string image = null, Color? textColor = null, bool isElementVisible = true)
        {
            Message = message;
            Description = description;
            Image = image;
            TextColor = textColor;
            IsElementVisible = isElementVisible;
        }

        public string Image { get; set; }
        public string Message { get; set; }
        public string Description { get; set; }
        public Color? TextColor { get; set; }
        public bool IsElementVisible { get; set; }
    }
}
