/*
 * Sends an order to the seller end to end and then checks the server. Server<T> reads a JSON list
 * from the session's server over HTTP, blocking on the result. The test builds a two-item list and
 * toggles a row's remove mark. It then tries to send with an empty address, and finally sends with
 * an address, a note and a price request and reads the posted order and its products back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using calrirel.Core.Model;
using Newtonsoft.Json;
using Xunit;

namespace calrirel.Tests
{
    public class SendOrderTests
    {
        /// <summary>What the server holds at that path.</summary>
        private static List<T> Server<T>(AppSession session, string path)
        {
            using var http = new HttpClient { BaseAddress = new Uri(session.ServerUri) };
            return JsonConvert.DeserializeObject<List<T>>(http.GetStringAsync(path).Result);
        }

        [Fact]
        public void Order_PostsItsItemsAddressNoteAndPriceRequest_ButNothingWithAnEmptyAddress()
        {
            using var session = SelectProductTests.OpenShoppingList(out _);
            session.Run("pick tag_group 0");
            session.Run("pick tag_group 0");
            session.Run("tap register_shopping_button");
            session.Run("type product_name_autocomplete نان لواش");
            session.Run("tap register_shopping_button");
            var screen = session.Run("tap register_shopping_button");
            Assert.Contains("title: جزئیات سفارش", screen);
            Assert.Contains("[1] ‏۲ | نان لواش | ۱ | عدد | 5000 تومان", screen);
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"ارسال سفارش برای فروشنده\"", screen);
            // The remove check toggles the mark on the first row and, on the next tap, clears it
            // again, without crashing.
            screen = session.Run("tap product_remove_check");
            Assert.Contains("[0] ‏۱ | شیر | آوا | ۱ | عدد | 28000 تومان | [x]", screen);
            Assert.DoesNotContain("!! crash", screen);
            Assert.Contains("[0] ‏۱ | شیر | آوا | ۱ | عدد | 28000 تومان | [ ]", session.Run("tap product_remove_check"));
            // Order count before sending, so the empty-address attempt can be shown to post
            // nothing.
            var count = Server<Invoice>(session, "invoices/allinvoices/0").Count;

            // Clears the address text.
            session.Run("type InvoiceAddressListSpinner");
            Assert.Contains("لطفا آدرس را تکمیل نمایید.", session.Run("tap InvoiceDetailApplyChangesButton"));
            session.Run("dialog 1");
            Assert.Equal(count, Server<Invoice>(session, "invoices/allinvoices/0").Count);

            session.Run("type InvoiceAddressListSpinner تهران، خیابان آزادی، پلاک ۵");
            session.Run("type InvoiceDetailAddingDescription زنگ دوم");
            session.Run("tap InvoiceDetailIsPriceRequestChecked");
            Assert.Contains("آیا از ارسال آن مطمئنید؟", session.Run("tap InvoiceDetailApplyChangesButton"));
            // Confirms the send.
            screen = session.Run("dialog بله");

            // The posted order is found by its address, which only this test uses.
            var posted = Server<Invoice>(session, "invoices/allinvoices/0").Single(i => i.BuyerArrivalAddress == "تهران، خیابان آزادی، پلاک ۵");
            Assert.Contains("سفارش شما با موفقیت برای فروشنده ارسال گردید.", screen);
            Assert.Contains("شماره پیگیری سفارش: " + posted.InvoiceReferenceId, screen);
            Assert.Equal((InvoiceState.New, SelectProductTests.SellerId, AppSession.DemoBuyerId, true),
                (posted.InvoiceState, posted.SellerId, posted.BuyerId, posted.RequestGettingTotalPriceBeforeAcceptance));
            // The description is a JSON list of comments; here it holds one comment with the note
            // and no removal requests.
            var note = JsonConvert.DeserializeObject<List<Comment>>(posted.InvoiceDescription).Single();
            Assert.Equal(("زنگ دوم", 0), (note.CommentText, note.RemovingProductsRequests.Count));
            var products = Server<Product>(session, "invoices/" + posted.InvoiceId + "/products");
            // Products come back in list order. The bread has no brand, so a null brand is
            // compared as empty.
            Assert.Equal(new[] { ("شیر", "آوا", 1.0, 28000.0), ("نان لواش", "", 1.0, 5000.0) },
                products.Select(p => (p.ProductName, p.BrandName ?? "", p.Count, p.Price)));
        }
    }
}
