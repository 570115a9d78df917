/*
 * Lets a bindable property be created by calling Create on its name string; the call forwards
 * every argument unchanged to BindableObjectExtensions.Create.
 */
using System;
using Xamarin.Forms;
using static Galralio.Extensions.Forms.BindableObjectExtensions;

namespace Galralio.Extensions.Forms
{
    /// <summary>
    /// BindableObjectExtensions.Create in call form on the property's name:
    /// "StatusBarTextColor".Create((TransparentToolbar c) => c.OnChanged, Color.White).
    /// </summary>
    public static class PropertyNameExtensions
    {
        /// <summary>
        /// Both type arguments are usually inferred, TParent from the factory's parameter type and
        /// TProperty from the handler or the default value.
        /// </summary>
        public static BindableProperty Create<TProperty, TParent>(this string propertyName, Func<TParent, BindablePropertyChangedHandler<TProperty>> propertyChanged = null, TProperty defaultValue = default, BindingMode defaultBindingMode = BindingMode.OneWay)
            where TParent : BindableObject
            => BindableObjectExtensions.Create(propertyName, propertyChanged, defaultValue, defaultBindingMode);
    }
}
