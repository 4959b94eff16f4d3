/*
 * Outstanding amount for a hospital case and invoice number. The amount and the import date are
 * nullable and may be absent.
 */
using System;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response.FiBu
{
    public class OutstandingAmountDetail : BaseResponse
    {
        public string CaseIdHospital { get; set; }

        public string InvoiceNumber { get; set; }

        public decimal? OutstandingAmount { get; set; }

        public DateTime? ImportDate { get; set; }
    }
}
