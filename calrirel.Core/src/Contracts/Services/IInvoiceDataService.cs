/*
 * Declares async invoice access for view models: search overloads by seller, by state list, by
 * date range, or by date range and states together, plus a search that skips loading products,
 * invoice details, add, update, per-state counts and new ids.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IInvoiceDataService
    {
        Task<IEnumerable<Invoice>> SearchInvoice(Guid Seller);
        Task<IEnumerable<Invoice>> SearchInvoice(List<InvoiceState> StatesList);
        Task<IEnumerable<Invoice>> SearchInvoice(DateTime StartDate, DateTime EndDate);
        Task<IEnumerable<Invoice>> SearchInvoice(DateTime StartDate, DateTime EndDate, List<InvoiceState> StatesList);
        /// <summary>
        /// Takes the same filters as the date-and-state overload above, but does not load the
        /// products of each invoice.
        /// </summary>
        Task<IEnumerable<Invoice>> SearchInvoiceWithOutLoadingProducts(DateTime StartDate, DateTime EndDate, List<InvoiceState> StatesList);
        Task<Invoice> GetInvoiceDetails(Guid InvoiceId);
        Task<bool> AddInvoice(Invoice Invoice);
        Task<Guid> GetNewId();
        Task<bool> UpdateInvoice(Invoice Invoice);
        Task<Dictionary<InvoiceState, int>> GetInvoicesCounts();
        Task<string> GetNewReferenceId();
    }
}
