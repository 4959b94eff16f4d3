/*
 * Defines the fixed set of inspection rejection reasons as Enumeration instances, each pairing an
 * integer id with a German display name. Map turns the two-digit string codes "01" to "05" into
 * the matching reason and sends any other input, null included, to Other.
 */
using Torrador.IXROVO.Common;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    public class LeInspectionReasonOfRejection : Enumeration
    {
        public static readonly LeInspectionReasonOfRejection MdControllerAway = new LeInspectionReasonOfRejection(1, "Medizincontroller/Fachärtze abwesend");
        public static readonly LeInspectionReasonOfRejection DeliveryCorrectedDataRecordToHealthInsurance = new LeInspectionReasonOfRejection(2, "Versand eines korrigierten Datensatzes an Krankenkasse");
        public static readonly LeInspectionReasonOfRejection NoLegalBasis_ExceedingTheDeadlineAccordingToPruefvV = new LeInspectionReasonOfRejection(3, "Keine Rechtsgrundlage / Fristüberschreitung nach PrüfvV");
        public static readonly LeInspectionReasonOfRejection ParallelAppointmentAlreadyAgreed = new LeInspectionReasonOfRejection(4, "Bereits paralleltermin vereinbart");
        public static readonly LeInspectionReasonOfRejection AgreedWithHealthInsurance = new LeInspectionReasonOfRejection(5, "Mit Krankenkasse geeinigt");
        /// <summary>
        /// Other has id 99 and no case of its own in Map; Map returns it only through the default
        /// branch, so "99" also lands here.
        /// </summary>
        public static readonly LeInspectionReasonOfRejection Other = new LeInspectionReasonOfRejection(99, "Sonstiges");

        public LeInspectionReasonOfRejection(int id, string name)
            : base(id, name)
        {
        }

        public static LeInspectionReasonOfRejection Map(string value)
        {
            switch (value)
            {
                // Matching is exact: "1", " 01" or "1 " do not equal "01" and fall through to
                // Other.
                case "01":
                    return MdControllerAway;
                case "02":
                    return DeliveryCorrectedDataRecordToHealthInsurance;
                case "03":
                    return NoLegalBasis_ExceedingTheDeadlineAccordingToPruefvV;
                case "04":
                    return ParallelAppointmentAlreadyAgreed;
                case "05":
                    return AgreedWithHealthInsurance;
                default:
                    return Other;
            }
        }
    }
}
