/*
 * Lays transparent drag zones over an overlay and turns vertical drags on them into movement of
 * the overlay's view, plus hide or command actions. The constructor places the zones;
 * PrepareForPanControl then attaches one shared pan recognizer to every zone and builds two
 * subscriptions on its events. Those subscriptions share the captured locals currentPanY,
 * panStartedAt and inAction: the first moves the view and checks the overlay's pan intentions, and
 * the second springs the view back when a gesture ends without an action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Extensions;
using Galralio.Views.Controls;
using ReactiveMarbles.ObservableEvents;
using ReactiveUI;
using Serilog;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    public class OverlayPanLayer : LightAbsoluteLayout
    {
        private IList<Rectangle>       _panZones;
        private PanGestureRecognizer _pan;
        private double               _yCorrection;

        /// <summary>
        /// The layer itself never takes touches, but with cascading off its zone children still
        /// can, so only the zones receive pans.
        /// </summary>
        public OverlayPanLayer(OverlayPanLayerOptions options)
        {
            InputTransparent      = true;
            CascadeInputTransparent = false;
            SetPanZones(options.Zones);
        }

        public void Activate()
        {
            if (CascadeInputTransparent)
            {
                CascadeInputTransparent = false;
            }
        }

        /// <summary>
        /// Turning cascading on makes the zone children input-transparent as well, so pans stop
        /// reaching the recognizer.
        /// </summary>
        public void Deactivate()
        {
            CascadeInputTransparent = true;
        }

        /// <summary>
        /// A null or empty list falls back to a fresh default zone list. The correction is the
        /// lowest zone Y clamped to at most 0: zones at Y -20 and 10 give -20, and zones all at or
        /// below 0 give 0.
        /// </summary>
        private double SetPanZones(IList<Rectangle> panZones)
        {
            _panZones = panZones;
            if (_panZones.IsNullOrEmpty())
            {
                _panZones = OverlayPanLayerOptions.DefaultPanLayerZones;
            }

            var minY = _panZones.Min(z => z.Y);
            _yCorrection = Math.Min(0, minY);
            // Existing zones are cleared first so that calling this again does not stack duplicate
            // zones.
            if (Children.NotNullAndAny())
            {
                Children.Clear();
            }

            AddPanZones();
            return _yCorrection;
        }

        /// <summary>
        /// Zone X and width are proportional while Y and height stay absolute, so the default (.5,
        /// 0, 1, 72) is a full-width strip 72 units tall at the top.
        /// </summary>
        private void AddPanZones()
        {
            foreach (var zone in _panZones)
            {
                var contentView = new ContentView();
                Children.Add(contentView, zone, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
            }
        }

        /// <summary>
        /// Must run after the zones exist; zones are rebuilt here if the children were cleared but
        /// zone rectangles remain.
        /// </summary>
        public void PrepareForPanControl(IBaseOverlay overlay)
        {
            var view = overlay.View;

            _pan = new PanGestureRecognizer
            {
                TouchPoints = 1
            };

            if (Children.IsNullOrEmpty() && _panZones.NotNullAndAny())
            {
                AddPanZones();
            }

            foreach (var child in Children)
            {
                child.GestureRecognizers.Add(_pan);
            }

            var currentPanY  = 0;
            var panStartedAt = 0;
            var inAction     = false;
            _pan.Events().PanUpdated
                .Do(a =>
                {
                    Log
                        .Debug("PanUpdated {0}, {1}, {2} ",
                               a.StatusType, a.GestureId, inAction);

                    // Any status other than Running, including Started and finished, resets the
                    // accumulated offset, so each gesture starts from zero.
                    if (a.StatusType != GestureStatus.Running)
                    {
                        currentPanY = 0;
                    }

                    if (a.StatusType == GestureStatus.Started)
                    {
                        panStartedAt = (int)view.TranslationY;
                    }
                })
                .Scan((delta: 0, total: 0), (delta, current) => current.StatusType switch
                {
                    (GestureStatus.Started) => (0, 0),
                    _                       => current.StatusType.IsFinished() ? ((int)current.TotalY, (int)current.TotalY) : ((int)current.TotalY, delta.delta)
                })
                .Select(d =>
                {
                    // Adds half of the movement since the last event, using integer division. With
                    // a previous TotalY of 10 and a current one of 30, the offset grows by 10.
                    currentPanY = currentPanY + (d.delta - d.total) / 2;
                    return currentPanY;
                })
                .Where(p => p != 0 && !inAction)
                .Select(offset =>
                {
                    // The view moves relative to where it stood when the gesture started, or when
                    // the last intention fired.
                    var  panTranslation = panStartedAt + offset;
                    view.TranslationY = panTranslation;

                    if (overlay.Options?.Pan.Intentions == null)
                    {
                        return PanAction.None;
                    }

                    foreach (var option in overlay.Options.Pan.Intentions)
                    {
                        // Intentions are checked in list order and the first one that matches
                        // wins; one that fails passes the search on to the next. Positive offsets
                        // (pulled down) satisfy Down and Hide, negative ones Up.
                        var isCompliedIntention = option.Intention switch
                        {
                            (PanIntention.Down) => offset > 0 && offset > option.Threshold,
                            (PanIntention.Up) => offset < 0 && Math.Abs(offset) > option.Threshold,
                            (PanIntention.Hide) => offset > 0 && offset > option.Threshold,
                            _ => false
                        };

                        if (!isCompliedIntention)
                        {
                            continue;
                        }

                        // Rebasing the start and zeroing the offset makes later drags in the same
                        // gesture measure from this point rather than firing the same intention
                        // again.
                        panStartedAt = panTranslation;
                        currentPanY  = 0;

                        return option.Action;
                    }

                    return PanAction.None;
                })
                .Where(d => d != PanAction.None)
                .SubscribeAsync(async action =>
                {
                    Log
                        .Debug ("PanUpdated Action {Action} ", action);

                    // inAction blocks re-entry while a hide is awaited and also stops offsets from
                    // moving the view during it.
                    if (inAction || overlay?.HideRequest == null)
                    {
                        return;
                    }


                    inAction = true;
                    await overlay.HideRequest();
                    panStartedAt = 0;
                    inAction     = false;


                    // The command runs only after the hide has finished, and only for Command
                    // actions whose command can execute.
                    if (action == PanAction.Command &&
                        overlay.Options?.Pan.Command != null &&
                        overlay.Options.Pan.Command.CanExecute(Unit.Default))
                    {
                        Observable.Return(Unit.Default)
                                  .InvokeCommand(overlay.Options.Pan.Command);
                    }
                });

            // The 50 ms throttle lets the action path set inAction first; when no action is
            // running, the view springs back to its start position over 300 ms.
            _pan
               .Events()
               .PanUpdated
               .Where(a => a.StatusType.IsFinished())
               .Throttle(TimeSpan.FromMilliseconds(50))
               .SubscribeAsync(async a =>
                {
                    if (!inAction)
                    {
                        await view.TranslateTo(0, panStartedAt, length: 300, easing: Easing.SpringOut);
                    }

                    panStartedAt = 0;
                });
        }

        public void UpdatePanControlTranslationWithCorrection(double layoutTranslation = 0)
        {
            TranslationY = layoutTranslation;
        }
    }
}
