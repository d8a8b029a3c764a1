using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using calrirel.Core.Model;
using Newtonsoft.Json;
using Xunit;

namespace calrirel.Tests
{
    /// <summary>
    /// The demo buyer acting on orders the seller answered, on the device stand-in.
    /// </summary>
    public class AnsweredOrderTests
    {
        internal static readonly Guid EditedOrderId = new Guid("142e1759-3cd8-594f-9826-16a3f9ab3f02");
        private static readonly Guid AcceptedOrderId = new Guid("353593f9-337f-55b3-a749-2fda408a7927");

        /// <summary>What the server holds at that path.</summary>
        internal static T Server<T>(AppSession session, string path)
        {
            // The path is resolved relative to ServerUri, so ServerUri's last segment is kept only
            // if it ends with "/".
            using var http = new HttpClient { BaseAddress = new Uri(session.ServerUri) };
            return JsonConvert.DeserializeObject<T>(http.GetStringAsync(path).Result);
        }

        internal static (InvoiceState State, string[] Products, List<Comment> Comments) Order(AppSession session, Guid id)
        {
            var invoice = Server<Invoice>(session, "invoices/" + id);
            // Products come from their own endpoint. The comments are stored as a JSON array in
            // InvoiceDescription.
            return (invoice.InvoiceState, Server<List<Product>>(session, "invoices/" + id + "/products").Select(p => p.ProductName).ToArray(),
                JsonConvert.DeserializeObject<List<Comment>>(invoice.InvoiceDescription));
        }

        /// <summary>The demo buyer past the start's alert, with the edited order open.</summary>
        internal static AppSession OpenEditedOrder(out string screen)
        {
            // The caller owns the returned session and must dispose it. "dialog 1" dismisses the
            // start alert, and row 0 of the search results is the edited order.
            var session = AppSession.AsDemoBuyer();
            session.Run("dialog 1");
            screen = session.Run("pick searchresults_list 0");
            return session;
        }

        [Fact]
        public void EditedOrder_TheRequestedItemRemovedAndANoteAdded_IsResentAsEditedByBuyer()
        {
            using var session = OpenEditedOrder(out var screen);
            Assert.Contains("فروشنده درخواست حذف اقلام زیر را داده است:", screen);
            Assert.Contains("۱- زعفران ستاره", screen);
            Assert.Contains("(۱۴", screen);
            Assert.Contains("فروشنده: زعفران موجود نیست", screen);
            Assert.Contains("[2] ‏۳ | زعفران | ستاره | ۱ | گرم | 90000 تومان | [x]", screen);
            session.Run("dialog 1");

            // Applying is refused while the items the seller asked to remove are still listed.
            Assert.Contains("محصولاتی که فروشنده درخواست حذف آن را داده است هنوز در لیست شما موجود است", session.Run("tap InvoiceDetailApplyChangesButton"));
            session.Run("dialog 1");
            Assert.Contains("اقلام تایید نشده سوپرمارکت با موفقیت حذف شد", session.Run("tap ApplyRequestedChangesButton"));
            session.Run("dialog 1");
            // The added note is what turns the button into a resend.
            screen = session.Run("type InvoiceDetailAddingDescription زعفران را حذف کردم");
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"ارسال مجدد برای فروشنده\"", screen);
            session.Run("tap InvoiceDetailApplyChangesButton");
            screen = session.Run("dialog بله");

            Assert.Contains("title: سفارشات در حال بررسی", screen);
            Assert.Contains("100102 | ویرایش شده توسط شما", screen);
            var order = Order(session, EditedOrderId);
            Assert.Equal(InvoiceState.EditedByBuyer, order.State);
            Assert.Equal(new[] { "ماست", "برنج", "روغن مایع" }, order.Products);
            // Two comments existed before, so the buyer's new note is the third, at index 2.
            Assert.Equal((3, "زعفران را حذف کردم", SenderType.Buyer), (order.Comments.Count, order.Comments[2].CommentText, order.Comments[2].SenderType));
        }

        [Fact]
        public void AnUnchangedResend_AcceptsTheSellersChanges_AndAnAcceptedOrderConfirmedIsReceived()
        {
            using var session = OpenEditedOrder(out _);
            session.Run("dialog 1");
            session.Run("tap ApplyRequestedChangesButton");
            session.Run("dialog 1");
            // With no note added, the button stays on accepting the requested changes, and the
            // state becomes AcceptedByBuyer rather than EditedByBuyer.
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"تایید تغییرات درخواستی\"", session.Run("wait 1"));
            session.Run("tap InvoiceDetailApplyChangesButton");
            session.Run("dialog بله");
            session.Run("dialog 1");
            Assert.Equal(InvoiceState.AcceptedByBuyer, Order(session, EditedOrderId).State);

            session.Run("back");
            session.Run("pick menu_list 3");
            Assert.Contains("آیا سفارش به دستتان رسید؟", session.Run("pick searchresults_list 0"));
            session.Run("dialog بله");
            Assert.Equal(InvoiceState.Received, Order(session, AcceptedOrderId).State);
            session.Run("dialog 1");
            session.Run("back");
            session.Run("back");
            Assert.Contains("100101 | تحویل شده", session.Run("pick menu_list 4"));
        }

        [Fact]
        public void EditingTheItems_ReturnsToTheOrderWithTheChangedList_AndBackThenLeadsToTheList()
        {
            using var session = OpenEditedOrder(out _);
            session.Run("dialog 1");
            Assert.Contains("title: ایجاد لیست خرید", session.Run("tap EditProductsOfInvoiceButton"));
            session.Run("type product_name_autocomplete نان لواش");
            session.Run("tap register_shopping_button");
            // Only the screen after the second tap is checked for the order's details.
            var screen = session.Run("tap register_shopping_button");
            Assert.Contains("title: جزئیات سفارش", screen);
            Assert.Contains("[4] ‏۵ | نان لواش | ۱ | عدد | 5000 تومان", screen);
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"ارسال مجدد برای فروشنده\"", screen);
            session.Run("dialog 1");
            // Back from the details leads to the shopping-list screen, not to the order list.
            Assert.Contains("title: ایجاد لیست خرید", session.Run("back"));
        }
    }
}
