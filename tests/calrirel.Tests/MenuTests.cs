/*
 * Runs the side menu on a booted phone as the demo buyer. The drawer's order counts are compared
 * with the server's own invoice list, and a menu pick must change the shared search parameters and
 * the selection. Back then steps through the screens to the leave dialog. The second test awaits
 * the count update directly on the menu fragment's view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using calrirel.Core;
using calrirel.Core.Model;
using calrirel.Core.Utility;
using calrirel.Core.ViewModel;
using calrirel.Droid;
using calrirel.Droid.Activities;
using calrirel.Droid.Views;
using Newtonsoft.Json;
using Xunit;

namespace calrirel.Tests
{
    /// <summary>
    /// The side menu, the back button and the about screen, as the demo buyer on the device
    /// stand-in.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public async Task Drawer_CountsTheServersOrders_PickingAListHighlightsOnlyIt_AboutShowsTheVersion_AndBackAsksToLeave()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog تایید");
            // Back on the main screen opens the drawer.
            var screen = session.Run("back");
            Assert.Contains("drawer (open):", screen);
            Assert.Contains("txt_user_nick TextView \"کاربرنمونه\"", screen);

            var json = await new HttpClient().GetStringAsync(session.ServerUri + "invoices/allinvoices/0");
            var states = JsonConvert.DeserializeObject<List<Invoice>>(json).Where(i => i.BuyerId == AppSession.DemoBuyerId).Select(i => i.InvoiceState).ToList();
            // Entries 1 to 3 are the order lists; each expected count is the number of the demo
            // buyer's invoices whose state is among that entry's states.
            foreach (var entry in MenuViewModel._MenuItems.Skip(1).Take(3))
            {
                var count = states.Count(entry.Parameters.InvoiceStates.Contains);
                Assert.Equal(count, entry.NotificationCount);
                // A " | n" badge follows the title only when the count is above zero.
                Assert.True(screen.Split('\n').Single(l => l.Contains("] " + entry.Title)).Contains(" | " + count) == count > 0);
            }

            screen = session.Run("pick menu_list 3");
            Assert.Contains("title: سفارشات در حال ارسال", screen);
            Assert.Contains("drawer (closed):", screen);
            Assert.Equal(new[] { InvoiceState.AcceptedBySeller }, StaticHelper.SearchParameters.InvoiceStates);
            // Of the first eight items, only entry 3 may be selected.
            Assert.Equal(new[] { 3 }, Enumerable.Range(0, 8).Where(i => MenuViewModel._MenuItems[i].IsSelected));

            session.Run("back");
            screen = session.Run("pick menu_list 7");
            Assert.Contains("title: درباره و راهنمای دستیار خرید", screen);
            Assert.Contains("نسخه برنامه: " + MainActivity.VersionName + "\"", screen);
            // Back from the about screen returns to the list picked before.
            Assert.Contains("title: سفارشات در حال ارسال", session.Run("back"));

            session.Run("back");
            // Back with the drawer open asks whether to leave; answering no keeps the app running.
            Assert.Contains("dialog: آیا می خواهید از اپلیکیشن خارج شوید؟", session.Run("back"));
            Assert.Contains("drawer (open):", session.Run("dialog خیر"));
            session.Run("tap img_close_menu");
            Assert.Contains("(the app is closed)", session.Run("dialog بله"));
        }

        [Fact]
        public async Task UpdatingTheCounts_HasThemWhenItsTaskCompletes()
        {
            using var session = AppSession.AsDemoBuyer();
            // The menu lives in content_frame_Menu of the top activity, and its view model is
            // called without the screen.
            var menu = (MenuFragment)((MainActivity)session.Phone.Top).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame_Menu);
            // As after a push notification: the orders are fetched again.
            StaticHelper.NeedGetInvoicesUpdateFromServer = true;

            await menu.ViewModel.UpdateNotificationCountAsync();

            // The demo buyer has one order each edited, rejected and expired by its seller.
            Assert.Equal(3, menu.ViewModel.MenuItems.Single(i => i.Option == MenuOption.OrdersThoseNeedAction).NotificationCount);
        }
    }
}
