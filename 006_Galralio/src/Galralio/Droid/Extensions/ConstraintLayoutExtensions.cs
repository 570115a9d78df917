/*
 * Lets code build ConstraintLayout constraints as a chain of calls and then apply them in one
 * step. Each connect method looks up a pending ConstraintSet for the layout in a shared static
 * dictionary. On first use it creates that set by cloning the layout's current constraints, adds
 * one edge connection and returns the layout so the calls can be chained. ApplyConstraints ends
 * the chain: it writes the set to the layout and drops the entry. Give views ids, for example
 * through AddViewWithId, before connecting them, because connections are keyed by view id.
 */
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using System.Collections.Generic;

namespace Galralio.Droid.Extensions;

public static class ConstraintLayoutExtensions
{
    /// <summary>
    /// Pending sets, keyed by layout reference. An entry lives from the first connect call on a
    /// layout until ApplyConstraints runs on that layout.
    /// </summary>
    private static readonly Dictionary<ConstraintLayout, ConstraintSet> DictionaryConstraints = new();

    public static ConstraintLayout LeftToLeftOfParent(this ConstraintLayout constraintLayout, View view, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(view.Id, ConstraintSet.Left, ConstraintSet.ParentId, ConstraintSet.Left, margin);
        return constraintLayout;
    }

    public static ConstraintLayout RightToRightOfParent(this ConstraintLayout constraintLayout, View view, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(view.Id, ConstraintSet.Right, ConstraintSet.ParentId, ConstraintSet.Right, margin);
        return constraintLayout;
    }

    public static ConstraintLayout TopToTopOfParent(this ConstraintLayout constraintLayout, View view, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(view.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, margin);
        return constraintLayout;
    }

    public static ConstraintLayout BottomToBottomOfParent(this ConstraintLayout constraintLayout, View view, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(view.Id, ConstraintSet.Bottom, ConstraintSet.ParentId, ConstraintSet.Bottom, margin);
        return constraintLayout;
    }

    public static ConstraintLayout LeftToLeftOf(this ConstraintLayout constraintLayout, View firstView, View secondView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(firstView.Id, ConstraintSet.Left, secondView.Id, ConstraintSet.Left, margin);
        return constraintLayout;
    }

    public static ConstraintLayout RightToRightOf(this ConstraintLayout constraintLayout, View firstView, View secondView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(firstView.Id, ConstraintSet.Right, secondView.Id, ConstraintSet.Right, margin);
        return constraintLayout;
    }

    /// <summary>
    /// Connects firstView's right edge to secondView's left edge, which places firstView before
    /// secondView horizontally.
    /// </summary>
    public static ConstraintLayout RightToLeftOf(this ConstraintLayout constraintLayout, View firstView, View secondView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(firstView.Id, ConstraintSet.Right, secondView.Id, ConstraintSet.Left, margin);
        return constraintLayout;
    }

    public static ConstraintLayout TopToTopOf(this ConstraintLayout constraintLayout, View firstView, View secondView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(firstView.Id, ConstraintSet.Top, secondView.Id, ConstraintSet.Top, margin);
        return constraintLayout;
    }

    public static ConstraintLayout BottomToBottomOf(this ConstraintLayout constraintLayout, View firstView, View secondView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(firstView.Id, ConstraintSet.Bottom, secondView.Id, ConstraintSet.Bottom, margin);
        return constraintLayout;
    }

    /// <summary>
    /// Connects topView's top edge to bottomView's bottom edge, so topView is laid out below
    /// bottomView.
    /// </summary>
    public static ConstraintLayout TopToBottomOf(this ConstraintLayout constraintLayout, View topView, View bottomView, int margin = 0)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.Connect(topView.Id, ConstraintSet.Top, bottomView.Id, ConstraintSet.Bottom, margin);
        return constraintLayout;
    }

    /// <summary>
    /// Without a pending chain, this still clones the current constraints and applies them back,
    /// leaving the layout as it was.
    /// </summary>
    public static void ApplyConstraints(this ConstraintLayout constraintLayout)
    {
        ConstraintSet constraintSet = TryGetConstraintSet(constraintLayout);
        constraintSet.ApplyTo(constraintLayout);
        // Removing the entry makes the next chain start from the constraints just applied rather
        // than add to a set that was already written.
        DictionaryConstraints.Remove(constraintLayout);
    }

    public static void AddViewWithId(this ConstraintLayout constraintLayout, View view)
    {
        CheckIdOfView(view);
        constraintLayout.AddView(view);
    }

    private static ConstraintSet TryGetConstraintSet(ConstraintLayout constraintLayout)
    {
        if (DictionaryConstraints.TryGetValue(constraintLayout, out var constraint))
        {
            return constraint;
        }

        // Clone copies the constraints the layout's children have now, so edges the chain does not
        // touch are kept when the set is applied.
        constraint= new ConstraintSet();
        constraint.Clone(constraintLayout);
        DictionaryConstraints.Add(constraintLayout,constraint);

        return constraint;

    }

    private static void CheckIdOfView(View view)
    {
        // Ids of zero or below, View.NoId included, count as unset and are replaced with a
        // generated id.
        if (view.Id <= 0)
        {
            view.Id = View.GenerateViewId();
        }
    }
}
