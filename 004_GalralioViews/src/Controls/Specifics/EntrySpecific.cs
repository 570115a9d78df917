/*
 * Declares two attached boolean properties for Entry. Each can be read and set through plain
 * static Get/Set accessors or through fluent platform-specific extensions, so it can be set on the
 * element directly or via its On<iOS>() / On<Android>() configuration. The punctuation flag is
 * reachable only from the iOS configuration and the decimal flag only from the Android one. The
 * configuration getters and setters just forward to the static accessors on config.Element.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Entry = Xamarin.Forms.Entry;

namespace Galralio.Views.Controls.Specifics
{
    public static class EntrySpecific
    {
        /// <summary>
        /// Defaults to false, so numeric entries get no punctuation unless it is turned on; with
        /// the OneTime default mode, a binding on it reads its source once.
        /// </summary>
        public static readonly BindableProperty EnablePunctuationForNumericProperty = BindableProperty.Create("EnablePunctuationForNumeric", typeof(bool), typeof(Entry), false, BindingMode.OneTime);

        public static bool GetEnablePunctuationForNumeric(BindableObject element) => (bool)element.GetValue(EnablePunctuationForNumericProperty);

        public static void SetEnablePunctuationForNumeric(BindableObject element, bool value) => element.SetValue(EnablePunctuationForNumericProperty, value);

        public static bool GetEnablePunctuationForNumeric(this IPlatformElementConfiguration<iOS, Entry> config) =>
            GetEnablePunctuationForNumeric(config.Element);

        public static IPlatformElementConfiguration<iOS, Entry> SetEnablePunctuationForNumeric(
            this IPlatformElementConfiguration<iOS, Entry> config, bool value)
        {
            SetEnablePunctuationForNumeric(config.Element, value);
            return config;
        }


        /// <summary>
        /// Unlike the punctuation flag, this defaults to true, so decimals stay enabled unless set
        /// to false.
        /// </summary>
        public static readonly BindableProperty EnableDecimalForNumericProperty = BindableProperty.Create("EnableDecimalForNumeric", typeof(bool), typeof(Entry), true, BindingMode.OneTime);

        public static bool GetEnableDecimalForNumeric(BindableObject element) => (bool)element.GetValue(EnableDecimalForNumericProperty);

        public static void SetEnableDecimalForNumeric(BindableObject element, bool value) => element.SetValue(EnableDecimalForNumericProperty, value);

        public static bool GetEnableDecimalForNumeric(this IPlatformElementConfiguration<Android, Entry> config) =>
            GetEnableDecimalForNumeric(config.Element);

        public static IPlatformElementConfiguration<Android, Entry> SetEnableDecimalForNumeric(
            this IPlatformElementConfiguration<Android, Entry> config, bool value)
        {
            SetEnableDecimalForNumeric(config.Element, value);
            return config;
        }
    }
}
