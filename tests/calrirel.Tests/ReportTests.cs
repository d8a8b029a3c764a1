/*
 * Opens the account report on a booted phone as the demo buyer with a seller chosen, and checks
 * its cards and credit. It then taps each section's down button until the section can go no
 * further, at which point a tap plays no animation.
 */
using System;
using System.Threading.Tasks;
using calrirel.Core;
using calrirel.Core.Contracts.Services;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// A seller id the server knows; the report must show this seller's nickname and credit.
        /// </summary>
        private static readonly Guid Pardis = new Guid("eb8c8246-d410-5148-b2be-e7d95292eb92");

        [Fact]
        public async Task Report_ShowsTheChosenSellersCardsAndCredit_AndStepsBothSectionsWithinTheirBounds()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog 1");
            // As the seller step of a new order leaves it.
            StaticHelper.SelectedSeller = await Mvx.Resolve<ISellerDataService>().GetSellerById(Pardis);
            session.Run("tap home");

            // Menu entry 8 is the report.
            var screen = session.Run("pick menu_list 8");
            Assert.Contains("title: گزارش حساب", screen);
            Assert.Contains("report_seller_nick_name TextView \"پردیس\"", screen);
            Assert.Contains("report_credit TextView \"415000\"", screen);
            Assert.Contains("[0] تعداد سفارشات | روزانه | هفتگی | 70 | ماهیانه |", screen);
            Assert.Contains("[1] تعداد سفارشات موفق | روزانه | هفتگی | 35 | ماهیانه |", screen);

            // One tap moves the first section a step and plays its animation.
            screen = session.Run("tap first_section_down");
            Assert.Contains("[0] تعداد سفارشات | هفتگی | ماهیانه | 300 | سالانه |", screen);
            Assert.Contains("animation: FirstSectionSaleReturn 2130968595", screen);

            // Three more taps reach the end of the first section, and the last of them plays no
            // animation.
            session.Run("tap first_section_down");
            session.Run("tap first_section_down");
            screen = session.Run("tap first_section_down");
            Assert.Contains("[0] تعداد سفارشات | سالانه | کل | 10000 | هم محلی ها", screen);
            Assert.DoesNotContain("animation:", screen);

            screen = session.Run("tap second_section_down");
            Assert.Contains("[0] تعداد سفارشات | سالانه | کل | 10000 | هم گروهیان | 15000 | کل همکاران | 12000", screen);
            Assert.Contains("animation: SecondSectionSale 2130968595", screen);
            // The second section is at its bound, so the values stay the same and no animation
            // plays.
            screen = session.Run("tap second_section_down");
            Assert.Contains("| هم گروهیان | 15000 | کل همکاران | 12000", screen);
            Assert.DoesNotContain("animation:", screen);
        }
    }
}
