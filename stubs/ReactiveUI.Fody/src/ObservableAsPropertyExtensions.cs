// Stand-in for ReactiveUI.Fody (not served here): ToPropertyEx, which backs an
// [ObservableAsProperty] property with a helper the woven getter reads.
using System;
using System.Linq.Expressions;
using System.Reactive.Concurrency;
using System.Reflection;

namespace ReactiveUI.Fody.Helpers
{
    public static class ObservableAsPropertyExtensions
    {
        public static ObservableAsPropertyHelper<TRet> ToPropertyEx<TObj, TRet>(this IObservable<TRet> item, TObj source, Expression<Func<TObj, TRet>> property, TRet initialValue = default, bool deferSubscription = false, IScheduler scheduler = null)
            where TObj : ReactiveObject
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (property == null)
                throw new ArgumentNullException(nameof(property));

            var body = property.Body;
            while (body is UnaryExpression unary && (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            if (!(body is MemberExpression member) || !(member.Member is PropertyInfo propertyInfo))
                throw new ArgumentException("The expression must name a property of the source.", nameof(property));

            // The weaver adds this field next to each [ObservableAsProperty] property; its getter reads it.
            var fieldName = "<" + propertyInfo.Name + ">k__ObservableAsPropertyHelper";
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var field = propertyInfo.DeclaringType?.GetField(fieldName, flags);
            // ReactiveUI.Fody looks for the "$"-prefixed field only on the property's declaring
            // type, while this stub looks for <Name>k__ObservableAsPropertyHelper and also walks
            // the source's base types.
            for (var type = source.GetType(); type != null && field == null; type = type.BaseType)
                field = type.GetField(fieldName, flags);
            if (field == null)
                throw new InvalidOperationException($"{source.GetType().FullName}.{propertyInfo.Name} is not an [ObservableAsProperty] property woven by ReactiveUI.Fody.");

            var helper = item.ToProperty(source, propertyInfo.Name, initialValue, deferSubscription, scheduler);
            field.SetValue(source, helper);
            return helper;
        }
    }
}
