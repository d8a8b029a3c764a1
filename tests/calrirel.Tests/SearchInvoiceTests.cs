/*
 * Drives the demo buyer's order-search screens through AppSession commands and checks both the
 * screen text and the shared StaticHelper state. Rows pulls order rows out of a screen dump, and
 * AssertOpened checks that a picked row became both the selected invoice and the shown details
 * fragment. Most tests start a fresh demo session, close the start dialog and open the filter card
 * before acting. The last test builds the view model on its own after TestSetup.Start. Two tests
 * post work to the UI synchronization context and then run "wait 0", so that work has run before
 * the screen is read.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Widget;
using calrirel.Core;
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using calrirel.Droid;
using calrirel.Droid.Activities;
using calrirel.Droid.Views;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    /// <summary>
    /// Finding orders: the order lists, their filters, the search results and opening an order,
    /// as the demo buyer on the device stand-in.
    /// </summary>
    public class SearchInvoiceTests
    {
        /// <summary>"tracking number | state" of each order row on the screen.</summary>
        private static string[] Rows(string screen)
        {
            // Multiline match: a row line is indented and has a bracketed index, then the tracking
            // number, then the state up to the next pipe. For example, "  [0] 100102 | X | more"
            // yields "100102 | X"; the lazy state group stops before the space ahead of the pipe.
            return Regex.Matches(screen, @"(?m)^ +\[\d+\] (\d+ \| [^|]+?) \|").Select(m => m.Groups[1].Value).ToArray();
        }

        private static void AssertOpened(AppSession session, string referenceId, int products)
        {
            // The shared selection is checked first, then the screen. The cast fails unless the
            // top activity is MainActivity, and the IsType checks fail if the content frame holds
            // any other fragment or view model.
            Assert.Equal(referenceId, StaticHelper.SelectedInvoice.InvoiceReferenceId);
            Assert.Equal(products, StaticHelper.SelectedInvoice.Products.Count);
            var shown = ((MainActivity)session.Phone.Top).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            Assert.IsType<InvoiceDetailViewModel>(Assert.IsType<InvoiceDetailsFragment>(shown).ViewModel);
        }

        [Fact]
        public void DemoBuyer_StartsOnTheOrdersNeedingAction_TheReferenceFilterNarrowsThem_AndARowOpensWithItsProducts()
        {
            using var session = AppSession.AsDemoBuyer();
            var screen = session.Phone.Screen();
            // The opening screen reports three orders needing action, and the list holds exactly
            // those three rows, in this order.
            Assert.Contains("۳ سفارشِ نیازمند به رسیدگی موجود می باشد", screen);
            Assert.Contains("title: سفارشات نیازمند به رسیدگی", screen);
            Assert.Equal(new[] { "100102 | ویرایش شده توسط فروشنده", "100103 | کنسل شده توسط فروشنده", "100104 | منقضی شده توسط فروشنده" }, Rows(screen));

            // Closes the start dialog by its button text; the filter card stays hidden until its
            // toggle is tapped.
            session.Run("dialog تایید");
            session.Run("tap show_extendable_filter_card");
            // A partial reference id keeps only the matching row; clearing the field on the next
            // line brings all three back.
            Assert.Equal(new[] { "100103 | کنسل شده توسط فروشنده" }, Rows(session.Run("type ReferenceId 103")));
            Assert.Equal(3, Rows(session.Run("type ReferenceId")).Length);

            // Index 0 is 100102, the first row listed, which opens with its four products.
            session.Run("pick searchresults_list 0");
            AssertOpened(session, "100102", 4);
        }

        [Fact]
        public void StatusTag_AddsItsOrders_TheSearchListsThatStatus_AndTheMenuEntryKeepsItsOwnStates()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog تایید");
            // Back leaves the starting list so that menu entry 1 can be picked; that entry opens
            // the search screen with its own states.
            session.Run("back");
            session.Run("pick menu_list 1");
            session.Run("tap show_extendable_filter_card");

            // Status tag 3 adds the in-transit order 100101 to the rows shown.
            Assert.Contains("100101 | در حال ارسال", Rows(session.Run("pick StatusTagGroup 3")));
            // Picking the tag must leave the menu entry's own state list as it was.
            Assert.Equal(new[] { InvoiceState.EditedBySeller, InvoiceState.ExpiredBySeller, InvoiceState.RejectedBySeller },
                MenuViewModel._MenuItems[1].Parameters.InvoiceStates);

            // The search button then lists only the tagged status, under the search-results title.
            var screen = session.Run("tap search_button");
            Assert.Contains("title: نتایج جستجو", screen);
            Assert.Equal(new[] { "100101 | در حال ارسال" }, Rows(screen));
            session.Run("pick searchresults_list 0");
            AssertOpened(session, "100101", 3);
        }

        [Fact]
        public void ReferenceIdTypedFasterThanTheRowsLoad_KeepsTheMatchingRow()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog تایید");
            session.Run("tap show_extendable_filter_card");
            var field = session.Phone.Top.FindViewById<EditText>(Resource.Id.ReferenceId);

            // Three keystrokes in one turn of the UI thread, before any row's products are back.
            Application.SynchronizationContext.Post(_ => { field.Text = "1"; field.Text = "10"; field.Text = "103"; }, null);
            // The filter must end on the last text, 103, and must not crash while the rows'
            // products are still loading.
            var screen = session.Run("wait 0");

            Assert.DoesNotContain("!! crash", screen);
            Assert.Equal(new[] { "100103 | کنسل شده توسط فروشنده" }, Rows(screen));
        }

        [Fact]
        public void SearchButton_UsesTheTimeRangePickedAfterItWasBound()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog تایید");
            session.Run("tap show_extendable_filter_card");
            var shown = ((MainActivity)session.Phone.Top).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
            // A bound button holds the command it read when it was bound.
            var search = ((SearchInvoiceFragment)shown).ViewModel.SearchCommand;

            // The time range is picked after the command was read, so the held command must still
            // see the new range.
            session.Run("pick HowLongTagGroup 0");
            // Runs the command on the UI context, as a tap would.
            Application.SynchronizationContext.Post(_ => search.Execute(), null);

            Assert.Contains("title: نتایج جستجو", session.Run("wait 0"));
            // A start date inside the last hour shows that the picked range reached the search
            // parameters.
            Assert.True(StaticHelper.SearchParameters.InvoiceStartDate > DateTime.UtcNow.AddHours(-1));
        }

        [Fact]
        public void ARowWhoseProductsHaveNotLoaded_AsksToWaitInsteadOfOpening()
        {
            TestSetup.Start();
            // Built by the IoC container with the TestSetup services; no screen is involved.
            var viewModel = Mvx.IocConstruct<SearchInvoiceViewModel>();
            // Clears anything recorded during construction, so only the command's message is
            // checked.
            TestSetup.Dialogs.Messages.Clear();

            viewModel.ShowInvoiceDetailsCommand.Execute(new InvoiceWrap(new Invoice { InvoiceReferenceId = "100102" }));

            Assert.Equal(new[] { "لطفا جهت بارگذاری کامل محصولات اندکی صبر کنید" }, TestSetup.Dialogs.Messages);
            // No invoice was selected: the reference id left by ResetSession is untouched.
            Assert.Null(StaticHelper.SelectedInvoice.InvoiceReferenceId);
        }
    }
}
