/*
 * Checks app-wide behaviour against the in-process server: the version check and opened
 * notifications. Some tests drive view models on TestSetup, and others drive a booted phone
 * session. ServerWith starts a server with given settings on a free loopback port and points the
 * app at it, so one test can run against servers with different version settings in turn.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using calrirel.ApiServer;
using calrirel.Core;
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using calrirel.Droid;
using calrirel.Droid.Activities;
using calrirel.Droid.Views;
using MvvmCross;
using Xunit;

namespace calrirel.Tests
{
    public class AppServicesTests
    {
        /// <summary>
        /// Dialog texts the tests wait for; LoadFailed is shared by both tests that open an order
        /// the server does not hold.
        /// </summary>
        private const string ForcedUpdate = "نسخه‌ی شما برای کارکرد صحیح باید بروزرسانی شود";
        private const string LoadFailed = "خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.";

        /// <summary>The stand-in server with these settings on a free loopback port, for the app.</summary>
        private static IDisposable ServerWith(Dictionary<string, string> settings)
        {
            // Binding port 0 lets the system pick a free port, which is read and released before
            // the server binds it, as AppSession does.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var uri = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = ApiServerHost.Start(uri, settings);
            // The server gets the URI without a trailing slash, while this variable gets one,
            // matching AppSession.
            Environment.SetEnvironmentVariable("CALRIREL_API_URI", uri + "/");
            return server;
        }

        [Fact]
        public void VersionCheck_AsksToUpdateWhenTheServersVersionIsNewerAndForced_AndAsksNothingWhenEqual()
        {
            // The test platform's build number is 0.
            using (ServerWith(new Dictionary<string, string> { ["LatestVersionNumber"] = "1", ["MinimumVersionNumber"] = "1" }))
            {
                TestSetup.Start();
                // The build number 0 is below both settings of 1, so the check finds the server
                // newer and the update forced, and shows ForcedUpdate.
                Mvx.IocConstruct<MainViewModel>().CheckForVersionUpdate();
                TestSetup.WaitUntil(() => TestSetup.Dialogs.Messages.Contains(ForcedUpdate));
            }
            // LatestVersionNumber 0 equals the build number and no minimum is given, so no dialog
            // should appear.
            using (ServerWith(new Dictionary<string, string> { ["LatestVersionNumber"] = "0" }))
            {
                // TestSetup is started again inside each block, after the variable points at that
                // block's server.
                TestSetup.Start();
                Mvx.IocConstruct<MainViewModel>().CheckForVersionUpdate();
                // An absent dialog cannot be waited for, so the check gets one fixed second and
                // then no message at all may be present.
                Thread.Sleep(1000);
                Assert.Empty(TestSetup.Dialogs.Messages);
            }
        }

        [Fact]
        public void OpenedNotification_EndsOnThatOrdersDetails_AndOneWithoutAnOrderIdChangesNothing()
        {
            var accepted = new Guid("353593f9-337f-55b3-a749-2fda408a7927");
            using var session = AppSession.AsDemoBuyer();
            // Answers the dialog left open after boot, so the main screen receives the
            // notifications.
            session.Run("dialog 1");
            var frames = ((MainActivity)session.Phone.Top).SupportFragmentManager;
            var before = frames.FindFragmentById(Resource.Id.content_frame);

            // A notification without an order id must leave the very same fragment object in the
            // content frame.
            session.Run("notify");
            Assert.Same(before, frames.FindFragmentById(Resource.Id.content_frame));

            session.Run("notify " + accepted);
            Assert.IsType<InvoiceDetailsFragment>(frames.FindFragmentById(Resource.Id.content_frame));
            Assert.Equal(accepted, StaticHelper.SelectedInvoice.InvoiceId);
        }

        [Fact]
        public void OpenedNotificationOfAnOrderTheServerDoesNotHave_EndsOnAnErrorWithoutTheWaitingDialog()
        {
            using var session = AppSession.AsDemoBuyer();
            session.Run("dialog 1");

            // A random id the server does not hold: the screen must show the error dialog, and no
            // loading indicator may be left behind.
            var screen = session.Run("notify " + Guid.NewGuid());
            Assert.Contains("dialog: خطا: " + LoadFailed, screen);
            Assert.DoesNotContain("AVLoadingIndicatorView (loading)", screen);
        }

        [Fact]
        public void NotificationViewModel_OrderTheServerDoesNotHave_EndsOnAnError()
        {
            using var session = AppSession.ServerOnly();
            TestSetup.Start();
            StaticHelper.SelectedBuyer = new Buyer { BuyerId = AppSession.DemoBuyerId };
            // The invoice repository would otherwise start a background load that outlives the test.
            StaticHelper.NeedGetInvoicesUpdateFromServer = false;

            // ShowInvoiceDetail is not awaited, so the test polls until the error text appears.
            Mvx.IocConstruct<MyAppNotificationViewModel>().ShowInvoiceDetail(Guid.NewGuid());
            TestSetup.WaitUntil(() => TestSetup.Dialogs.Messages.Contains(LoadFailed));
        }
    }
}
