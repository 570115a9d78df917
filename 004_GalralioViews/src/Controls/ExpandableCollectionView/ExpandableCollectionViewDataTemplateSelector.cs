/*
 * Maps each item, read as an ExpandedCollectionViewSelectableItemType value, to one of three
 * views: the expanded selectable item, the group header or the expandable header.
 */
using System;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using Galralio.Views.Controls.ExpandableCollectionView.Items;
using Xamarin.Forms;

namespace Galralio.Views.Controls.ExpandableCollectionView
{
	public class ExpandableCollectionViewDataTemplateSelector : DataTemplateSelector
	{
		private readonly DataTemplate _expandedSelectableItemDataTemplate;
		private readonly DataTemplate _mainGroupHeaderItemDataTemplate;
		private readonly DataTemplate _headerExpandedItemDataTemplate;

		/// <summary>
		/// Each template is created once here and reused, so every item of a given type gets the
		/// same DataTemplate instance.
		/// </summary>
		public ExpandableCollectionViewDataTemplateSelector()
		{
			_expandedSelectableItemDataTemplate = new DataTemplate(typeof(ExpandedSelectableItemView));
			_mainGroupHeaderItemDataTemplate = new DataTemplate(typeof(MainGroupHeaderItemView));
			_headerExpandedItemDataTemplate = new DataTemplate(typeof(HeaderExpandedItemView));
		}

		/// <summary>
		/// The item itself is cast to the enum, so an item that is not a boxed value of that enum
		/// makes the cast throw, and any other enum value reaches the default arm and throws.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
			(ExpandedCollectionViewSelectableItemType)item switch
			{
				ExpandedCollectionViewSelectableItemType.ExpandedItem => _expandedSelectableItemDataTemplate,
				ExpandedCollectionViewSelectableItemType.GroupHeaderExpandable => _mainGroupHeaderItemDataTemplate,
				ExpandedCollectionViewSelectableItemType.HeaderExpandable => _headerExpandedItemDataTemplate,
				_ => throw new Exception($"Unsupported ItemType {item} for ExpandedCollectionView")
			};
	}
}
