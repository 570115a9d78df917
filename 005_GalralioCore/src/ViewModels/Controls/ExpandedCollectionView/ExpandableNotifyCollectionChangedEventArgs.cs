/*
 * Carries a collection change while presenting itself to ordinary listeners as a Reset, so they
 * simply reload the whole list. The real action, the affected items and their starting position
 * are kept in separate properties for listeners that know to read them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView
{
	public class ExpandableNotifyCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
	{
		/// <summary>
		/// The base is always built as Reset, and the actual action is stored only in
		/// ExpandableAction. The single-item overload wraps its item in a one-element list before
		/// reaching here.
		/// </summary>
		public ExpandableNotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction action, 
			IList changedItems,
			int startingIndex) : base(NotifyCollectionChangedAction.Reset)
		{
			ExpandableAction = action;
			ChangedItems = changedItems;
			StartingIndex = startingIndex;
		}

		public ExpandableNotifyCollectionChangedEventArgs(
			NotifyCollectionChangedAction action, 
			object changedItem,
			int startingIndex) : this(action, new List<object>(new [] { changedItem }), startingIndex)
		{
		}

		public NotifyCollectionChangedAction ExpandableAction { get; } 
		public IList ChangedItems { get; }
		public int StartingIndex { get; } 
	}
}
