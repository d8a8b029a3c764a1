/*
 * Drives the profile and contact screens and checks what the in-process server stores. The first
 * test reads the buyer record back over HTTP after each submit. A refused edit must leave that
 * record unchanged, and an accepted one changes each field. The other tests cover a submit made
 * while the server is down and the contact view model's name check.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using calrirel.Core;
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using MvvmCross;
using Newtonsoft.Json.Linq;
using Xunit;

namespace calrirel.Tests
{
    public class ProfileTests
    {
        [Fact]
        public async Task Profile_StoresValidEdits_AndRefusesADigitInTheNameAndATakenNickNameStoringNothing()
        {
            using var session = AppSession.AsDemoBuyer();
            using var http = new HttpClient { BaseAddress = new Uri(session.ServerUri) };
            // Reads the demo buyer's record as the server stores it.
            async Task<JObject> Stored() => JObject.Parse(await http.GetStringAsync("buyers/" + AppSession.DemoBuyerId));
            // Another buyer already goes by "zahra7".
            await http.PutAsync("buyers/" + Guid.NewGuid(), new StringContent("{\"BuyerNickName\":\"zahra7\"}", Encoding.UTF8, "application/json"));
            session.Run("dialog 1");
            // Home opens the menu, where entry 6 is the profile.
            session.Run("tap home");

            var screen = session.Run("pick menu_list 6");
            Assert.Contains("title: مشخصات کاربری", screen);
            Assert.Contains("profile_name EditText \"کاربر\"", screen);
            Assert.Contains("profile_nick_name EditText \"کاربرنمونه\"", screen);

            // A digit in the name is refused with an error shown under the field.
            session.Run("type profile_name علی2");
            screen = session.Run("tap submit");
            Assert.Contains("profile_name_error TextView \"نام فقط باید از حروف الفبا تشکیل شده باشد\"", screen);
            session.Run("type profile_name مریم");
            session.Run("type profile_nick_name zahra7");
            screen = session.Run("tap submit");
            Assert.Contains("profile_nick_name_error TextView \"نام کاربری قبلا انتخاب شده است\"", screen);
            // The taken nickname refuses the whole submit: the stored name stays the old one, even
            // though the new name passed its check.
            Assert.Equal("کاربر", (string)(await Stored())["BuyerName"]);

            session.Run("type profile_family_name احمدی");
            session.Run("type profile_nick_name maryam85");
            session.Run("type profile_email maryam@example.com");
            // Gender option 1 is stored with the value asserted below, and it later selects the
            // female avatar.
            session.Run("pick profile_gender 1");
            screen = session.Run("tap submit");
            Assert.Contains("اطلاعات شما با موفقیت بروزرسانی شد.", screen);
            var stored = await Stored();
            Assert.Equal(new[] { "مریم", "احمدی", "maryam85", "maryam@example.com", "زن" },
                new[] { "BuyerName", "BuyerFamilyName", "BuyerNickName", "Email", "Gender" }.Select(k => (string)stored[k]));
            session.Run("dialog 1");
            // A second save keeping the nickname just saved goes through.
            session.Run("type profile_family_name رضایی");
            Assert.Contains("اطلاعات شما با موفقیت بروزرسانی شد.", session.Run("tap submit"));
            Assert.Equal("رضایی", (string)(await Stored())["BuyerFamilyName"]);
            session.Run("dialog 1");
            Assert.Contains("mainusermenuimageview_Menu MvxCachedImageView female", session.Run("tap home"));
        }

        [Fact]
        public void Profile_SavedWhileTheServerIsDown_ReportsAnError()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog 1");
            session.Run("tap home");
            session.Run("pick menu_list 6");
            // Only the server stops; the profile screen stays open for the submit.
            session.StopServer();

            session.Run("type profile_name مریم");
            var screen = session.Run("tap submit");
            Assert.Contains("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", screen);
        }

        [Fact]
        public async Task ContactUs_RefusesADigitInTheBuyersName_AndStoresAValidOne()
        {
            using var session = AppSession.ServerOnly();
            TestSetup.Start();
            StaticHelper.SelectedBuyer = new Buyer { BuyerId = AppSession.DemoBuyerId, PhoneNumber = "09120000000" };
            var viewModel = Mvx.IocConstruct<ContactUsViewModel>();
            viewModel.Start();
            // The view model loads the buyer asynchronously after Start, so the test waits before
            // editing.
            TestSetup.WaitUntil(() => viewModel.SelectedBuyer != null);

            viewModel.BuyerName = "علی2";
            viewModel.SubmitCommand.Execute();
            // The submit runs asynchronously, and Errors stays null until validation has run.
            TestSetup.WaitUntil(() => viewModel.Errors != null);
            Assert.Equal("نام فقط باید از حروف الفبا تشکیل شده باشد", viewModel.Errors["Name"]);

            viewModel.BuyerName = "مریم";
            viewModel.SubmitCommand.Execute();
            TestSetup.WaitUntil(() => TestSetup.Dialogs.Messages.Contains("اطلاعات شما با موفقیت بروزرسانی شد."));
            // The accepted name must reach the server's buyer record.
            var stored = JObject.Parse(await new HttpClient().GetStringAsync(session.ServerUri + "buyers/" + AppSession.DemoBuyerId));
            Assert.Equal("مریم", (string)stored["BuyerName"]);
        }
    }
}
