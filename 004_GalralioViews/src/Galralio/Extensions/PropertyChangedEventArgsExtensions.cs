/*
 * Tests whether a PropertyChanged notification concerns one of the given BindableProperties by
 * comparing property names.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace Galralio.Extensions
{
    public static class PropertyChangedEventArgsExtensions
    {
        /// <summary>
        /// Compares with ordinal string equality. Event args with a null or empty PropertyName,
        /// which can stand for "all properties", match no property.
        /// </summary>
        public static bool Is(this PropertyChangedEventArgs args, BindableProperty property) =>
            args.PropertyName == property.PropertyName;

        /// <summary>
        /// The overloads take two to five properties as fixed parameters and stop at the first name
        /// that matches.
        /// </summary>
        public static bool IsOneOf
        (
            this PropertyChangedEventArgs args,
            BindableProperty p0,
            BindableProperty p1
        ) =>
            args.PropertyName == p0.PropertyName ||
            args.PropertyName == p1.PropertyName;

        public static bool IsOneOf
        (
            this PropertyChangedEventArgs args,
            BindableProperty p0,
            BindableProperty p1,
            BindableProperty p2
        ) =>
            args.PropertyName == p0.PropertyName ||
            args.PropertyName == p1.PropertyName ||
            args.PropertyName == p2.PropertyName;

        public static bool IsOneOf
        (
            this PropertyChangedEventArgs args,
            BindableProperty p0,
            BindableProperty p1,
            BindableProperty p2,
            BindableProperty p3
        ) =>
            args.PropertyName == p0.PropertyName ||
            args.PropertyName == p1.PropertyName ||
            args.PropertyName == p2.PropertyName ||
            args.PropertyName == p3.PropertyName;

        public static bool IsOneOf
        (
            this PropertyChangedEventArgs args,
            BindableProperty p0,
            BindableProperty p1,
            BindableProperty p2,
            BindableProperty p3,
            BindableProperty p4
        ) =>
            args.PropertyName == p0.PropertyName ||
            args.PropertyName == p1.PropertyName ||
            args.PropertyName == p2.PropertyName ||
            args.PropertyName == p3.PropertyName ||
            args.PropertyName == p4.PropertyName;
    }
}
