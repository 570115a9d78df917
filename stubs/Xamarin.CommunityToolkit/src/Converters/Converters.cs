// Stand-in for Xamarin.CommunityToolkit.Converters: the value converters the app uses, each also
// usable as a XAML markup extension.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xamarin.CommunityToolkit.Converters
{
    public abstract class ValueConverterExtension : BindableObject, IMarkupExtension<IValueConverter>
    {
        public IValueConverter ProvideValue(IServiceProvider serviceProvider) => (IValueConverter)this;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ((IMarkupExtension<IValueConverter>)this).ProvideValue(serviceProvider);
    }

    public abstract class MultiValueConverterExtension : BindableObject, IMarkupExtension<IMultiValueConverter>
    {
        public IMultiValueConverter ProvideValue(IServiceProvider serviceProvider) => (IMultiValueConverter)this;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ((IMarkupExtension<IMultiValueConverter>)this).ProvideValue(serviceProvider);
    }

    public class InvertedBoolConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        static object Invert(object value) =>
            value is bool b ? !b : throw new ArgumentException("Value is not a valid boolean", nameof(value));
    }

    public class BoolToObjectConverter : BoolToObjectConverter<object>
    {
    }

    public class BoolToObjectConverter<TObject> : ValueConverterExtension, IValueConverter
    {
        public TObject TrueObject { get; set; }

        public TObject FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool result)
                return result ? TrueObject : FalseObject;

            throw new ArgumentException("Value is not a valid boolean", nameof(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TObject result)
                return result.Equals(TrueObject);

            throw new ArgumentException($"Value is not a valid {typeof(TObject).Name}", nameof(value));
        }
    }

    public class IsNotNullOrEmptyConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string s ? !string.IsNullOrWhiteSpace(s) : value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public class IntToBoolConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is int number ? number != 0 : throw new ArgumentException("Value is not a valid integer", nameof(value));

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b ? (b ? 1 : 0) : throw new ArgumentException("Value is not a valid boolean", nameof(value));
    }

    public class ListIsNotNullOrEmptyConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;

            if (value is IEnumerable list)
                return list.GetEnumerator().MoveNext();

            throw new ArgumentException("Value is not a valid IEnumerable or null", nameof(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public enum MultiBindingCondition
    {
        None,
        All,
        Any,
        Exact,
        GreaterThan,
        LessThan
    }

    public class VariableMultiValueConverter : MultiValueConverterExtension, IMultiValueConverter
    {
        public MultiBindingCondition ConditionType { get; set; }

        public int Count { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0)
                return false;

            // Here a value that is not a bool just counts as not true, so a mix of bools and other
            // values is still judged by the condition. The toolkit converter returns false
            // whenever any value is not a bool.
            var trues = values.Count(v => v is bool b && b);
            switch (ConditionType)
            {
                case MultiBindingCondition.Any:
                    return trues > 0;
                case MultiBindingCondition.None:
                    return trues == 0;
                case MultiBindingCondition.Exact:
                    return trues == Count;
                case MultiBindingCondition.GreaterThan:
                    return trues > Count;
                case MultiBindingCondition.LessThan:
                    return trues < Count;
                default:
                    return trues == values.Length;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (!(value is bool b) || targetTypes.Any(t => !t.IsAssignableFrom(typeof(bool))))
                return null;

            // Only a true for "all" can be spread back over the sources.
            return b && ConditionType == MultiBindingCondition.All ? Enumerable.Repeat<object>(true, targetTypes.Length).ToArray() : null;
        }
    }
}
