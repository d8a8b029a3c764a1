/*
 * Declares a seller API address constant for shared use across the core project.
 */
namespace calrirel.Core.Utility
{
    public class UrlConstants
    {
        public const string SellerApiUrl = "";

    }
}
