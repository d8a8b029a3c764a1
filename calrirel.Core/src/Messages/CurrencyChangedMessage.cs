/*
 * Messenger payload that carries the newly chosen currency. The sender goes to the base message,
 * and NewCurrency is set afterwards, staying null if it is never assigned.
 */
using calrirel.Core.Model;
using MvvmCross.Plugin.Messenger;

namespace calrirel.Core.Messages
{
    public class CurrencyChangedMessage : MvxMessage
    {
        public CurrencyChangedMessage(object sender) : base(sender)
        {
        }

        public Currency NewCurrency { get; set; }
    }
}
