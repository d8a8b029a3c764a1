using System;
using System.Linq;
using calrirel.Core.Model;
using calrirel.Core.Model.App;

namespace calrirel.Core
{
    /// <summary>
    /// The session shared by the screens: the order in progress, the chosen buyer and seller, the
    /// search in force and the flags that tell a screen to reload; plus the server address and
    /// the texts of the order states.
    /// </summary>
    public static class StaticHelper
    {
        /// <summary>
        /// The backend's base address, ending with "/", from CALRIREL_API_URI.
        /// </summary>
        public static string ApiServerUri
        {
            get
            {
                var uri = Environment.GetEnvironmentVariable("CALRIREL_API_URI");
                if (string.IsNullOrWhiteSpace(uri))
                    return "http://localhost:5080/";
                return uri.EndsWith("/") ? uri : uri + "/";
            }
        }

        /// <summary>
        /// One text per InvoiceState, in the enum's order.
        /// </summary>
        public static string[] InvoiceStateStrings = new[]
        {
            "در حال ایجاد",
            "جدید",
            "در حال ارسال",
            "ویرایش شده توسط فروشنده",
            "کنسل شده توسط فروشنده",
            "منقضی شده توسط فروشنده",
            "تایید شده توسط شما",
            "ویرایش شده توسط شما",
            "کنسل شده توسط شما",
            "منقضی شده توسط شما",
            "تحویل شده",
            "کنسل شده توسط فروشنده و بسته شده",
            "منقضی شده توسط فروشنده و بسته شده"
        };

        /// <summary>
        /// Writes the ASCII digits of the text as Persian digits: "12" becomes "۱۲".
        /// </summary>
        public static string GetPersianNumber(string number)
        {
            if (number == null)
                return null;
            return new string(number.Select(c => c >= '0' && c <= '9' ? (char)('۰' + (c - '0')) : c).ToArray());
        }

        /// <summary>
        /// Starts a fresh order: an empty invoice in state New (the order screen's new-order mode)
        /// and none of the previous order's address, note, replaced seller or screen to return to.
        /// </summary>
        public static void ClearSelectedInvoice()
        {
            SelectedInvoice = new Invoice() { InvoiceState = InvoiceState.New };
            SelectedAddress = "";
            AddingDescription = "";
            ReplacingSeller = null;
            BackingViewModel = null;
        }

        public static bool ShowWaitingDialog;
        public static bool IsFirstTimeRunOfApplication;
        public static bool IsAppInBackground;
        public static bool Location_NeedUpdate = true;
        public static Guid PushNotificationInvoiceId;

        public static Seller ReplacingSeller;
        public static bool NeedToClearProdutList;
        public static Type BackingViewModel;
        public static bool NeedGetInvoicesUpdateFromServer = true;
        public static bool NeedGetReportsUpdateFromServer = true;
        public static Invoice SelectedInvoice = new Invoice() { InvoiceState = InvoiceState.New };
        public static string SelectedAddress = "";
        public static string AddingDescription = "";
        public static bool NotificationCount_NeedUpdate = true;
        public static Seller SelectedSeller = new Seller();
        public static Buyer SelectedBuyer = new Buyer();
        public static SearchParameters SearchParameters = new SearchParameters() { InvoiceStates = new System.Collections.Generic.List<InvoiceState>() };
    }
}
