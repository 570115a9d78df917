/*
 * Builds the visual for one list row: a fixed icon glyph in an auto-sized column beside a text
 * label that fills the rest of the width. Styles, colours and line height come from a lookup that
 * checks page resources before application resources.
 */
using Forms = Xamarin.Forms;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Markup;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;

namespace Galralio.Views.Pages.Tariffs
{
	public partial class MyTariffPage : TransparentToolbarContentPage<MyTariffViewModel>
	{
		private object LoadDataTemplate()
		{
			// Each call returns a new Grid. The second label binds its Text one-time to the whole
			// binding context through the "." path, so each item shows as its own text and later
			// changes to it are not picked up.
			return new Forms.Grid
			{
				RowDefinitions = Rows.Define(Auto),
				ColumnDefinitions = Columns.Define(Auto, Star),
				Children =
				{
					new Forms.Label
					{
						Style = GetResource<Forms.Style>("IconLabelStyle"),
						Margin = new Forms.Thickness(0, 6, 8, 6),
						FontSize = 14,
						VerticalOptions = Forms.LayoutOptions.Start,
						TextColor = GetResource<Forms.Color>("TextPrimary"),
						Text = "\uE841",
					}.Row(0).Column(0),
					new Forms.Label
					{
						Style = GetResource<Forms.Style>("BodyLarge"),
						LineHeight = GetResource<double>("SparceLineHeight"),
						TextColor = GetResource<Forms.Color>("TextPrimary"),
					}.Row(0).Column(1)
					 .Bind(Forms.Label.TextProperty, ".", Forms.BindingMode.OneTime),
				},
			};
		}

		private T GetResource<T>(string key)
		{
			// Page-level resources take precedence over application-wide ones with the same key.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return (T)value;

			// The cast requires the stored value to be exactly T; a boxed double, for example,
			// cannot be cast to int.
			return (T)Forms.Application.Current.Resources[key];
		}
	}
}
