/*
 * Exercises the shopping-list screen: adding items from tags or typed fields, editing, deleting,
 * refusing duplicates and handing the list to the order-details screen. OpenShoppingList, also
 * used by SendOrderTests, sets the seller the way the seller screen does and navigates to
 * SelectProductViewModel on the UI context. List cuts the selected-products part out of a screen
 * dump, so index checks ignore other numbered widgets. Rows are numbered from the newest item, so
 * the item added last is [0].
 */
using System;
using System.Linq;
using Android.App;
using calrirel.Core;
using calrirel.Core.Contracts.Services;
using calrirel.Core.ViewModel;
using MvvmCross;
using MvvmCross.Navigation;
using Xunit;

namespace calrirel.Tests
{
    public class SelectProductTests
    {
        /// <summary>
        /// The seller placed on the order; SendOrderTests checks that the posted order carries this
        /// id.
        /// </summary>
        public static readonly Guid SellerId = new Guid("fa7752db-179d-5905-922e-f7a288691d30");

        /// <summary>
        /// The demo buyer on the device, past the start's alert, with a seller chosen as the seller
        /// screen chooses it (StaticHelper, then navigation): the shopping-list screen is shown.
        /// </summary>
        internal static AppSession OpenShoppingList(out string screen)
        {
            var session = AppSession.AsDemoBuyer();
            // Polls up to 20 times, 100 ms each, for the start's alert, then closes it on the next
            // line.
            for (var i = 0; i < 20 && Dialog.Showing.Count == 0; i++)
                session.Run("wait 100");
            session.Run("dialog 1");
            // Runs on the UI context. The three seller fields are set before Navigate, so the
            // product screen finds the seller when it loads. The test does not await this async
            // lambda; the wait that follows lets it finish.
            Application.SynchronizationContext.Post(async _ =>
            {
                var seller = await Mvx.Resolve<ISellerDataService>().GetSellerById(SellerId);
                StaticHelper.SelectedSeller = seller;
                StaticHelper.SelectedInvoice.Seller = seller;
                StaticHelper.SelectedInvoice.SellerId = seller.SellerId;
                await Mvx.Resolve<IMvxNavigationService>().Navigate<SelectProductViewModel>();
            }, null);
            screen = session.Run("wait 100");
            return session;
        }

        /// <summary>The rows of the selected-products list on the screen.</summary>
        private static string List(string screen)
        {
            // Both markers must be on the screen; otherwise IndexOf returns -1 and Substring
            // throws.
            var start = screen.IndexOf("recyclerView MvxRecyclerView");
            return screen.Substring(start, screen.IndexOf("drawer (closed)") - start);
        }

        [Fact]
        public void ShoppingList_AddsTwoItems_EditsAndRemovesOne_RefusesADuplicate_AndTheOrderGetsWhatItShows()
        {
            using var session = OpenShoppingList(out var screen);
            Assert.Contains("title: ایجاد لیست خرید", screen);
            Assert.Contains("tag_group TagView [0] شیر", screen);

            // Two picks of tag 0 fill the form with the milk item that is registered next.
            session.Run("pick tag_group 0");
            session.Run("pick tag_group 0");
            screen = session.Run("tap register_shopping_button");
            Assert.Contains("progress: محصول به لیست خرید افزوده شد", screen);
            Assert.Contains("[0] شیر | آوا | ۱ | عدد | 28000 تومان", screen);
            // With the form empty again, the same button now closes the list instead of adding.
            Assert.Contains("register_shopping_button Button \"بستن لیست خرید و ادامه\"", screen);

            session.Run("type product_name_autocomplete سیب زمینی");
            session.Run("type brand_name_autocomplete دشت");
            screen = session.Run("type product_unit_number_picker کیلو");
            // Once a product is typed, the button switches back to adding.
            Assert.Contains("register_shopping_button Button \"افزودن کالا به لیست خرید\"", screen);
            screen = session.Run("tap register_shopping_button");
            // A typed item with no known price shows the unknown-price text and goes to the top.
            Assert.Contains("[0] سیب زمینی | دشت | ۱ | کیلو | نامشخص", screen);

            session.Run("type product_name_autocomplete شیر");
            session.Run("type brand_name_autocomplete آوا");
            screen = session.Run("tap register_shopping_button");
            // Same name and brand as the milk row, so it is refused with an alert and no third row
            // appears.
            Assert.Contains("محصولی با این مشخصات قبلا وارد شده است!", screen);
            Assert.DoesNotContain("[2]", List(screen));
            session.Run("dialog 1");

            // Edit on the top row loads the potato into the form and relabels the button.
            screen = session.Run("tap edit_product_button");
            Assert.Contains("product_name_autocomplete AutoCompleteTextView \"سیب زمینی\"", screen);
            Assert.Contains("register_shopping_button Button \"ثبت ویرایش\"", screen);
            session.Run("type product_count_number_picker 3");
            screen = session.Run("tap register_shopping_button");
            Assert.Contains("[0] سیب زمینی | دشت | ۳ | کیلو | نامشخص", screen);

            Assert.Contains("آیا از حذف محصول اطمینان دارید؟", session.Run("tap delete_product_button"));
            screen = session.Run("dialog بله");
            // After the delete is confirmed, only the milk row remains.
            Assert.Contains("[0] شیر | آوا | ۱ | عدد | 28000 تومان", screen);
            Assert.DoesNotContain("[1]", List(screen));

            // The empty form's button moves on to order details, which lists the single product.
            // That product is also set on StaticHelper.SelectedInvoice with its name, brand,
            // count, unit and price.
            screen = session.Run("tap register_shopping_button");
            Assert.Contains("title: جزئیات سفارش", screen);
            Assert.Contains("[0] ‏۱ | شیر | آوا | ۱ | عدد | 28000 تومان", screen);
            var product = Assert.Single(StaticHelper.SelectedInvoice.Products);
            Assert.Equal(("شیر", "آوا", 1.0, "عدد", 28000.0), (product.ProductName, product.BrandName, product.Count, product.Unit, product.Price));
        }

        [Fact]
        public void CountField_OffersTheCounts_AndPickingOneMovesOnToTheUnit()
        {
            using var session = OpenShoppingList(out _);
            session.Run("pick tag_group 0");
            session.Run("pick tag_group 0");
            // Tapping the count field opens its suggestions; the unit field shows none yet.
            var screen = session.Run("tap product_count_number_picker");
            Assert.Contains("product_count_number_picker AutoCompleteTextView \"1\"  suggestions: [0] 1 | [1] 2 | [2] 3 |", screen);
            Assert.Contains("product_unit_number_picker AutoCompleteTextView \"عدد\"\n", screen);

            // Index 2 is count 3; picking it opens the unit suggestions.
            screen = session.Run("pick product_count_number_picker 2");
            Assert.Contains("product_unit_number_picker AutoCompleteTextView \"عدد\"  suggestions: [0] عدد | [1] کیلو", screen);
            Assert.Contains("[0] شیر | آوا | ۳ | عدد | ", session.Run("tap register_shopping_button"));
        }

        [Fact]
        public void AnItemRemovedWhileBeingEdited_IsSavedAnew_AndAnUnreadableCountIsReported()
        {
            using var session = OpenShoppingList(out _);
            session.Run("pick tag_group 0");
            session.Run("pick tag_group 0");
            session.Run("tap register_shopping_button");
            session.Run("type product_name_autocomplete نان لواش");
            session.Run("tap register_shopping_button");

            // The item under edit is deleted before it is saved, and saving then adds it again at
            // the top with count 3.
            session.Run("tap edit_product_button");
            session.Run("tap delete_product_button");
            session.Run("dialog بله");
            session.Run("type product_count_number_picker 3");
            var screen = List(session.Run("tap register_shopping_button"));
            Assert.Contains("[0] نان لواش | ۳ | عدد | 5000 تومان", screen);
            Assert.Contains("[1] شیر | آوا | ۱ | عدد | 28000 تومان", screen);
            Assert.DoesNotContain("[2]", screen);

            session.Run("tap edit_product_button");
            // An empty count can't be read, so saving reports the general error message.
            session.Run("type product_count_number_picker");
            Assert.Contains("خطایی رخ داده است.", session.Run("tap register_shopping_button"));
        }
    }
}
