/*
 * Checks Core rules directly, with TestSetup started for each test. The rules covered are
 * great-circle distance, phone number validation, invoice search over dates and states, the
 * neighbour values of a report element, and buyer search. ListInvoiceRepository feeds the search
 * from an in-memory list, so its filtering and ordering can be checked on fixed data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Repositories;
using calrirel.Core.Services.Data;
using calrirel.Core.ViewModel;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    public class CoreRulesTests
    {
        public CoreRulesTests()
        {
            TestSetup.Start();
        }

        [Fact]
        public void DistanceInMetres_MeasuresGreatCircleAndDecidesTheThousandMetreArea()
        {
            var buyer = new Location { Latitude = 35.744778, Longitude = 51.398953 };
            Assert.Equal(0, SellerRepository.DistanceInMetres(buyer, buyer));
            // One degree of latitude measures about 111.2 km, hence the range from 111000 to
            // 111300.
            Assert.InRange(SellerRepository.DistanceInMetres(buyer, new Location { Latitude = 36.744778, Longitude = 51.398953 }), 111000, 111300);
            // Latitude steps of 0.0089 and 0.0091 degrees give about 990 m and 1012 m, one on each
            // side of the 1000 m limit.
            Assert.True(SellerRepository.DistanceInMetres(buyer, new Location { Latitude = 35.753678, Longitude = 51.398953 }) <= 1000);
            Assert.True(SellerRepository.DistanceInMetres(buyer, new Location { Latitude = 35.753878, Longitude = 51.398953 }) > 1000);
        }

        [Fact]
        public void VerificationPhoneNumber_BadIsRejectedWithMessage_GoodPasses()
        {
            var viewModel = Mvx.IocConstruct<VerificationViewModel>();
            viewModel.Start();
            TestSetup.WaitUntil(() => viewModel.SelectedBuyer != null);
            // A ten-digit number starting with 08 is refused, and its message is stored under the
            // PhoneNumber key; the eleven-digit 09 number clears every error.
            viewModel.PhoneNumber = "0812345678";
            viewModel.SmsVerficationCommand.Execute();
            Assert.True(viewModel.InputHaveError);
            Assert.Equal("لطفا شماره موبایل را صحیح وارد نمایید", viewModel.Errors["PhoneNumber"]);

            viewModel.PhoneNumber = "09121234567";
            viewModel.SmsVerficationCommand.Execute();
            Assert.False(viewModel.InputHaveError);
            Assert.Empty(viewModel.Errors);
        }

        [Fact]
        public async Task InvoiceSearch_KeepsListedStatesWithinInclusiveDays_NewestFirst()
        {
            // From a fixed noon, the invoices fall at 23:00 the same day, at noon the day before,
            // at noon the same day with state Received, and three days before.
            var day = new DateTime(2026, 5, 10, 12, 0, 0);
            var repository = new ListInvoiceRepository(
                new Invoice { InvoiceState = InvoiceState.New, InvoiceDateTime = day.AddHours(11) },
                new Invoice { InvoiceState = InvoiceState.New, InvoiceDateTime = day.AddDays(-1) },
                new Invoice { InvoiceState = InvoiceState.Received, InvoiceDateTime = day },
                new Invoice { InvoiceState = InvoiceState.AcceptedBySeller, InvoiceDateTime = day.AddDays(-3) });
            var service = new InvoiceDataService(repository, null);

            // The range runs from midnight a day before to midnight of the day itself. The 23:00
            // invoice still counts, so the end day is taken whole. Received is not listed, and the
            // three-day-old invoice is out of range.
            var found = (await service.SearchInvoice(day.Date.AddDays(-1), day.Date, new List<InvoiceState> { InvoiceState.New, InvoiceState.AcceptedBySeller })).ToList();

            // Only the two New invoices remain, newest first.
            Assert.Equal(new[] { day.AddHours(11), day.AddDays(-1) }, found.Select(i => i.InvoiceDateTime));
            // An empty state list finds nothing.
            Assert.Empty(await service.SearchInvoice(new List<InvoiceState>()));
        }

        [Fact]
        public void ReportElementNeighbours_AreEmptyAtTheEndsOfTheirLists()
        {
            // Both sections start at index 0. The first therefore has no title above, and the
            // second's value below comes from the second title's list at that index, which is 12.
            var element = new ReportElement
            {
                FirstSectionValueTitles = new List<string> { "روزانه", "هفتگی", "ماهیانه" },
                FirstSectionValues = new List<string> { "10", "70", "300" },
                SecondSectionValueTitles = new List<string> { "هم محلی ها", "کل همکاران" },
                SecondSectionValues = new List<List<string>> { new List<string> { "20", "140", "600" }, new List<string> { "12", "84", "360" } }
            };

            Assert.Equal("", element.FirstSectionUpAlternativeTitle);
            Assert.Equal("هفتگی", element.FirstSectionDownAlternativeTitle);
            Assert.Equal("", element.SecondSectionUpSelectedItemValue);
            Assert.Equal("12", element.SecondSectionSelectedDownItemValue);

            // Index 2 is the first section's last title, so nothing lies below it. With the second
            // section at index 1, the value above is the first title's list at index 2, which is
            // 600.
            element.FirstSectionSelectedItemIndex = 2;
            element.SecondSectionSelectedItemIndex = 1;
            Assert.Equal("ماهیانه", element.FirstSectionSelectedItemTitle);
            Assert.Equal("", element.FirstSectionDownAlternativeTitle);
            Assert.Equal("600", element.SecondSectionUpSelectedItemValue);
            Assert.Equal("", element.SecondSectionSelectedDownItemValue);
        }

        [Fact]
        public void BuyerSearch_BeforeAnyBuyerIsSelected_Answers()
        {
            var search = Mvx.Resolve<IBuyerDataService>().SearchBuyer("demouser");
            // The timeout makes a hanging search fail the test instead of blocking it.
            Assert.True(search.Wait(5000));
            Assert.Equal("09120000000", search.Result.PhoneNumber);
        }

        /// <summary>
        /// An in-memory repository: both list reads return the given invoices, and every other
        /// member throws, so any unexpected call fails the test.
        /// </summary>
        private class ListInvoiceRepository : IInvoiceRepository
        {
            private readonly List<Invoice> _invoices;
            public ListInvoiceRepository(params Invoice[] invoices) { _invoices = invoices.ToList(); }
            public Task<IEnumerable<Invoice>> GetAllInvoces() => Task.FromResult<IEnumerable<Invoice>>(_invoices);
            public Task<IEnumerable<Invoice>> GetAllInvocesWithOutLoadingProducts() => GetAllInvoces();
            public Task<Invoice> GetInvoiceDetails(Guid InvoiceId) => throw new NotSupportedException();
            public Task<bool> AddInvoice(Invoice invoice) => throw new NotSupportedException();
            public Task<bool> Update(Invoice invoice) => throw new NotSupportedException();
            public Task<Dictionary<InvoiceState, int>> GetInvoicesCounts() => throw new NotSupportedException();
            public Task<Guid> GetNewId() => throw new NotSupportedException();
            public Task<string> GetNewReferenceId() => throw new NotSupportedException();
        }
    }
}
