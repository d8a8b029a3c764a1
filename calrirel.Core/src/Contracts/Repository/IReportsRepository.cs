/*
 * Declares async per-seller queries, both keyed by seller id, for report elements and an integer
 * credit.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IReportsRepository
    {
        Task<IEnumerable<ReportElement>> GetAllReportElements(Guid SellerId);
        Task<int> GetCredit(Guid SellerId);
    }
}
