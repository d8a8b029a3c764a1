/*
 * Plain carrier for invoice search filters: a seller id, a start date, an end date and a list of
 * states, which stays null until it is assigned.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Messages;
using MvvmCross;
using System;
using System.Collections.Generic;

namespace calrirel.Core.Model.App
{
    public class SearchParameters
    {
        public int SellerId { get; set; }
        public DateTime InvoiceStartDate { get; set; }
        public DateTime InvoiceEndDate { get; set; }
        public List<InvoiceState> InvoiceStates { get; set; }
    }
}
