using System.Text.RegularExpressions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class SettingsTests
    {
        private const string Phone = "9000000017";
        private readonly AppFixture _app;

        public SettingsTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// From the home tab's settings, against the backend stand-in: the profile refuses a
        /// malformed e-mail (the server's message) and keeps a new name, e-mail and city (picked on
        /// the city page), which the reopened page and the server hold; the theme switches the app's
        /// resources; a notification switch turned off stays off on the server and on reopening, and
        /// the auction's new lots open the auction's filter page;
        /// the hidden settings (five taps on the empty area) switch the backend host, and the next
        /// page the app opens goes there; app info opens the user agreement; the UI kit's fields
        /// refuse a malformed e-mail and name; a user agreement the server asks for is shown and
        /// accepted; every call is served.
        /// </summary>
        [Fact]
        public void ProfileThemeNotificationsHostInfoAndAgreementWorkOnTheServersData()
        {
            var screen = _app.SignIn(Phone, "demo2024");
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser(Phone);
            TapUntil(screen, "Главная", s => s.StartsWith("== HomePage"));
            TapUntil(screen, "btnSettings", s => s.StartsWith("== CommonSettingsPage"));

            // The profile: a malformed e-mail is refused, then name, e-mail and city are kept.
            TapUntil(screen, "Личные данные", s => s.StartsWith("== PersonalInfoPage") && s.Contains("field Имя: \"Олег Кузнецов\""));
            TapUntil(screen, "Город", s => s.Contains("field Введите название города"));
            screen.Execute("type Введите название города крас");
            Until(screen, s => s.Contains("Краснодар") && !s.Contains("Подольск"));
            TapUntil(screen, "Краснодар", s => s.Contains("field Город: \"Краснодар\""));
            screen.Execute("type Имя Олег Смирнов");
            screen.Execute("type Почта oleg.example.com");
            TapUntil(screen, "Сохранить", s => s.StartsWith("== Alert") && s.Contains("Неверный формат почты"));
            screen.Execute("tap Ок");
            Assert.Equal("oleg@example.com", user.Email);
            screen.Execute("type Почта smirnov@example.org");
            TapUntil(screen, "Сохранить", s => s.Contains("Профиль сохранен"));
            TapUntil(screen, "Ок", s => s.StartsWith("== CommonSettingsPage"));
            Assert.Equal(("Олег Смирнов", "smirnov@example.org", (int?)401), (user.Name, user.Email, user.CityId));
            TapUntil(screen, "Личные данные", s => s.StartsWith("== PersonalInfoPage"));
            Until(screen, s => s.Contains("field Имя: \"Олег Смирнов\"") && s.Contains("field Почта: \"smirnov@example.org\"") && s.Contains("field Город: \"Краснодар\""));
            screen.Execute("back");

            // The theme: dark switches the app's colours, light switches them back; the start's
            // choice ("as the system") is chosen again.
            TapUntil(screen, "Оформление", s => s.StartsWith("== DecorationSettingsPage"));
            var light = PageColour();
            screen.Execute("tap Тёмная");
            Until(screen, _ => Application.Current.UserAppTheme == OSAppTheme.Dark && !light.Equals(PageColour()));
            TapUntil(screen, "Светлая", _ => light.Equals(PageColour()));
            TapUntil(screen, "Как в системе", _ => Xamarin.Essentials.Preferences.Get("SavedAppTheme", -1) == 0);
            screen.Execute("back");

            // A notification switch turned off stays off on the server and on reopening.
            TapUntil(screen, "Настройки уведомлений", s => s.Contains("Готовые отчёты и проверки"));
            var services = SwitchAfter(screen.Render(), "Готовые отчёты и проверки");
            Assert.Equal("switch on", services.Text);
            screen.Execute("tap " + services.Number);
            Until(screen, _ => user.PushSettings.TryGetValue(2, out var on) && !on);
            screen.Execute("back");
            TapUntil(screen, "Настройки уведомлений", s => s.Contains("Готовые отчёты и проверки"));
            Assert.Equal("switch off", SwitchAfter(screen.Render(), "Готовые отчёты и проверки").Text);
            // The arrow after the auction's new lots opens the auction's filter page.
            var lots = Regex.Match(screen.Render(), @"^  (\d+) Новые лоты\r?$", RegexOptions.Multiline);
            TapUntil(screen, (int.Parse(lots.Groups[1].Value) + 1).ToString(), s => s.StartsWith("== WebViewPage") && s.Contains("Фильтр новых лотов"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== NotificationSettingsPage"));
            screen.Execute("back");

            // The hidden settings switch the host (the same server, spelled "localhost"): the support
            // chat opens there; then they switch it back.
            var settings = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            var host = settings.BaseHost;
            SetHost(screen, host.Replace("127.0.0.1", "localhost"));
            TapUntil(screen, "Чат поддержки", s => s.StartsWith("== SupportPage"));
            Until(screen, _ => WebView()?.Control?.Url?.StartsWith(host.Replace("127.0.0.1", "localhost") + "Mobile/SupportChat") == true);
            screen.Execute("back");
            SetHost(screen, host);

            // App info shows the version and opens the user agreement.
            TapUntil(screen, "О приложении", s => s.StartsWith("== AppInfoPage") && s.Contains("Версия"));
            var console = Console.Out;
            var opened = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(opened));
            try
            {
                TapUntil(screen, "Пользовательское соглашение", _ => opened.ToString().Contains("[browser] " + settings.TermsOfUse));
            }
            finally
            {
                Console.SetOut(console);
            }

            screen.Execute("back");

            // The UI kit's fields refuse a malformed e-mail and a name in latin letters by the
            // app's validators.
            TapUntil(screen, "UI Kit", s => s.StartsWith("== UiKitMainPage"));
            TapUntil(screen, "Entries", s => s.StartsWith("== UIKitEntriesPage"));
            screen.Execute("type Email oleg.example.com");
            screen.Execute("type ФИО Oleg Smirnov");
            TapUntil(screen, "Validate", s => s.Contains("Почта должна содержать домен") && s.Contains("Используйте только русские буквы и дефис"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== UiKitMainPage"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== CommonSettingsPage"));
            screen.Execute("back");
            Until(screen, OnMainTabs);

            // The server asks for the changed user agreement: the app, back from the background,
            // shows it, and agreeing (once the page's script told it was read) is kept.
            _app.Store.Command("agreement " + Phone);
            Android.App.ActivityThread.Background(_app.Activity);
            Thread.Sleep(500);
            Android.App.ActivityThread.Foreground(_app.Activity);
            Until(screen, s => s.StartsWith("== UserAgreementPage") && WebView()?.Control?.Url == (string)_app.Store.Settings["termsOfUse"]);
            Assert.Equal("", screen.Execute("js BridgeJs.invokeAction('{\"type\":\"Confidential\",\"value\":\"read\"}')"));
            TapUntil(screen, "Согласиться", OnMainTabs);
            Assert.False(user.AgreementPending);
            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
        }

        /// <summary>Opens the hidden settings by five taps on the settings' empty area and types the host.</summary>
        private static void SetHost(TextScreen screen, string host)
        {
            var settings = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            Until(screen, s => s.StartsWith("== CommonSettingsPage"));
            TapUntil(screen, "BoxView", s => s.StartsWith("== HiddenSettingsPage"));
            screen.Execute("type BaseHost " + host);
            Until(screen, _ => settings.BaseHost == host);
            screen.Execute("back");
        }

        /// <summary>The number and text of the switch shown after the text.</summary>
        private static (int Number, string Text) SwitchAfter(string shown, string text)
        {
            var lines = shown.Split('\n').Select(l => Regex.Match(l, @"^  (\d+) (.*?)\r?$")).Where(m => m.Success).ToList();
            var after = lines.SkipWhile(m => m.Groups[2].Value != text).First(m => m.Groups[2].Value.StartsWith("switch "));
            return (int.Parse(after.Groups[1].Value), after.Groups[2].Value);
        }

        /// <summary>The pages' background as the app's resources give it (the lookup a dynamic resource makes).</summary>
        private static object PageColour() =>
            Application.Current.Resources.TryGetValue("BgBasePage", out var colour) ? colour : null;

        /// <summary>The phone's web view on the shown page.</summary>
        private WebViewRenderer WebView()
        {
            static IEnumerable<Element> All(Element e) => ((IElementController)e).LogicalChildren.SelectMany(All).Prepend(e);
            var view = All(_app.Activity.TopPage).OfType<WebView>().LastOrDefault();
            return view == null ? null : Platform.GetRenderer(view) as WebViewRenderer;
        }
    }
}
