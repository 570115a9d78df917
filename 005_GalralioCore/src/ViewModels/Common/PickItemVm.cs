/*
 * Models a pick-one selection over an array of items. Subclasses supply Item, Items and a
 * key-matching rule, and the generic base tracks ItemKey, enablement and change notices. Matching
 * always reads the current ItemKey, so ItemKey must be set before any match depends on it. The int
 * picker treats a null key as matching negative ids, and the string picker compares ids
 * case-insensitively.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Galralio.Core.Models;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class PickIntBaseItemVm : PickNullableItemVm<IBaseItem<int>, int?>
    {
        public PickIntBaseItemVm(IBaseItem<int>[] items, bool setFirstItemDefault = false)
            : base(items, setFirstItemDefault)
        { }
        public PickIntBaseItemVm() { }

        [Reactive]
        public override IBaseItem<int> Item { get; set; }

        public override IBaseItem<int>[] Items { get; protected set; }

        /// <summary>
        /// Applies to one item at a time. A null key matches only an item with a negative Id, such
        /// as -1. Otherwise the Id must equal the key.
        /// </summary>
        protected override bool SelectItem(IBaseItem<int> item, int? key) => key == null ? item.Id < 0 : item.Id == key;
    }

    public class PickStringBaseItemVm : PickNullableItemVm<IBaseItem<string>, string>
    {
        public PickStringBaseItemVm(IBaseItem<string>[] items)
            : base(items)
        { }

        [Reactive]
        public override IBaseItem<string> Item { get; set; }

        public override IBaseItem<string>[] Items { get; protected set; }

        /// <summary>
        /// Both sides are lower-cased with the invariant culture, so id "Abc" matches key "aBC". A
        /// null Id matches only a null key.
        /// </summary>
        protected override bool SelectItem(IBaseItem<string> item, string key) =>
            item.Id?.ToLowerInvariant() == key?.ToLowerInvariant();
    }

    public abstract class PickStructItemVm<T> : PickItemVm<T?, T, T?> where T : struct
    {
        /// <summary>
        /// The key is boxed for Equals, so a null key gives false for every item.
        /// </summary>
        protected override bool SelectItem(T item, T? key) => item.Equals(key);
    }

    public abstract class PickNullableItemVm<T, TKey> : PickItemVm<T, T, TKey> where T : class
    {
        protected PickNullableItemVm(T[] items, bool setFirstItemDefault = false)
            : base(items, setFirstItemDefault)
        { }

        protected PickNullableItemVm() { }
    }

    public abstract partial class PickItemVm<T, TArray, TKey> : ReactiveObject
    {
        /// <summary>
        /// Holds the last value passed to SetIsEnable. It is kept apart from IsEnable because
        /// IsEnable also depends on HasItems.
        /// </summary>
        bool _isEnablle;

        protected PickItemVm(TArray[] items, bool setFirstItemDefault = false)
        {
            // Set before SetItems so that call sees the intended default-selection flag.
            SetFirstItemDefault = setFirstItemDefault;
            SetItems(items);
        }

        /// <summary>
        /// Marks the picker enabled even though HasItems stays false. SetIsEnable(true) would give
        /// false in the same state.
        /// </summary>
        protected PickItemVm() 
        {
            IsEnable = true;
        }

        [Reactive]
        public bool HasItems { get; private set; }

        [Reactive]
        public bool IsEnable { get; private set; }

        public TKey ItemKey { get; set; }

        public IObservable<Unit> OnChanged
        {
            // Each read builds a new observable. WhenAny emits for the current Item on
            // subscription and then on each change, mapped to Unit.
            get => this.WhenAny(a => a.Item, _ => Unit.Default);
        }

        public bool SetFirstItemDefault { get; set; }

        public abstract T Item { get; set; }

        public abstract TArray[] Items { get; protected set; }

        public void SetIsEnable(bool val)
        {
            _isEnablle = val;
            // IsEnable is true only when enabling was asked for and items exist. For example,
            // SetIsEnable(true) with HasItems false leaves IsEnable false.
            IsEnable = _isEnablle && HasItems;
        }

        /// <summary>
        /// Matches against whatever ItemKey holds at call time.
        /// </summary>
        bool SelectItem(TArray item) => SelectItem(item, ItemKey);

        protected abstract bool SelectItem(TArray item, TKey key);
    }
}
