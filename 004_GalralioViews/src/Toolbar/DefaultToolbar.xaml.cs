/*
 * Defines a reusable toolbar view whose slots, title, colours and back button are exposed as
 * bindable properties, so pages can fill or style it from XAML or through bindings. Each property
 * pairs a static BindableProperty registration with a CLR wrapper that only calls GetValue and
 * SetValue. The constructor loads the paired XAML markup.
 */
using Galralio.Extensions.Forms;
using Galralio.Views.Toolbar;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Views.Toolbar {
    public partial class DefaultToolbar : ContentView
    {
        /// <summary>
        /// Registered directly with BindableProperty.Create and no default value, so it stays null
        /// until a page supplies a view; several other properties are registered through the
        /// project's generic helper instead.
        /// </summary>
        public static readonly BindableProperty LeadingContentProperty = BindableProperty.Create(
            nameof(LeadingContent),
            typeof(View),
            typeof(DefaultToolbar));
        
        public static readonly BindableProperty TailingContentProperty = BindableObjectExtensions.Create<View, DefaultToolbar>(nameof(TailingContent));
        public static readonly BindableProperty CenterContentProperty = BindableObjectExtensions.Create<View, DefaultToolbar>(nameof(CenterContent));
        public static readonly BindableProperty TitleProperty = BindableObjectExtensions.Create<string, DefaultToolbar>(nameof(Title));
        public static readonly BindableProperty TitleMarginProperty =
            BindableObjectExtensions.Create<Thickness, DefaultToolbar>(nameof(TitleMargin));
        public static readonly BindableProperty TitleAndButtonColorProperty =
            BindableObjectExtensions.Create<Color, DefaultToolbar>(nameof(TitleAndButtonColor));
        public static readonly BindableProperty FooterContentProperty = BindableProperty.Create(
            nameof(FooterContent),
            typeof(View),
            typeof(DefaultToolbar));
        /// <summary>
        /// Defaults to ToolbarBackButtonVisibility.Default, so a toolbar that never sets this
        /// property reports that value.
        /// </summary>
        public static readonly BindableProperty BackButtonVisibilityProperty = BindableProperty.Create(
            nameof(BackButtonVisibility),
            typeof(ToolbarBackButtonVisibility),
            typeof(DefaultToolbar), 
            ToolbarBackButtonVisibility.Default);
        
        /// <summary>
        /// Stays false unless a page opts in by setting it to true.
        /// </summary>
        public static readonly BindableProperty FillCenterContentProperty = BindableProperty.Create(
            nameof(FillCenterContent),
            typeof(bool),
            typeof(DefaultToolbar),
            defaultValue: false);
        
        /// <summary>
        /// These wrappers only call GetValue and SetValue because XAML bindings and styles write to
        /// the BindableProperty directly and skip the setter, so logic added to a setter would not
        /// run for bound values.
        /// </summary>
        public Thickness TitleMargin
        {
            get => (Thickness) GetValue(TitleMarginProperty);
            set => SetValue(TitleMarginProperty, value);
        }
        public Color TitleAndButtonColor
        {
            get => (Color) GetValue(TitleAndButtonColorProperty);
            set => SetValue(TitleAndButtonColorProperty, value);
        }

        public View FooterContent
        {
            get => (View) GetValue(FooterContentProperty);
            set => SetValue(FooterContentProperty, value);
        }
        public View LeadingContent
        {
            get => (View) GetValue(LeadingContentProperty);
            set => SetValue(LeadingContentProperty, value);
        }
        public View TailingContent
        {
            get => (View) GetValue(TailingContentProperty);
            set => SetValue(TailingContentProperty, value);
        }
        public View CenterContent
        {
            get => (View) GetValue(CenterContentProperty);
            set => SetValue(CenterContentProperty, value);
        }
        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
        public ToolbarBackButtonVisibility BackButtonVisibility
        {
            get => (ToolbarBackButtonVisibility) GetValue(BackButtonVisibilityProperty);
            set => SetValue(BackButtonVisibilityProperty, value);
        }
        public bool FillCenterContent
        {
            get => (bool) GetValue(FillCenterContentProperty);
            set => SetValue(FillCenterContentProperty, value);
        }
        
        /// <summary>
        /// Registered through the same helper, with null and a single escaped character passed as
        /// extra arguments; the getter returns whatever string is currently stored.
        /// </summary>
        public static readonly BindableProperty BackButtonIconProperty = BindableObjectExtensions.Create<string, DefaultToolbar>(nameof(BackButtonIcon), null, "\uE867");
        
        public string BackButtonIcon
        {
            get => (string) GetValue(BackButtonIconProperty);
            set => SetValue(BackButtonIconProperty, value);
        }
        
        /// <summary>
        /// Registered through the helper like the icon, with null and 24.00 passed as extra
        /// arguments; the value is read back by unboxing to double.
        /// </summary>
        public static readonly BindableProperty BackButtonIconSizeProperty = BindableObjectExtensions.Create<double, DefaultToolbar>(nameof(BackButtonIconSize), null, 24.00);
        
        public double BackButtonIconSize
        {
            get => (double) GetValue(BackButtonIconSizeProperty);
            set => SetValue(BackButtonIconSizeProperty, value);
        }
        /// <summary>
        /// InitializeComponent loads the XAML half of this partial class and must run before any
        /// element declared in that markup is used; the static property registrations above already
        /// exist by the time the constructor runs.
        /// </summary>
        public DefaultToolbar() { InitializeComponent(); }
    }
}
