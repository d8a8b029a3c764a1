/*
 * Forwards a seller's report elements and credit queries to the reports repository. Results pass
 * through unchanged.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using System;
using System.Collections.Generic;
using calrirel.Core.Model;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class ReportsDataService : IReportsDataService
    {
        private readonly IReportsRepository _ReportsRepository;
        private readonly ISellerRepository _SellerRepository;

        public ReportsDataService(IReportsRepository ReportsRepository, ISellerRepository SellerRepository)
        {
            _ReportsRepository = ReportsRepository;
            _SellerRepository = SellerRepository;
        }
        public async Task<IEnumerable<ReportElement>> GetAllReportElements(Guid SellerId)
        {
             return await _ReportsRepository.GetAllReportElements(SellerId);
        }

        public async Task<int> GetCredit(Guid SellerId)
        {
            return await _ReportsRepository.GetCredit(SellerId);
        }
    }
}
