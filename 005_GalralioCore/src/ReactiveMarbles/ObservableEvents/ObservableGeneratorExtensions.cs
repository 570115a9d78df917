namespace ReactiveMarbles.ObservableEvents 
{
    using System;
	using ReactiveUI; 
    using System.ComponentModel; 
    using System.Reactive.Linq;

	/// <summary>
	/// Extension entry points used by the events generator to expose .NET events as observables.
	/// </summary>
	internal static class ObservableGeneratorExtensions
	{
		/// <summary>
		/// Fallback for any type without generated events; it returns the default value, so it has
		/// no observables to subscribe to.
		/// </summary>
		public static global::ReactiveMarbles.ObservableEvents.NullEvents Events<T>(this T eventHost) 
			=> default;

		/// <summary>
		/// More specific overload for ExecutionStateWrapper, chosen over the generic one, wrapping
		/// the item in its event observables.
		/// </summary>
		public static global::Galralio.Core.Common.Wrappers.RxExecutionStateWrapperEvents Events(this global::Galralio.Core.Common.Wrappers.ExecutionStateWrapper item)
			=> new global::Galralio.Core.Common.Wrappers.RxExecutionStateWrapperEvents(item);
	}
}

namespace ReactiveMarbles.ObservableEvents
{
    using System;

	/// <summary>
    /// Attribute for generating the static event stubs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
	internal class GenerateStaticEventObservablesAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateStaticEventObservablesAttribute"/> class.
        /// </summary>
        /// <param name="type">The type to bind the event observables to.</param>
        public GenerateStaticEventObservablesAttribute(Type type) => Type = type;

        /// <summary>
        /// Gets the type.
        /// </summary>
        public Type Type { get; }
    }
}

namespace Galralio.CoreRefitInternalGenerated
{
    using System; // this is required
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Marker attribute that keeps linkers from stripping members reached only through reflection.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class PreserveAttribute : Attribute
    {
        #pragma warning disable

        /// <summary>
        /// Fields are read by the linker by name, which is why they stay public and are left
        /// unassigned.
        /// </summary>
        public bool AllMembers;
        
        public bool Conditional;

        #pragma warning restore
    }
}
