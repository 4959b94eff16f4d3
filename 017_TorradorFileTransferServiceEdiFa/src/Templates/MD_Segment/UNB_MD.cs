/*
 * Builds the interchange header from the hospital and insurer identifiers and a file timestamp,
 * and fills the syntax, control and application references with fixed values.
 */
using EdiFabric.Core.Model.Edi.Edifact;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// Both references are read-only statics, so every header built here carries the same control
    /// and application reference.
    /// </summary>
    public static class UNB_MD
    {
        /// <summary>
        /// DatenAustauschReferenz
        /// </summary>
        public static string DatenAustauschReferenz { get; } = "00000";
        /// <summary>
        /// AnwendungReferenz
        /// </summary>
        public static string AnwendungReferenz { get; } = "KRH3MMDKM";
        /// <summary>
        /// Build
        /// </summary>
        public static UNB Build(string ikHospital, string ikHealthInsurance, DateTime fileDat)
        {
            // The timestamp is cut to a two-digit year, month and day plus 24-hour hours and
            // minutes; seconds are dropped, so two files prepared within the same minute get
            // identical date and time fields.
            return new UNB
            {
                SYNTAXIDENTIFIER_1 = new S001
                {
                    SyntaxIdentifier_1 = "UNOC",
                    SyntaxVersionNumber_2 = "3"
                },
                INTERCHANGESENDER_2 = new S002
                {
                    InterchangeSenderIdentification_1 = ikHospital
                },
                INTERCHANGERECIPIENT_3 = new S003
                {
                    InterchangeRecipientIdentification_1 = ikHealthInsurance
                },
                DATEANDTIMEOFPREPARATION_4 = new S004
                {
                    Date_1 = fileDat.ToString("yyMMdd"),
                    Time_2 = fileDat.ToString("HHmm")
                },
                InterchangeControlReference_5 = DatenAustauschReferenz,
                ApplicationReference_7 = AnwendungReferenz
            };
        }
    }
}
