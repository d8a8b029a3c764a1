/*
 * A support conversation message with ids, title, text, timestamp, reference id and sender type.
 * Its sender enum adds SupportPerson beside Buyer and Seller.
 */
using System;

namespace calrirel.Core.Model
{
    public class SupportMessage:BaseModel
    {
        public Guid SupportMessageId { get; set; }
        public Guid ConversationId { get; set; }
        public string ConversationTitle { get; set; }
        public Guid SenderId { get; set; }
        public string SupportMessageDescription { get; set; }
        public DateTime SupportMessageDateTime { get; set; }
        public string SupportMessageReferenceId { get; set; }
        public SupportMessageSenderType SenderType { get; set; }


    }
    public enum SupportMessageSenderType
    {
        Buyer,
        Seller,
        SupportPerson
    }
}
