/*
 * Makes an IdName attached property usable from XAML or code. Setting it on any Element copies the
 * new value into that element's AutomationId, because the change callback routes it through
 * SetIdName.
 */
using Xamarin.Forms;

namespace Galralio.Extensions
{
    public class Automation : Element
    {
        public const string IdNamePropertyName = "IdName";

        public static readonly BindableProperty IdNameProperty = BindableProperty.CreateAttached(IdNamePropertyName, typeof(string), typeof(Automation), string.Empty, BindingMode.OneWay, propertyChanged: OnContentPropertyChanged);

        public static string GetIdName(BindableObject view)
        {
            return (string) view.GetValue(IdNameProperty);
        }

        /// <summary>
        /// Writes AutomationIdProperty, not IdNameProperty, so calling it directly changes only
        /// AutomationId. GetIdName still returns the stored IdName value.
        /// </summary>
        public static void SetIdName(BindableObject view, object value)
        {
            view.SetValue(AutomationIdProperty, value);
        }

        /// <summary>
        /// Runs each time IdName changes. Bindables that are not Elements are ignored; for Elements
        /// the new value becomes the AutomationId.
        /// </summary>
        static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is Element element))
            {
                return;
            }

            SetIdName(bindable, newValue);
        }

        protected Automation()
        {
        }
    }
}
