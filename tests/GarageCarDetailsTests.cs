using System.Text.RegularExpressions;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static Galralio.Tests.AppFixture;

namespace Galralio.Tests
{
    [Collection("App")]
    public class GarageCarDetailsTests
    {
        private readonly AppFixture _app;

        public GarageCarDetailsTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// A garage user's seed cars (one on sale, one sold): the analytics show the sold car's
        /// profit and costs; a sales goal (its empty amount flagged first) shows its card on the
        /// list and is listed with the sold car as progress (one in roubles, reached at once, is
        /// archived and listed closed with its completion); the sales goal is changed and deleted by
        /// its ⋮; on the car on sale two expenses are
        /// added (an empty sum flagged first) and one changed, and the car's totals follow; a document is uploaded, renamed and opened;
        /// a photo is uploaded and deleted; back on the list its header shows the month's new costs;
        /// the server holds it all and serves every call.
        /// </summary>
        [Fact]
        public void GarageCarGetsExpensesDocumentPhotoAndTheUserAGoal()
        {
            var screen = _app.SignIn("9000000030", "demo2024");
            var served = _app.ServerOutput.Length;
            var user = _app.Store.FindUser("9000000030");
            var rio = user.GarageCars.Single(c => c.Name == "Kia Rio");

            TapUntil(screen, "Сервисы", s => s.StartsWith("== ServicesPage") && s.Contains("Мои авто: учет сделок"));
            TapUntil(screen, "Мои авто: учет сделок", s => s.StartsWith("== MyCarsPage") && s.Contains("Продано 1"));

            // Analytics: the Solaris sold this month for 950 000 (bought for 800 000, 30 000 spent).
            TapUntil(screen, "Аналитика за", s => s.StartsWith("== MyCarsAnalyticsPage") && Plain(s).Contains("120 000 ₽") && Plain(s).Contains("30 000 ₽"));
            screen.Execute("back");

            // A goal: three cars sold by the chosen date; one is already sold.
            TapUntil(screen, "Поставить цель", s => s.StartsWith("== MyGoalCreateStepOnePage"));
            TapUntil(screen, "Цель по объёму продаж", s => s.StartsWith("== MyGoalCreateStepTwoPage"));
            TapUntil(screen, "Поставить цель", s => s.Contains("Укажите, сколько авто хотите продать"));
            Assert.Equal("", screen.Execute("type Количество авто 3"));
            TapUntil(screen, "До какого числа", s => s.Contains("Отменить"));
            screen.Execute($"tap {Last(screen.Render(), "Применить")}");
            TapUntil(screen, "Поставить цель", s => s.StartsWith("== MyCarsPage"));
            // Its card on the list, its title with one unit.
            Until(screen, s => Plain(s).Contains("Продать 3 авто") && Plain(s).Contains("Осталось 2 авто до"));
            Assert.Equal(3, user.GarageGoals.Single().Target);
            TapUntil(screen, "Мои цели", s => s.StartsWith("== MyGoalsPage") && Plain(s).Contains("Осталось продать еще 2 авто"));
            screen.Execute("back");
            // A goal of 100 000 ₽, reached at once: shown reached, archived, it keeps its completion.
            TapUntil(screen, "Добавить цель", s => s.StartsWith("== MyGoalCreateStepOnePage"));
            TapUntil(screen, "Цель в рублях", s => s.StartsWith("== MyGoalCreateStepTwoPage"));
            Assert.Equal("", screen.Execute("type Сколько хотите заработать 100000"));
            TapUntil(screen, "До какого числа", s => s.Contains("Отменить"));
            screen.Execute($"tap {Last(screen.Render(), "Применить")}");
            TapUntil(screen, "Поставить цель", s => s.StartsWith("== MyCarsPage") && s.Contains("Достигли цели за"));
            Until(screen, _ => user.GarageGoals.Last().Archived);
            TapUntil(screen, "Мои цели", s => s.Contains("Закрытые · 1"));
            TapUntil(screen, "Закрытые · 1", s => s.Contains("Заработать") && s.Contains("Достигли цели за 0 дней"));
            // The sales goal's ⋮ (its own tap, not the list's selection): changed to 4 cars, then deleted.
            TapUntil(screen, "Цели в работе · 1", s => s.Contains("\uE860"));
            TapUntil(screen, "\uE860", s => s.Contains("Изменить цель"));
            TapUntil(screen, "Изменить цель", s => s.Contains("Изменение цели"));
            Assert.Equal("", screen.Execute("type Количество авто 4"));
            TapUntil(screen, "Обновить цель", s => s.StartsWith("== MyGoalsPage") && Plain(s).Contains("Осталось продать еще 3 авто"));
            Assert.Equal(4, user.GarageGoals.Single(g => !g.Archived).Target);
            TapUntil(screen, "\uE860", s => s.Contains("Удалить"));
            TapUntil(screen, "Удалить", s => s.Contains("Точно хотите удалить?"));
            TapUntil(screen, "Да, удалить", s => s.Contains("Целей пока нет"));
            Assert.DoesNotContain(user.GarageGoals, g => !g.Archived);
            screen.Execute("back");

            // Expenses on the Rio: an empty sum is flagged, then 15 000 and 40 000, the second made 35 000.
            TapUntil(screen, "Kia Rio, 2019", s => s.StartsWith("== MyCarPage") && Plain(s).Contains("250 000 ₽"));
            TapUntil(screen, "Расходы", s => s.StartsWith("== ExpensesPage"));
            AddExpense(screen, "", s => s.Contains("Укажите сумму"));
            AddExpense(screen, "15000", s => s.StartsWith("== ExpensesPage") && Plain(s).Contains("15 000 ₽"));
            AddExpense(screen, "40000", s => s.StartsWith("== ExpensesPage") && Plain(s).Contains("55 000 ₽"));
            screen.Execute($"tap {Last(screen.Render(), "40 000 ₽")}");
            TapUntil(screen, "Изменить сумму", s => s.Contains("Укажите новую сумму"));
            Assert.Equal("", screen.Execute("type Сумма 35000"));
            screen.Execute($"tap {Last(screen.Render(), "Сохранить")}");
            Until(screen, s => Plain(s).Contains("50 000 ₽") && Plain(s).Contains("35 000 ₽"));
            Assert.Equal(new[] { 15000, 35000 }, rio.Costs.Select(c => c.Amount).ToArray());
            // Two more deleted in a row: the first is sent at once and the second keeps its undo bar.
            AddExpense(screen, "12000", s => s.StartsWith("== ExpensesPage") && Plain(s).Contains("62 000 ₽"));
            AddExpense(screen, "13000", s => s.StartsWith("== ExpensesPage") && Plain(s).Contains("75 000 ₽"));
            foreach (var sum in new[] { "12 000 ₽", "13 000 ₽" })
            {
                // The row, not the toast that tells of its adding.
                screen.Execute("tap " + Regex.Match(Plain(screen.Render()), $@"^  (\d+) {sum}\r?$", RegexOptions.Multiline).Groups[1].Value);
                TapUntil(screen, "Удалить", s => Plain(s).Contains(sum + " — трата удалена"));
            }

            Until(screen, _ => rio.Costs.Count == 3);
            Thread.Sleep(2000);
            Assert.Contains("13 000 ₽ — трата удалена", Plain(screen.Render()));
            Until(screen, s => rio.Costs.Count == 2 && !Plain(s).Contains("трата удалена") && Plain(s).Contains("50 000 ₽"));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarPage") && Plain(s).Contains("Траты · 50 000 ₽") && Plain(s).Contains("200 000 ₽"));

            // A document: the picker's file uploaded, renamed, opened.
            TapUntil(screen, "Документы", s => s.StartsWith("== MyCarDocumentsPage"));
            TapUntil(screen, "Добавить", s => s.Contains("Файловый менеджер"));
            TapUntil(screen, "Файловый менеджер", s => s.Contains("Договор купли-продажи") && s.Contains("ic_more_vertical"));
            TapUntil(screen, "ic_more_vertical", s => s.Contains("Переименовать"));
            TapUntil(screen, "Переименовать", s => s.StartsWith("== Prompt"));
            Assert.Equal("", screen.Execute("type ДКП Kia Rio"));
            TapUntil(screen, "Ок", s => s.StartsWith("== MyCarDocumentsPage") && s.Contains("ДКП Kia Rio"));
            TapUntil(screen, "ДКП Kia Rio", _ => _app.ServerOutput.Substring(served).Contains("[file] user 30 downloads \"ДКП Kia Rio\""));
            screen.Execute("back");

            // A photo: the gallery's picture uploaded, then deleted.
            Until(screen, s => s.StartsWith("== MyCarPage"));
            TapUntil(screen, "Фотографии", s => s.StartsWith("== MyCarPhotosPage"));
            TapUntil(screen, "Добавить", s => s.Contains("ic_delete2"));
            Assert.Single(_app.Store.Album(user, _app.Store.CarGallery(rio, true).Value));
            TapUntil(screen, "ic_delete2", s => s.Contains("Вы уверены что хотите удалить фотографию?"));
            TapUntil(screen, "Да", s => s.StartsWith("== MyCarPhotosPage") && !s.Contains("ic_delete2"));
            Assert.Empty(_app.Store.Album(user, _app.Store.CarGallery(rio, true).Value));

            Assert.DoesNotContain("[not served]", _app.ServerOutput.Substring(served));
            screen.Execute("back");
            Until(screen, s => s.StartsWith("== MyCarPage"));
            screen.Execute("back");
            // The list reloads: the month's costs in its header take the Rio's 50 000.
            Until(screen, s => s.StartsWith("== MyCarsPage") && Plain(s).Contains("80 000 ₽"));
            screen.Execute("back");
            Until(screen, OnMainTabs);
        }

        /// <summary>Adds an expense from the expenses page and waits for what it shows.</summary>
        private static void AddExpense(TextScreen screen, string sum, Func<string, bool> shown)
        {
            if (!screen.Render().StartsWith("== AddNewExpensePage"))
            {
                TapUntil(screen, "Добавить трату", s => s.StartsWith("== AddNewExpensePage"));
            }

            if (sum.Length > 0)
            {
                Assert.Equal("", screen.Execute($"type Сумма {sum}"));
                Assert.Equal("", screen.Execute("type Например, мойка или бензин Мойка"));
            }

            TapUntil(screen, "Добавить трату", shown);
        }

        private static int Last(string shown, string text) =>
            Regex.Matches(shown, @"^  (\d+) (.*)$", RegexOptions.Multiline)
                .Where(m => Plain(m.Groups[2].Value).Contains(text)).Select(m => int.Parse(m.Groups[1].Value)).Last();

        /// <summary>The screen with the app's non-breaking spaces (in sums) as plain ones.</summary>
        private static string Plain(string shown) => shown.Replace('\u00A0', ' ');
    }
}
