using Xunit;

namespace Galralio.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void AppStartedFromMainActivityShowsWelcomePage()
        {
            // A fresh install against a reachable backend, nobody signed in: the welcome page.
            Assert.StartsWith("== WelcomePage", _app.FirstScreen);
            Assert.Contains("Войти или зарегистрироваться", _app.FirstScreen);
        }
    }
}
