/*
 * Maps CSV rows for SoftCircuits.CsvParser by column position, reading and writing the amount in
 * de-DE number format through OutstandingAmountConverter; CreationDate is excluded from the CSV,
 * so only code sets it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using SoftCircuits.CsvParser;

namespace Torrador.FileTransfer.Service.Common.FileModels;

public class MilezoImportFileModel
{
    [ColumnMap(Index = 0, Name = "Fallnummer")]
    public string CaseIdHospital { get; set; }

    [ColumnMap(Index = 1, Name = "Belegnummer")]
    public string InvoiceNumber { get; set; }

    /// <summary>
    /// Amount converter to de-DE culture info
    /// </summary>
    [ColumnMap(Index = 2, Name = "Restbetrag", ConverterType = typeof(OutstandingAmountConverter))]
    public decimal? OutstandingAmount { get; set; }

    [ColumnMap(Exclude = true)]
    public DateTime CreationDate { get; set; }
}

public class OutstandingAmountConverter : DataConverter<decimal?>
{
    public override string ConvertToString(decimal? value)
    {
        // A missing amount is written as 0,00 rather than as an empty cell.
        return value == null
            ? "0,00"
            : string.Format(CultureInfo.GetCultureInfo("de-DE"), "{0:0.00}", value.Value);
    }

    public override bool TryConvertFromString(string s, [NotNullWhen(true)] out decimal? value)
    {
        try
        {
            // de-DE uses comma decimals and dot grouping, so 1.234,56 parses to 1234.56; empty or
            // malformed text throws and ends as a failed conversion with a null value.
            value = Convert.ToDecimal(s, CultureInfo.GetCultureInfo("de-DE"));
            return true;
        }
        catch (Exception)
        {
            value = null;
            return false;
        }
    }
}
