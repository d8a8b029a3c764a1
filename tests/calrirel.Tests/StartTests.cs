/*
 * Checks the first start's intro and the phone-number screen and menu that follow it, and that
 * booting again in the same session skips the intro.
 */
using Xunit;

namespace calrirel.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStart_ShowsTheIntro_ThenThePhoneScreenWithTheMenu_AndASecondStartSkipsTheIntro()
        {
            using var session = AppSession.FirstStart();
            Assert.Contains("== MyAppIntro ==", session.Phone.Screen());

            var screen = session.Run("tap done");
            Assert.Contains("title: تایید شماره همراه", screen);
            Assert.Contains("mobileNumberEditText EditText", screen);
            Assert.Contains("[7] درباره و راهنمای دستیار خرید", screen);

            // Boot restarts the app on the saved preferences.
            screen = session.Boot();
            Assert.DoesNotContain("MyAppIntro", screen);
            Assert.Contains("title: تایید شماره همراه", screen);
        }
    }
}
