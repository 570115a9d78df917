/*
 * Keeps four button styles in step with the color picker, pointing each style's base resource key
 * at the resource named after the selected color. Styles are re-pointed after every binding
 * context change and every picker selection change.
 */
using System;
using System.CodeDom.Compiler;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    /// <inheritdoc />
    [PagePresentation(typeof(UiKitButtonsViewModel))]
    public partial class UiKitButtonsPage : ToolbarContentPage<UiKitButtonsViewModel>
    {
        /// <inheritdoc />
        public UiKitButtonsPage() : base(false)
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Applies the styles for the current picker value once the new context is in place.
            UpdateStyle();
        }

        /// <summary>
        /// Picker selection handler: re-derives all four style keys from the new selection.
        /// </summary>
        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateStyle();
        }

        #region Private Methods

        private void UpdateStyle()
        {
            // With nothing selected there is no color to build keys from, so the current styles
            // stay as they are.
            if (ColorPicker.SelectedItem == null)
                return;

            var selectedColor = (UiKitButtonsViewModel.ButtonColors)ColorPicker.SelectedItem;
            // Each key is the enum member name plus a fixed suffix, so a member named Red gives
            // "RedHTextButtonStyle".
            TextButtonStyle.BaseResourceKey = $"{selectedColor}HTextButtonStyle";
            FontIconButtonStyle.BaseResourceKey = $"{selectedColor}HFontIconButtonStyle";
            IconButtonStyle.BaseResourceKey = $"{selectedColor}HIconButtonStyle";
            ContentButtonStyle.BaseResourceKey = $"{selectedColor}HButtonBaseStyle";
        }

        #endregion
    }
}
