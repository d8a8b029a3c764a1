/*
 * Declares async invoice storage: listing all invoices with or without their products, loading one
 * invoice's details, adding and updating with bool results, counting invoices per state, and
 * issuing new ids and reference ids.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IInvoiceRepository
    {
        Task<IEnumerable<Invoice>> GetAllInvoces();
        Task<IEnumerable<Invoice>> GetAllInvocesWithOutLoadingProducts();
        Task<Invoice> GetInvoiceDetails(Guid InvoiceId);
        Task<bool> AddInvoice(Invoice invoice);
        Task<bool> Update(Invoice invoice);
        Task<Dictionary<InvoiceState, int>> GetInvoicesCounts();
        Task<Guid> GetNewId();
        Task<string> GetNewReferenceId();
    }
}
