/*
 * Takes a new buyer through the pick-up point and seller steps. A point that no seller serves
 * keeps the buyer on the location screen, a served point lists the sellers in range, and the
 * picked seller is written to StaticHelper.SelectedInvoice. NewBuyer boots a server-backed session
 * from preset preferences, and the last test runs the view model without any screen.
 */
using System;
using System.Collections.Generic;
using calrirel.Core;
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    public class SelectLocationAndSellerTests
    {
        [Fact]
        public void ConfirmedPoint_ListsTheNearSellersNearestFirst_AndThePickedSellerLandsOnTheOrder()
        {
            using var session = NewBuyer(out var screen);
            Assert.Contains("title: تعیین محل دریافت سفارش", screen);

            // Taps the map and then confirms with the marker. This point is outside every seller's
            // range, so the step does not advance.
            session.Run("map 35.80 51.50");
            screen = session.Run("marker BuyerLocation");
            Assert.Contains("متاسفانه هیچ سوپر مارکت فعالی به این نقطه خدمات نمی دهد.", screen);
            Assert.Contains("title: تعیین محل دریافت سفارش", screen);

            session.Run("dialog 1");
            session.Run("map 35.7450 51.3990");
            screen = session.Run("marker BuyerLocation");
            Assert.Contains("title: انتخاب فروشنده", screen);
            // The confirmed marker is shown rounded to three decimals.
            Assert.Contains("marker 35.745,51.399 BuyerLocation", screen);
            // Six sellers in distance order; the farther seller checked on the next line must be
            // left out.
            Assert.Contains("spinnerSelectSeller MvxAppCompatSpinner *[0] آفتاب | [1] ستاره | [2] پردیس | [3] باران | [4] نیکان | [5] مهر\n", screen);
            Assert.DoesNotContain("البرز", screen);

            // Back returns to the location step, and confirming the marker again reopens the
            // seller step for the pick.
            Assert.Contains("title: تعیین محل دریافت سفارش", session.Run("back"));
            session.Run("marker BuyerLocation");
            session.Run("pick spinnerSelectSeller 1");
            session.Run("tap selectBuyerLocationButton");
            Assert.Equal("ستاره", StaticHelper.SelectedInvoice.Seller.SellerNickName);
            // Both the seller object and its id field are set on the order.
            Assert.Equal(StaticHelper.SelectedInvoice.Seller.SellerId, StaticHelper.SelectedInvoice.SellerId);
        }

        [Fact]
        public void LeftOnTheSellerStep_TheNextNewOrderFollowsTheGpsFix()
        {
            using var session = NewBuyer(out _);
            session.Run("map 35.7450 51.3990");
            session.Run("marker BuyerLocation");
            session.Run("tap home");
            // Menu entry 0 starts a new order on the location step, and a fresh GPS fix moves the
            // camera to it.
            Assert.Contains("title: تعیین محل دریافت سفارش", session.Run("pick menu_list 0"));
            Assert.Contains("camera 35.746,51.401 ", session.Run("location 35.7460 51.4010"));
        }

        /// <summary>A verified buyer without orders: the app opens on the new order.</summary>
        private static AppSession NewBuyer(out string screen)
        {
            // Preferences are written before Boot so that the app starts as a verified buyer; the
            // random buyer id has no orders on the server.
            var session = AppSession.ServerOnly();
            session.WritePreferences(new Dictionary<string, object>
            {
                ["firstStart"] = false,
                ["isMobileNumberEntered"] = true,
                ["isMobileNumberVerified"] = true,
                ["mobileNumber"] = "09121111111",
                ["buyerid"] = Guid.NewGuid().ToString()
            });
            screen = session.Boot();
            return session;
        }

        [Fact]
        public void SellerButton_WithNoSellerChosen_StaysOnTheSellerStep()
        {
            TestSetup.Start();
            StaticHelper.SelectedInvoice.BuyerArrivalLocation = new Location(35.7450, 51.3990);
            var viewModel = Mvx.IocConstruct<SelectLocationAndSellerViewModel>();

            // No seller was chosen, so the command must keep the seller mode and leave SellerId
            // empty.
            viewModel.GoToProductSelection.Execute();

            Assert.Equal(SelectSellerViewMode.SelectingSeller, viewModel.SelectSellerViewMode);
            Assert.Equal(Guid.Empty, StaticHelper.SelectedInvoice.SellerId);
        }
    }
}
