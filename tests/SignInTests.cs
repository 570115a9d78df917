using System.Diagnostics;
using System.Text.RegularExpressions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Settings;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class SignInTests
    {
        private readonly AppFixture _app;

        public SignInTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Sign-in by a code from an SMS, through the app's pages against the backend stand-in: the
        /// phone typed, a wrong code refused with the app's error, the code the server printed
        /// signs in and the app holds the user the server knows for that phone; past the location
        /// request, the main tabs show the server's adverts, the home tab the user's tariff and the
        /// profile the user's data; signing out returns to the welcome page, and sign-in by
        /// password refuses a wrong one and signs in with the right one; every call is served.
        /// </summary>
        [Fact]
        public void SignInByCodeAndByPasswordRefuseWrongSecretsAndSignOutReturnsToWelcome()
        {
            var screen = _app.SignOut();

            screen.Execute("tap Войти или зарегистрироваться");
            Until(screen, s => s.StartsWith("== RegistrationIndividualPage") && s.Contains("field Номер телефона"));
            // The number the page comes with is checked first (see AppFixture.SignIn).
            Thread.Sleep(2000);
            Assert.Equal("", screen.Execute("type Номер телефона +7 (900) 111-22-33"));
            Until(screen, s => s.Contains("field Номер телефона: \"+7 (900) 111-22-33\""));
            // The typed number is checked with the server (how it signs in) before Continue sends the code.
            Thread.Sleep(2000);
            screen.Execute("tap Продолжить");
            Until(screen, s => s.StartsWith("== CodeVerificationPage"));

            var code = UntilCode();
            Assert.Equal("", screen.Execute($"type txtVerificationCode {(code == "00000" ? "11111" : "00000")}"));
            Until(screen, s => s.StartsWith("== CodeVerificationPage") && s.Contains("Неверный код"));

            Assert.Equal("", screen.Execute($"type txtVerificationCode {code}"));
            var shown = Until(screen, s => !s.StartsWith("== CodeVerificationPage"));

            Assert.DoesNotContain("Неверный код", shown);
            var settings = BaseCompositionRoot.Container.Resolve<ISettingsService>();
            Assert.Equal("Мария Смирнова", settings.UserInfo?.Username);
            Assert.Equal("9001112233", settings.UserInfo?.Phone);

            PassLocationRequest(screen);
            // The main tabs open on Search, showing the server's adverts newest first.
            Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("15 объявлений") && s.Contains("Volkswagen Tiguan, 2020"));
            ClosePaidTariffOffer(screen);
            // The home tab shows the user's tariff; the settings open the profile the server holds.
            screen.Execute("tap Главная");
            Until(screen, s => s.StartsWith("== HomePage") && s.Contains("Тариф Бесплатный") && !s.Contains("15 объявлений"));
            screen.Execute("tap btnSettings");
            Until(screen, s => s.StartsWith("== CommonSettingsPage"));
            // The page ignores the tap until it has the profile from the server.
            TapUntil(screen, "Личные данные", s => s.StartsWith("== PersonalInfoPage"));
            Until(screen, s => s.StartsWith("== PersonalInfoPage") && s.Contains("field Имя: \"Мария Смирнова\"") && s.Contains("field Почта: \"maria@example.com\""));

            // Signing out, after the app's own confirmation, returns to the welcome page.
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== CommonSettingsPage"));
            TapUntil(screen, "Выйти", s => s.Contains("Вы уверены, что хотите выйти?"));
            TapUntil(screen, "Да", s => s.StartsWith("== WelcomePage"));

            // Sign-in by password: a wrong one is refused with the server's message, the right one
            // signs in as the server's user of that phone.
            // The page comes with the last number; the one typed over it is checked with the server,
            // which tells that this user signs in by password.
            TapUntil(screen, "Войти или зарегистрироваться", s => s.StartsWith("== RegistrationIndividualPage"));
            // The number the page comes with is checked first (see AppFixture.SignIn).
            Thread.Sleep(2000);
            Assert.Equal("", screen.Execute("type Номер телефона +7 (900) 000-00-01"));
            Thread.Sleep(2000);
            TapUntil(screen, "Продолжить", s => s.StartsWith("== AuthorizationIndividualPage") && s.Contains("field Пароль"));
            Assert.Equal("", screen.Execute("type Пароль wrong123"));
            screen.Execute("tap Продолжить");
            Until(screen, s => s.StartsWith("== Alert") && s.Contains("Неверный телефон или пароль"));
            screen.Execute("tap Ок");
            Assert.Equal("", screen.Execute("type Пароль demo2024"));
            TapUntil(screen, "Продолжить", s => !s.StartsWith("== AuthorizationIndividualPage"));
            Until(screen, s => s.StartsWith("== SearchResultPage") && s.Contains("15 объявлений"));
            Assert.Equal("Иван Петров", settings.UserInfo?.Username);
            Assert.DoesNotContain("[not served]", _app.ServerOutput);
        }

        private string UntilCode()
        {
            var clock = Stopwatch.StartNew();
            Match match;
            while (!(match = Regex.Match(_app.ServerOutput, @"\[sms\] \+7 900 111-22-33 \(login\): code (\d+)")).Success
                   && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(250);
            }

            Assert.True(match.Success, _app.ServerOutput);
            return match.Groups[1].Value;
        }
    }
}
