/*
 * Data holder for a message attached to an invoice by its id, recording who sent it, when, the
 * text, and products the sender asks to add or remove.
 */
using System;
using System.Collections.Generic;

namespace calrirel.Core.Model
{
    public class Comment : BaseModel
    {

        public Guid CommentId { get; set; }
        public Guid InvoiceId { get; set; }
        public Guid SenderId { get; set; }
        public string CommentText { get; set; }

        /// <summary>
        /// Both request lists start empty, so a new Comment never has them null.
        /// </summary>
        public List<Product> AddingProductsRequests { get; set; } = new List<Product>();
        public List<Product> RemovingProductsRequests { get; set; } = new List<Product>();
        public DateTime CommentDateTime { get; set; }
        public SenderType SenderType { get; set; }


    }
}
