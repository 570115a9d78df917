/*
 * Wraps Xamarin.Forms BindableProperty creation in typed helpers, so change callbacks receive the
 * owning object and the old and new values already cast instead of plain objects. A reflection
 * helper reads a named field from a bindable object's runtime type. Create and CreateAttached
 * differ only in how the callback is supplied.
 */
using System;
using System.Reflection;
using Xamarin.Forms;

namespace Galralio.Extensions.Forms
{
    public static class BindableObjectExtensions
    {
        public delegate void BindablePropertyChangedHandler<TProperty>(TProperty oldValue, TProperty newValue);
        public delegate void BindablePropertyChangedHandler<TProperty, TParent>(TParent parent, TProperty oldValue, TProperty newValue);

        /// <summary>
        /// propertyChanged is a factory, not the handler itself. On every change it is called with
        /// the owning object to get the handler to run, so a page can pass something like p =&gt;
        /// p.OnTitleChanged. If no factory is given, the property has no change callback at all.
        /// </summary>
        public static BindableProperty Create<TProperty, TParent>(string propertyName, Func<TParent, BindablePropertyChangedHandler<TProperty>> propertyChanged = null, TProperty defaultValue = default, BindingMode defaultBindingMode = BindingMode.OneWay)
            where TParent : BindableObject
        => BindableProperty.Create(
            propertyName,
            typeof(TProperty),
            typeof(TParent),
            defaultValue,
            defaultBindingMode,
            propertyChanged: propertyChanged is not null
                ? (bindableObject, oldValue, newValue) =>
                {
                    // The cast throws InvalidCastException if the property is set on an object
                    // that is not a TParent.
                    TParent parent = (TParent) bindableObject;
                    // A factory that returns null for this parent makes the change silent, because
                    // the handler invocation below is null-conditional.
                    var handler = propertyChanged?.Invoke(parent);
                    // Both values are cast straight to TProperty, so a value of another type, such
                    // as one from a mismatched binding, throws here.
                    var oldValueTyped = (TProperty) oldValue;
                    var newValueTyped = (TProperty) newValue;
                    handler?.Invoke(oldValueTyped, newValueTyped);
                }
                : null
        );

        /// <summary>
        /// For attached properties the handler is passed directly and gets the parent as its first
        /// argument, with no factory step. When the handler is null, no callback is registered.
        /// </summary>
        public static BindableProperty CreateAttached<TProperty, TParent>(string propertyName, BindablePropertyChangedHandler<TProperty, TParent> propertyChanged = null, TProperty defaultValue = default, BindingMode defaultBindingMode = BindingMode.OneWay)
            where TParent : BindableObject
        => BindableProperty.CreateAttached(
            propertyName,
            typeof(TProperty),
            typeof(TParent),
            defaultValue,
            defaultBindingMode,
            propertyChanged: propertyChanged is not null
                ? (bindableObject, oldValue, newValue) =>
                {
                    TParent parent = (TParent) bindableObject;
                    var oldValueTyped = (TProperty) oldValue;
                    var newValueTyped = (TProperty) newValue;
                    propertyChanged?.Invoke(parent, oldValueTyped, newValueTyped);
                }
                : null
        );
        
        /// <summary>
        /// Looks up a field by name on the object's runtime type, public or not, instance or
        /// static. It returns null when the field is absent or its value is null, and it throws
        /// InvalidCastException when the value is not a T.
        /// </summary>
        public static T GetInternalField<T>(this BindableObject element, string propertyKeyName)
            where T : class
        {
            const BindingFlags bindingFlags = BindingFlags.Static |
                                              BindingFlags.Instance |
                                              BindingFlags.Public |
                                              BindingFlags.NonPublic |
                                              BindingFlags.FlattenHierarchy;
            var field = element.GetType().GetField(propertyKeyName, bindingFlags);
            return (T) field?.GetValue(element);
        }
    }
}
