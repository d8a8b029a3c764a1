/*
 * Declares slide-up and slide-down animations for the first and second sections of a seller
 * account report. Each method takes the report view model that it acts on.
 */
using calrirel.Core.ViewModel;

namespace calrirel.Core.Contracts.Helper
{
    public interface IAnimationHelper
    {
        void startSlideUpAnimationForFirstSection(SellerAccountReportViewModel Parent);
        void startSlideUpAnimationForSecondSection(SellerAccountReportViewModel Parent);
        void startSlideDownAnimationForFirstSection(SellerAccountReportViewModel Parent);
        void startSlideDownAnimationForSecondtSection(SellerAccountReportViewModel Parent);
    }
}
