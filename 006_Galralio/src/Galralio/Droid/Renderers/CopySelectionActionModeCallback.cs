/*
 * Supplies a text-selection action mode that shows only the ItemCopyId item and runs a given
 * action whenever that item is clicked.
 */
using System;
using Android.Views;
using Java.Lang;

namespace Galralio.Droid.Renderers
{
    public class CopySelectionActionModeCallback : ActionMode.Callback2
    {
        private const int ItemCopyId = 16908321;
        private readonly Action _copyAction;

        public CopySelectionActionModeCallback(Action copyAction)
        {
            _copyAction = copyAction;
        }

        /// <summary>
        /// Returning false leaves the click unhandled, so the platform's own action for the item
        /// still runs after _copyAction.
        /// </summary>
        public override bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            if (item != null && item.ItemId == ItemCopyId)
            {
                _copyAction.Invoke();
            }
            return false;
        }

        /// <summary>
        /// Returning true lets the action mode start.
        /// </summary>
        public override bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            return true;
        }

        public override void OnDestroyActionMode(ActionMode mode)
        {
        }

        /// <summary>
        /// Hides every menu item whose id differs from ItemCopyId. The loop has no bound and ends
        /// only when GetItem throws for an index past the last item, after which the catch returns
        /// true.
        /// </summary>
        public override bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            int i = 0;
            while (true)
            {
                try
                {
                    IMenuItem item = menu?.GetItem(i++);
                    if (item?.ItemId != ItemCopyId && item != null)
                    {
                        item.SetVisible(false);
                    }
                }
                catch
                {
                    return true;
                }
            }
        }
    }
}
