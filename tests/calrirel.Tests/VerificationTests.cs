/*
 * Verifies a phone number through the screens. The code is captured from console output while the
 * number is submitted, and a wrong code is refused. The right code stores a verified buyer in
 * preferences and on the server, so the next boot skips the phone screen.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using calrirel.Core;
using Xunit;

namespace calrirel.Tests
{
    public class VerificationTests
    {
        [Fact]
        public async Task WrongCodeIsRefused_TheRightOneMakesAKnownBuyer_AndTheNextStartOpensTheNewOrder()
        {
            using var session = AppSession.FirstStart();
            session.Run("tap done");
            session.Run("type mobileNumberEditText 09121234567");
            var console = Console.Out;
            var sms = new StringWriter();
            // Console output is redirected only while the number is sent, and finally restores it
            // even if the assertion fails.
            Console.SetOut(sms);
            try
            {
                Assert.Contains("verificationCodeEditText EditText", session.Run("tap MobileNumberButton"));
            }
            finally
            {
                Console.SetOut(console);
            }
            var code = Regex.Match(sms.ToString(), @"SMS 09121234567: (\d+)").Groups[1].Value;

            // Picks a code that is certain to differ from the real one.
            session.Run("type verificationCodeEditText " + (code == "1000" ? "1001" : "1000"));
            var screen = session.Run("tap MobileNumberButton");
            Assert.Contains("کد وارد شده صحیح نیست. لطفا دوباره سعی کنید", screen);
            Assert.Contains("verificationCodeEditText EditText", screen);

            session.Run("dialog 1");
            session.Run("type verificationCodeEditText " + code);
            Assert.Contains("title: تعیین محل دریافت سفارش", session.Run("tap MobileNumberButton"));
            var preferences = session.ReadPreferences();
            Assert.Equal(true, preferences["isMobileNumberVerified"]);
            Assert.Equal(StaticHelper.SelectedBuyer.BuyerId.ToString(), preferences["buyerid"]);
            // The server must hold the buyer under the stored id, with the entered number.
            var buyer = await new HttpClient().GetStringAsync(session.ServerUri + "buyers/" + preferences["buyerid"]);
            Assert.Contains("\"PhoneNumber\":\"09121234567\"", buyer);

            screen = session.Boot();
            Assert.DoesNotContain("mobileNumberEditText", screen);
            Assert.Contains("title: تعیین محل دریافت سفارش", screen);
        }
    }
}
