// Stand-in for the MvvmCross Messenger, Location and WebBrowser plugins: the messenger delivers
// published messages to their subscribers; location and web browser are interfaces the platform
// implements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public sealed class MvxSubscriptionToken
    {
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly List<KeyValuePair<Type, Action<object>>> _subscriptions = new List<KeyValuePair<Type, Action<object>>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            // Subscriptions here last as long as the hub and ignore the token. MvvmCross holds
            // them weakly by default and drops them once the token is collected.
            lock (_subscriptions)
                _subscriptions.Add(new KeyValuePair<Type, Action<object>>(typeof(TMessage), m => deliveryAction((TMessage)m)));
            return new MvxSubscriptionToken();
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<object>> actions;
            lock (_subscriptions)
                actions = _subscriptions.Where(s => s.Key.IsInstanceOfType(message)).Select(s => s.Value).ToList();
            foreach (var action in actions)
                action(message);
        }
    }
}

namespace MvvmCross.Plugin.Location
{
    public class MvxLocationOptions
    {
    }

    public class MvxCoordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class MvxGeoLocation
    {
        public MvxCoordinates Coordinates { get; set; } = new MvxCoordinates();
        public DateTimeOffset Timestamp { get; set; }
    }

    public class MvxLocationError
    {
        public MvxLocationError(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    public interface IMvxLocationWatcher
    {
        bool Started { get; }
        MvxGeoLocation CurrentLocation { get; }
        void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error);
        void Stop();
    }
}

namespace MvvmCross.Plugin.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }
}
