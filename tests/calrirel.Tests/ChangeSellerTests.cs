/*
 * Runs the change-seller flow on a booted phone as the demo buyer and checks the outcome on the
 * server. Posted reads the tracking number off the final screen and finds the new order among the
 * server's invoices. AnsweredOrderTests supplies the order lookups and the session with the edited
 * order open. SelectProductTests supplies the expected seller id.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using calrirel.Core.Model;
using Xunit;

namespace calrirel.Tests
{
    /// <summary>
    /// The demo buyer sending an order to another seller, on the device stand-in.
    /// </summary>
    public class ChangeSellerTests
    {
        private static readonly Guid RejectedOrderId = new Guid("05191e5f-c90e-53a9-b416-31e67451cc9e");

        /// <summary>The order the server holds under the tracking number the screen shows.</summary>
        private static Invoice Posted(AppSession session, string screen)
        {
            // Single below throws unless exactly one server invoice carries the number read here,
            // so a screen without a tracking number fails the test.
            var referenceId = Regex.Match(screen, "شماره پیگیری سفارش: (\\d+)").Groups[1].Value;
            return AnsweredOrderTests.Server<Invoice[]>(session, "invoices/allinvoices/0").Single(i => i.InvoiceReferenceId == referenceId);
        }

        [Fact]
        public void RejectedOrder_SentToAnotherSeller_ClosesTheOldOne_AndPostsANewOneWithTheSameItems()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog 1");
            // Opening the first search result, the rejected order, must offer choosing another
            // seller.
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"انتخاب فروشنده‌ای دیگر\"", session.Run("pick searchresults_list 1"));
            Assert.Contains("title: انتخاب فروشنده", session.Run("tap InvoiceDetailApplyChangesButton"));
            session.Run("pick spinnerSelectSeller 0");
            session.Run("tap selectBuyerLocationButton");
            // Seller 0 and the confirmed location lead back to the order, whose button now offers
            // cancelling the old order and sending to the new seller.
            var screen = session.Run("tap register_shopping_button");
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"کنسل نمودن سفارش قبل و ارسال برای فروشنده‌ی جدید\"", screen);
            session.Run("type InvoiceDetailAddingDescription لطفا امروز ارسال شود");
            screen = session.Run("tap InvoiceDetailApplyChangesButton");

            Assert.Contains("سفارش شما با موفقیت برای فروشنده‌ی جدید ارسال گردید.", screen);
            // The old order ends closed after rejection rather than rejected by the buyer.
            Assert.Equal(InvoiceState.RejectedBySellerAndClosed, AnsweredOrderTests.Order(session, RejectedOrderId).State);
            var posted = Posted(session, screen);
            Assert.NotEqual(RejectedOrderId, posted.InvoiceId);
            // The new order has its own id, state New and seller 0's id; the tuple checks state
            // and seller in one assertion.
            Assert.Equal((InvoiceState.New, SelectProductTests.SellerId), (posted.InvoiceState, posted.SellerId));
            var order = AnsweredOrderTests.Order(session, posted.InvoiceId);
            Assert.Equal(new[] { "چای", "شکر" }, order.Products);
            // The typed description becomes the new order's only comment.
            Assert.Equal("لطفا امروز ارسال شود", order.Comments.Single().CommentText);
        }

        [Fact]
        public void OpenOrder_TheSameSellerKeepsIt_AnotherSellerCancelsItWithTheOldOneAndGetsItAnew()
        {
            using var session = AnsweredOrderTests.OpenEditedOrder(out _);
            session.Run("dialog 1");
            session.Run("tap EditBuyerButton");
            // Seller index 1 counts as the same seller here, so the button offers only confirming
            // the requested changes.
            session.Run("pick spinnerSelectSeller 1");
            var screen = session.Run("tap selectBuyerLocationButton");
            Assert.Contains("InvoiceDetailApplyChangesButton Button \"تایید تغییرات درخواستی\"", screen);
            session.Run("dialog 1");

            session.Run("tap EditBuyerButton");
            // Seller index 0 is a different seller, so confirming now cancels the open order and
            // posts a new one.
            session.Run("pick spinnerSelectSeller 0");
            Assert.Contains("کنسل نمودن سفارش قبل و ارسال برای فروشنده‌ی جدید", session.Run("tap selectBuyerLocationButton"));
            screen = session.Run("tap InvoiceDetailApplyChangesButton");

            Assert.Contains("سفارش قبلی با موفقیت کنسل شد.", screen);
            // Unlike the rejected order above, an open order cancelled this way ends
            // RejectedByBuyer.
            Assert.Equal(InvoiceState.RejectedByBuyer, AnsweredOrderTests.Order(session, AnsweredOrderTests.EditedOrderId).State);
            var posted = Posted(session, screen);
            Assert.Equal((InvoiceState.New, SelectProductTests.SellerId), (posted.InvoiceState, posted.SellerId));
            // The new order must hold four items.
            Assert.Equal(4, AnsweredOrderTests.Order(session, posted.InvoiceId).Products.Length);
        }
    }
}
