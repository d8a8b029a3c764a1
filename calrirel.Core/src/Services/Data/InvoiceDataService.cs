/*
 * Passes invoice calls through to the invoice repository. Each search fetches the full invoice
 * list and filters it in memory with LINQ. The filters are deferred, so they run when the caller
 * enumerates the result, and the state list and dates are read at that time. Date ranges compare
 * calendar days only, which makes both ends inclusive. Date-based results come back newest first.
 */
using System;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class InvoiceDataService : IInvoiceDataService
    {
        private readonly IInvoiceRepository _InvoiceRepository;
        private readonly ISellerRepository _SellerRepository;

        public InvoiceDataService(IInvoiceRepository InvoiceRepository, ISellerRepository SellerRepository)
        {
            _InvoiceRepository = InvoiceRepository;
            _SellerRepository = SellerRepository;
        }

        public async Task<Invoice> GetInvoiceDetails(Guid InvoiceId)
        {
            return await _InvoiceRepository.GetInvoiceDetails(InvoiceId);
        }

        public async Task<bool> AddInvoice(Invoice Invoice)
        {
            return await _InvoiceRepository.AddInvoice(Invoice);
        }

        public async Task<IEnumerable<Invoice>> SearchInvoice(Guid Seller)
        {
            // Keeps invoices whose SellerId equals the argument. Passing Guid.Empty matches
            // invoices that have an empty seller id.
            return (await _InvoiceRepository.GetAllInvoces()).Where(i => i.SellerId == Seller);
        }

        public async Task<IEnumerable<Invoice>> SearchInvoice(DateTime StartDate, DateTime EndDate)
        {
            // Only the date parts are compared. For example, a start of 3 Jan 15:00 and an end of
            // 5 Jan 09:00 cover every invoice from 3 Jan 00:00 through 5 Jan 23:59. A start later
            // than the end gives an empty result.
            return (await _InvoiceRepository.GetAllInvoces()).Where(i => i.InvoiceDateTime.Date >= StartDate.Date && i.InvoiceDateTime.Date <= EndDate.Date)
                                                 .OrderByDescending(i => i.InvoiceDateTime);
        }

        public async Task<IEnumerable<Invoice>> SearchInvoice(List<InvoiceState> StatesList)
        {
            // IndexOf >= 0 is a membership test, so an empty state list matches no invoices.
            return (await _InvoiceRepository.GetAllInvoces()).Where(i => StatesList.IndexOf(i.InvoiceState) >= 0);
        }

        public async Task<IEnumerable<Invoice>> SearchInvoice(DateTime StartDate, DateTime EndDate, List<InvoiceState> StatesList)
        {
            var result = (await _InvoiceRepository.GetAllInvoces()).Where(i => StatesList.IndexOf(i.InvoiceState) >= 0 &&
                                                                               i.InvoiceDateTime.Date >= StartDate.Date && i.InvoiceDateTime.Date <= EndDate.Date)
                                                 .OrderByDescending(i => i.InvoiceDateTime);
            return result;
        }

        /// <summary>
        /// Uses the repository's invoice list that skips loading products.
        /// </summary>
        public async Task<IEnumerable<Invoice>> SearchInvoiceWithOutLoadingProducts(DateTime StartDate, DateTime EndDate, List<InvoiceState> StatesList)
        {
            // Both sides are converted to UTC before taking the date, so days split at UTC
            // midnight. Local and Unspecified kinds are treated as local time. For example, at
            // UTC+3:30 an invoice at 01:00 local on 4 Jan falls on 3 Jan.
            var result = (await _InvoiceRepository.GetAllInvocesWithOutLoadingProducts()).Where(i => StatesList.IndexOf(i.InvoiceState) >= 0 &&
                                                                               i.InvoiceDateTime.ToUniversalTime().Date >= StartDate.ToUniversalTime().Date && i.InvoiceDateTime.ToUniversalTime().Date <= EndDate.ToUniversalTime().Date)
                                                 .OrderByDescending(i => i.InvoiceDateTime);
            return result;
        }

        public async Task<Guid> GetNewId()
        {
            return await _InvoiceRepository.GetNewId();
        }

        public async Task<bool> UpdateInvoice(Invoice Invoice)
        {
            return await _InvoiceRepository.Update(Invoice);
        }

        public async Task<Dictionary<InvoiceState, int>> GetInvoicesCounts()
        {
            return await _InvoiceRepository.GetInvoicesCounts();
        }

        public async Task<string> GetNewReferenceId()
        {
            return await _InvoiceRepository.GetNewReferenceId();
        }
    }
}
