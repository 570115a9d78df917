/*
 * Checks how the ReactiveUI.Fody attributes behave: Reactive properties, one of them on a generic
 * class and one on a subclass with a private setter, notify only when their value really changes,
 * and an ObservableAsProperty property takes each value from the observable passed to
 * ToPropertyEx, raising one change for each.
 */
using System.ComponentModel;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Xunit;

namespace Galralio.Tests
{
    public class ReactiveWeaverTests
    {
        public class CounterVm<T> : ReactiveObject
        {
            [Reactive] public T Value { get; set; }

            /// <summary>
            /// The test expects false before the observable has sent anything, so the woven getter
            /// reads the value given by ToPropertyEx and not this initializer.
            /// </summary>
            public bool IsPositive { [ObservableAsProperty] get; } = true;

            public CounterVm(IObservable<bool> isPositive)
            {
                // A Subject holds no first value, so IsPositive gets none until the test calls
                // OnNext.
                isPositive.ToPropertyEx(this, vm => vm.IsPositive);
            }
        }

        public class NamedCounterVm : CounterVm<int>
        {
            public NamedCounterVm(IObservable<bool> isPositive) : base(isPositive)
            {
            }

            /// <summary>
            /// The setter is private but is still woven, so a call to Rename raises a change as any
            /// other set would.
            /// </summary>
            [Reactive] public string Name { get; private set; } = "first";

            public void Rename(string name) => Name = name;
        }

        [Fact]
        public void ReactivePropertyNotifiesOnlyWhenTheValueChanges()
        {
            var vm = new NamedCounterVm(new Subject<bool>());
            var seen = new List<int>();
            var changed = new List<string>();
            // WhenAnyValue sends the current value as soon as it is subscribed, which puts the 0
            // at the head of the expected list.
            vm.WhenAnyValue(x => x.Value).Subscribe(seen.Add);
            ((INotifyPropertyChanged)vm).PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            vm.Value = 3;
            // Setting 3 again and renaming to the "first" it already holds raise nothing, which
            // leaves one "Value" and one "Name" as the only changes.
            vm.Value = 3;
            vm.Rename("first");
            vm.Rename("second");

            Assert.Equal(new[] { 0, 3 }, seen);
            Assert.Equal(new[] { "Value", "Name" }, changed);
            Assert.Equal("second", vm.Name);
        }

        [Fact]
        public void ObservableAsPropertyReadsTheObservable()
        {
            var source = new Subject<bool>();
            var vm = new CounterVm<string>(source);
            var changed = new List<string>();
            ((INotifyPropertyChanged)vm).PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            Assert.False(vm.IsPositive);
            source.OnNext(true);
            Assert.True(vm.IsPositive);
            source.OnNext(false);
            Assert.False(vm.IsPositive);
            // One change comes from each call to OnNext, the first to true and then back to false.
            Assert.Equal(new[] { "IsPositive", "IsPositive" }, changed);
        }
    }
}
