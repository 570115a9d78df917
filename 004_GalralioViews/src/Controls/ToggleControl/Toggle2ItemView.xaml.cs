/*
 * Shows one item of a two-item toggle whose text and background colours follow the IsSelected flag
 * of a SelectableItemVm binding context. Five one-way bindable colour properties hold the
 * unselected palette, the selected palette and a border colour. When the binding context changes,
 * a subscription to IsSelected picks a palette and applies it on the main thread. When a colour
 * property changes, its handler repaints only if the view is in the state that colour belongs to.
 * Both paths read the properties when they run, so a colour set for the other state is applied
 * once selection flips.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Common;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DisposableMixins = System.Reactive.Disposables.DisposableMixins;

namespace Galralio.Views.Controls.ToggleControl;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Toggle2ItemView
{
    /// <summary>
    /// The lambda names the instance handler that is called with the old and new value whenever
    /// this colour changes.
    /// </summary>
    public static readonly BindableProperty ItemBackgroundColorProperty =
        BindableObjectExtensions.Create<Color, Toggle2ItemView>(nameof(ItemBackgroundColor),
            c => c.ItemBackgroundColorPropertyChanged, CoreColors.BgControlDefault, BindingMode.OneWay);

    public static readonly BindableProperty ItemBorderColorProperty =
        BindableObjectExtensions.Create<Color, Toggle2ItemView>(nameof(ItemBorderColor),
            c => c.ItemBorderColorChanged, Color.Transparent, BindingMode.OneWay);

    public static readonly BindableProperty ItemTextColorProperty =
        BindableObjectExtensions.Create<Color, Toggle2ItemView>(nameof(ItemTextColor),
            c => c.ItemTextColorPropertyChanged, CoreColors.TextPrimary, BindingMode.OneWay);

    public static readonly BindableProperty SelectedItemTextColorProperty =
        BindableObjectExtensions.Create<Color, Toggle2ItemView>(nameof(SelectedItemTextColor),
            c => c.SelectedItemTextColorPropertyChanged, CoreColors.WhiteColor, BindingMode.OneWay);

    public static readonly BindableProperty SelectedItemBackgroundColorProperty =
        BindableObjectExtensions.Create<Color, Toggle2ItemView>(nameof(SelectedItemBackgroundColor),
            c => c.SelectedItemBackgroundColorPropertyChanged, CoreColors.BgControlMasterPrimary, BindingMode.OneWay);

    public Color ItemBackgroundColor
    {
        get => (Color) GetValue(ItemBackgroundColorProperty);
        set => SetValue(ItemBackgroundColorProperty, value);
    }

    public Color ItemBorderColor
    {
        get => (Color) GetValue(ItemBorderColorProperty);
        set => SetValue(ItemBorderColorProperty, value);
    }

    public Color ItemTextColor
    {
        get => (Color) GetValue(ItemTextColorProperty);
        set => SetValue(ItemTextColorProperty, value);
    }

    public Color SelectedItemTextColor
    {
        get => (Color) GetValue(SelectedItemTextColorProperty);
        set => SetValue(SelectedItemTextColorProperty, value);
    }

    public Color SelectedItemBackgroundColor
    {
        get => (Color) GetValue(SelectedItemBackgroundColorProperty);
        set => SetValue(SelectedItemBackgroundColorProperty, value);
    }

    /// <summary>
    /// Holds at most one IsSelected subscription; assigning a new Disposable disposes the previous
    /// one, which detaches the view from an earlier view model.
    /// </summary>
    private readonly System.Reactive.Disposables.SerialDisposable _selectionSubscription = new();

    public Toggle2ItemView()
    {
        InitializeComponent();
        
        // No binding has run inside the constructor, so this paints whatever ItemBorderColor holds
        // at creation. Later values arrive through ItemBorderColorChanged.
        this.SetBorderColor(ItemBorderColor);
        this.SetBorderWidth(1);
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Detaching before the type check means that for a null or non-SelectableItemVm context
        // the old view model stops driving the colours. The view then keeps the last colours it
        // painted.
        _selectionSubscription.Disposable = null;

        if (BindingContext is not Core.ViewModels.Common.SelectableItemVm itemVm)
        {
            return;
        }

        // Runs each time the binding context becomes a SelectableItemVm, and the subscription is
        // disposed through the view model's SubscriptionDisposables or when this view is rebound.
        // StartWith pushes the current IsSelected so colours are applied at once,
        // DistinctUntilChanged drops the repeated value, and colour updates are marshalled to the
        // main thread.
        _selectionSubscription.Disposable = itemVm.WhenAnyValue(a => a.IsSelected)
            .StartWith(itemVm.IsSelected)
            .DistinctUntilChanged()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(val =>
            {
                if (val)
                {
                    TextColor = SelectedItemTextColor;
                    SetBackgroundColor(SelectedItemBackgroundColor);
                }
                else
                {
                    TextColor = ItemTextColor;
                    SetBackgroundColor(ItemBackgroundColor);
                }
            })
            .DisposeWith(itemVm.SubscriptionDisposables);
    }
    
    /// <summary>
    /// Returns false when the binding context is null or of another type. In that case the
    /// unselected-colour handlers repaint and the selected-colour handlers do nothing.
    /// </summary>
    private bool IsSelected()
    {
        var isSelected = false;

        if (BindingContext is Core.ViewModels.Common.SelectableItemVm itemVm)
        {
            isSelected = itemVm.IsSelected;
        }

        return isSelected;
    }
    
    /// <summary>
    /// Border colour does not depend on selection, so it is applied unconditionally.
    /// </summary>
    private void ItemBorderColorChanged(Color oldValue, Color newValue)
    {
        this.SetBorderColor(newValue);
    }
    
    private void ItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
    {
        // Example: while IsSelected is true, a new ItemBackgroundColor is only stored. The
        // subscription paints it when IsSelected later becomes false.
        if (!IsSelected())
        {
            SetBackgroundColor(newValue);
        }
    }
    
    private void ItemTextColorPropertyChanged(Color oldValue, Color newValue)
    {
        if (!IsSelected())
        {
            TextColor = newValue;
        }
    }

    /// <summary>
    /// Mirror of the unselected handlers: a selected colour is painted only while the item is
    /// selected, otherwise it waits for the subscription.
    /// </summary>
    private void SelectedItemTextColorPropertyChanged(Color oldValue, Color newValue)
    {
        if (IsSelected())
        {
            TextColor = newValue;
        }
    }

    private void SelectedItemBackgroundColorPropertyChanged(Color oldValue, Color newValue)
    {
        if (IsSelected())
        {
            SetBackgroundColor(newValue);
        }
    }
    
    /// <summary>
    /// Every background repaint, from both the subscription and the handlers, goes through this one
    /// method, which paints the content background.
    /// </summary>
    private void SetBackgroundColor(Color value)
    {
        this.SetBackgroundContentColor(value);
    }
}
