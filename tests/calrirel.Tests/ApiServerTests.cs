/*
 * Drives Core's invoice services and the verification view model, resolved through MvvmCross,
 * against an in-process server that each test instance starts and stops. The field initializer
 * starts the server before the constructor runs TestSetup. The constructor then sets shared
 * StaticHelper state: the demo buyer as the selected buyer, and the invoice refresh flag off. The
 * order test posts an invoice, finds it by search, reads its products, edits its state and checks
 * that its stored hash changes. The verification test sends a wrong code through the two-step SMS
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calrirel.Core;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Repositories;
using calrirel.Core.ViewModel;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    /// <summary>
    /// Core's data services, as App registers them, against the stand-in server started in-process.
    /// </summary>
    public class ApiServerTests : IDisposable
    {
        /// <summary>
        /// Runs before the constructor body, so the server is already listening and
        /// CALRIREL_API_URI names its port when TestSetup.Start runs. xUnit builds a new instance
        /// for each test, so each test gets its own port and its own temporary data folder.
        /// </summary>
        private readonly AppSession _session = AppSession.ServerOnly();

        public ApiServerTests()
        {
            TestSetup.Start();
            // StaticHelper is static, so this buyer and the flag below stay set for everything
            // resolved afterwards, including the services the tests call.
            StaticHelper.SelectedBuyer = new Buyer { BuyerId = AppSession.DemoBuyerId, PhoneNumber = "09120000000" };
            // The invoice repository would otherwise start a background load that races the test's own.
            StaticHelper.NeedGetInvoicesUpdateFromServer = false;
        }

        public void Dispose()
        {
            // Stops the server and deletes the session's data folder; an IOException from the
            // delete is swallowed.
            _session.Dispose();
        }

        [Fact]
        public async Task PostedOrder_ComesBackWithItsProducts_AndAnUpdateChangesItsHashAndState()
        {
            var invoices = Mvx.Resolve<IInvoiceDataService>();
            // First throws if the server lists no seller around this point, which fails the test
            // before any invoice is made.
            var seller = (await Mvx.Resolve<ISellerDataService>().GetSellersInArea(new Location(35.744778, 51.398953))).First();
            var invoice = new Invoice
            {
                InvoiceId = await invoices.GetNewId(),
                InvoiceReferenceId = await invoices.GetNewReferenceId(),
                InvoiceState = InvoiceState.New,
                InvoiceDateTime = DateTime.UtcNow,
                Seller = seller,
                Buyer = StaticHelper.SelectedBuyer,
                BuyerArrivalAddress = "خیابان آزمایش، پلاک ۱",
                Products = new List<Product>
                {
                    new Product { ProductName = "شیر", BrandName = "آوا", Unit = "عدد", Count = 2 },
                    new Product { ProductName = "نان لواش", Unit = "عدد", Count = 4 }
                }
            };
            Assert.NotEqual(Guid.Empty, invoice.InvoiceId);
            Assert.Matches("^[0-9]+$", invoice.InvoiceReferenceId);
            Assert.True(await invoices.AddInvoice(invoice));

            // Turned back on after the constructor switched it off, so this search fetches the
            // orders again and can see the one just posted.
            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
            var found = (await invoices.SearchInvoiceWithOutLoadingProducts(DateTime.UtcNow.AddDays(-1), DateTime.UtcNow, new List<InvoiceState> { InvoiceState.New }))
                .Single(i => i.InvoiceId == invoice.InvoiceId);
            Assert.Equal(invoice.InvoiceReferenceId, found.InvoiceReferenceId);
            Assert.Equal(seller.SellerName, found.Seller.SellerName);

            var details = await invoices.GetInvoiceDetails(invoice.InvoiceId);
            // Each product's string followed by a space and its count. The brandless bread line
            // has two spaces before 4, and the expected value keeps them.
            Assert.Equal(new[] { "شیر آوا 2", "نان لواش  4" }, details.Products.Select(p => p + " " + p.Count));

            // Cast to the concrete repository to reach GetAllInvoicesHash; the cast throws if App
            // registers another type.
            var repository = (InvoiceRepository)Mvx.Resolve<IInvoiceRepository>();
            // The hashes are keyed by invoice id, and the indexer throws if the new invoice is
            // missing.
            var hashBefore = (await repository.GetAllInvoicesHash())[invoice.InvoiceId];
            details.InvoiceState = InvoiceState.EditedByBuyer;
            Assert.True(await invoices.UpdateInvoice(details));
            Assert.NotEqual(hashBefore, (await repository.GetAllInvoicesHash())[invoice.InvoiceId]);

            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
            var edited = await invoices.SearchInvoiceWithOutLoadingProducts(DateTime.UtcNow.AddDays(-1), DateTime.UtcNow, new List<InvoiceState> { InvoiceState.EditedByBuyer });
            Assert.Contains(edited, i => i.InvoiceId == invoice.InvoiceId);
        }

        [Fact]
        public void WrongVerificationCode_IsRefused()
        {
            var viewModel = Mvx.IocConstruct<VerificationViewModel>();
            viewModel.Start();
            TestSetup.WaitUntil(() => viewModel.SelectedBuyer != null);
            viewModel.PhoneNumber = "09121234567";
            viewModel.SmsVerficationCommand.Execute();

            // The same command serves both steps; the mode set here makes the second Execute
            // submit the code instead of asking for an SMS.
            viewModel.VerificationViewMode = VerificationViewMode.SubmitVerificationCode;
            viewModel.VerificationCode = "0000";
            viewModel.SmsVerficationCommand.Execute();

            Assert.False(viewModel.IsVerificationCodeValid);
            Assert.Contains("کد وارد شده صحیح نیست. لطفا دوباره سعی کنید", TestSetup.Dialogs.Messages);
        }
    }
}
