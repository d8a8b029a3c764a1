/*
 * Mirrors IReportsRepository: report elements and an integer credit for one seller id, both
 * asynchronous.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IReportsDataService
    {
        Task<IEnumerable<ReportElement>> GetAllReportElements(Guid SellerId);
        Task<int> GetCredit(Guid SellerId);
    }
}
