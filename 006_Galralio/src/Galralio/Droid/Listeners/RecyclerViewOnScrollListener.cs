/*
 * Lets callers handle RecyclerView scroll events with lambdas instead of a subclass. A state
 * change passes the new scroll state, and a scroll passes the horizontal and vertical deltas. Each
 * is passed after the base handler runs, and a null delegate is skipped.
 */
using AndroidX.RecyclerView.Widget;
using System;

namespace Galralio.Droid.Listeners;

public class RecyclerViewOnScrollListener : RecyclerView.OnScrollListener
{
    private readonly Action<int> _scrollStateChanged;
    private readonly Action<int, int> _scrolled;

    public RecyclerViewOnScrollListener(
        Action<int> scrollStateChanged = null,
        Action<int, int> scrolled = null)
    {
        _scrollStateChanged = scrollStateChanged;
        _scrolled = scrolled;
    }

    public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
    {
        base.OnScrollStateChanged(recyclerView, newState);
        _scrollStateChanged?.Invoke(newState);
    }

    public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
    {
        base.OnScrolled(recyclerView, dx, dy);
        _scrolled?.Invoke(dx, dy);
    }
}
