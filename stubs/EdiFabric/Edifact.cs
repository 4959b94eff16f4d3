// Stands in for the EdiFabric library (not served here): the EDIFACT service segments, their
// composites and the data type markers. Own code, laid out after the EDIFACT syntax rules.
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;

namespace EdiFabric.Core.Model.Edi.Edifact
{
    /// <summary>Alphabetic data type.</summary>
    public class EDIFACT_A
    {
    }

    /// <summary>Alphanumeric data type.</summary>
    public class EDIFACT_AN
    {
    }

    /// <summary>Numeric data type.</summary>
    public class EDIFACT_N
    {
    }

    /// <summary>Service string advice: the separators of the interchange.</summary>
    public class UNA : IEdiItem
    {
        public char ComponentDataElement { get; set; } = ':';
        public char DataElement { get; set; } = '+';
        public char DecimalNotation { get; set; } = '.';
        public char ReleaseIndicator { get; set; } = '?';
        public char Reserved { get; set; } = ' ';
        public char Segment { get; set; } = '\'';
    }

    /// <summary>Interchange header.</summary>
    [Segment("UNB")]
    public class UNB : IEdiItem
    {
        [Pos(1), Required]
        public S001 SYNTAXIDENTIFIER_1 { get; set; }

        [Pos(2), Required]
        public S002 INTERCHANGESENDER_2 { get; set; }

        [Pos(3), Required]
        public S003 INTERCHANGERECIPIENT_3 { get; set; }

        [Pos(4), Required]
        public S004 DATEANDTIMEOFPREPARATION_4 { get; set; }

        [Pos(5), Required, StringLength(1, 14), DataElement("0020", typeof(EDIFACT_AN))]
        public string InterchangeControlReference_5 { get; set; }

        [Pos(6)]
        public S005 RECIPIENTSREFERENCEPASSWORDDETAILS_6 { get; set; }

        [Pos(7), StringLength(1, 14), DataElement("0026", typeof(EDIFACT_AN))]
        public string ApplicationReference_7 { get; set; }

        [Pos(8), StringLength(1, 1), DataElement("0029", typeof(EDIFACT_A))]
        public string ProcessingPriorityCode_8 { get; set; }

        [Pos(9), StringLength(1, 1), DataElement("0031", typeof(EDIFACT_N))]
        public string AcknowledgementRequest_9 { get; set; }

        [Pos(10), StringLength(1, 35), DataElement("0032", typeof(EDIFACT_AN))]
        public string InterchangeAgreementIdentifier_10 { get; set; }

        [Pos(11), StringLength(1, 1), DataElement("0035", typeof(EDIFACT_N))]
        public string TestIndicator_11 { get; set; }
    }

    /// <summary>Syntax identifier.</summary>
    public class S001
    {
        [Pos(1), Required, StringLength(4, 4), DataElement("0001", typeof(EDIFACT_A))]
        public string SyntaxIdentifier_1 { get; set; }

        [Pos(2), Required, StringLength(1, 1), DataElement("0002", typeof(EDIFACT_N))]
        public string SyntaxVersionNumber_2 { get; set; }
    }

    /// <summary>Interchange sender.</summary>
    public class S002
    {
        [Pos(1), Required, StringLength(1, 35), DataElement("0004", typeof(EDIFACT_AN))]
        public string InterchangeSenderIdentification_1 { get; set; }

        [Pos(2), StringLength(1, 4), DataElement("0007", typeof(EDIFACT_AN))]
        public string IdentificationCodeQualifier_2 { get; set; }

        [Pos(3), StringLength(1, 14), DataElement("0008", typeof(EDIFACT_AN))]
        public string AddressForReverseRouting_3 { get; set; }
    }

    /// <summary>Interchange recipient.</summary>
    public class S003
    {
        [Pos(1), Required, StringLength(1, 35), DataElement("0010", typeof(EDIFACT_AN))]
        public string InterchangeRecipientIdentification_1 { get; set; }

        [Pos(2), StringLength(1, 4), DataElement("0007", typeof(EDIFACT_AN))]
        public string IdentificationCodeQualifier_2 { get; set; }

        [Pos(3), StringLength(1, 14), DataElement("0014", typeof(EDIFACT_AN))]
        public string RoutingAddress_3 { get; set; }
    }

    /// <summary>Date (YYMMDD) and time (HHMM) of preparation.</summary>
    public class S004
    {
        /// <summary>
        /// EDIFACT syntax version 4 writes this date with eight digits (CCYYMMDD), and this stub's
        /// fixed length of six lets only the shorter form of the earlier syntax versions pass a
        /// length check.
        /// </summary>
        [Pos(1), Required, StringLength(6, 6), DataElement("0017", typeof(EDIFACT_N))]
        public string Date_1 { get; set; }

        [Pos(2), Required, StringLength(4, 4), DataElement("0019", typeof(EDIFACT_N))]
        public string Time_2 { get; set; }

        public override bool Equals(object obj) => obj is S004 other && Date_1 == other.Date_1 && Time_2 == other.Time_2;

        public override int GetHashCode() => HashCode.Combine(Date_1, Time_2);
    }

    /// <summary>Recipient's reference or password.</summary>
    public class S005
    {
        [Pos(1), Required, StringLength(1, 14), DataElement("0022", typeof(EDIFACT_AN))]
        public string RecipientReferencePassword_1 { get; set; }

        [Pos(2), StringLength(2, 2), DataElement("0025", typeof(EDIFACT_AN))]
        public string RecipientReferencePasswordQualifier_2 { get; set; }
    }

    /// <summary>Functional group header.</summary>
    [Segment("UNG")]
    public class UNG : IEdiItem
    {
        [Pos(1), Required, StringLength(1, 6), DataElement("0038", typeof(EDIFACT_AN))]
        public string MessageGroupIdentification_1 { get; set; }

        [Pos(2), Required]
        public S006 APPLICATIONSENDERIDENTIFICATION_2 { get; set; }

        [Pos(3), Required]
        public S007 APPLICATIONRECIPIENTIDENTIFICATION_3 { get; set; }

        [Pos(4), Required]
        public S004 DATEANDTIMEOFPREPARATION_4 { get; set; }

        [Pos(5), Required, StringLength(1, 14), DataElement("0048", typeof(EDIFACT_AN))]
        public string GroupReferenceNumber_5 { get; set; }

        [Pos(6), Required, StringLength(1, 2), DataElement("0051", typeof(EDIFACT_AN))]
        public string ControllingAgencyCoded_6 { get; set; }

        [Pos(7), Required]
        public S008 MESSAGEVERSION_7 { get; set; }

        [Pos(8), StringLength(1, 14), DataElement("0058", typeof(EDIFACT_AN))]
        public string ApplicationPassword_8 { get; set; }
    }

    /// <summary>Application sender identification.</summary>
    public class S006
    {
        [Pos(1), Required, StringLength(1, 35), DataElement("0040", typeof(EDIFACT_AN))]
        public string ApplicationSenderIdentification_1 { get; set; }

        [Pos(2), StringLength(1, 4), DataElement("0007", typeof(EDIFACT_AN))]
        public string IdentificationCodeQualifier_2 { get; set; }
    }

    /// <summary>Application recipient identification.</summary>
    public class S007
    {
        [Pos(1), Required, StringLength(1, 35), DataElement("0044", typeof(EDIFACT_AN))]
        public string ApplicationRecipientIdentification_1 { get; set; }

        [Pos(2), StringLength(1, 4), DataElement("0007", typeof(EDIFACT_AN))]
        public string IdentificationCodeQualifier_2 { get; set; }
    }

    /// <summary>Message version of a functional group.</summary>
    public class S008
    {
        [Pos(1), Required, StringLength(1, 3), DataElement("0052", typeof(EDIFACT_AN))]
        public string MessageVersionNumber_1 { get; set; }

        [Pos(2), Required, StringLength(1, 3), DataElement("0054", typeof(EDIFACT_AN))]
        public string MessageReleaseNumber_2 { get; set; }

        [Pos(3), StringLength(1, 6), DataElement("0057", typeof(EDIFACT_AN))]
        public string AssociationAssignedCode_3 { get; set; }
    }

    /// <summary>Message header.</summary>
    [Segment("UNH")]
    public class UNH
    {
        [Pos(1), Required, StringLength(1, 14), DataElement("0062", typeof(EDIFACT_AN))]
        public string MessageReferenceNumber_01 { get; set; }

        [Pos(2), Required]
        public S009 MessageIdentifier_02 { get; set; }

        /// <summary>
        /// After this element EDIFACT defines the status of the transfer (S010) and, in syntax
        /// version 4, further subset and implementation guideline identifications; this stub has no
        /// properties for them, so they can be neither read nor set.
        /// </summary>
        [Pos(3), StringLength(1, 35), DataElement("0068", typeof(EDIFACT_AN))]
        public string CommonAccessReference_03 { get; set; }
    }

    /// <summary>Message identifier.</summary>
    public class S009
    {
        [Pos(1), Required, StringLength(1, 6), DataElement("0065", typeof(EDIFACT_AN))]
        public string MessageType_01 { get; set; }

        [Pos(2), Required, StringLength(1, 3), DataElement("0052", typeof(EDIFACT_AN))]
        public string MessageVersionNumber_02 { get; set; }

        [Pos(3), Required, StringLength(1, 3), DataElement("0054", typeof(EDIFACT_AN))]
        public string MessageReleaseNumber_03 { get; set; }

        [Pos(4), Required, StringLength(1, 2), DataElement("0051", typeof(EDIFACT_AN))]
        public string ControllingAgencyCoded_04 { get; set; }

        [Pos(5), StringLength(1, 6), DataElement("0057", typeof(EDIFACT_AN))]
        public string AssociationAssignedCode_05 { get; set; }
    }

    /// <summary>Message trailer; the writer fills it in.</summary>
    [Segment("UNT")]
    public class UNT
    {
        [Pos(1), Required, StringLength(1, 6), DataElement("0074", typeof(EDIFACT_N))]
        public string NumberofSegmentsinaMessage_01 { get; set; }

        [Pos(2), Required, StringLength(1, 14), DataElement("0062", typeof(EDIFACT_AN))]
        public string MessageReferenceNumber_02 { get; set; }
    }

    /// <summary>Functional group trailer.</summary>
    [Segment("UNE")]
    public class UNE : IEdiItem
    {
        [Pos(1), Required, StringLength(1, 6), DataElement("0060", typeof(EDIFACT_N))]
        public string NumberOfMessages_1 { get; set; }

        [Pos(2), Required, StringLength(1, 14), DataElement("0048", typeof(EDIFACT_AN))]
        public string GroupReferenceNumber_2 { get; set; }
    }

    /// <summary>Interchange trailer; the writer fills it in.</summary>
    [Segment("UNZ")]
    public class UNZ : IEdiItem
    {
        [Pos(1), Required, StringLength(1, 6), DataElement("0036", typeof(EDIFACT_N))]
        public string InterchangeControlCount_1 { get; set; }

        [Pos(2), Required, StringLength(1, 14), DataElement("0020", typeof(EDIFACT_AN))]
        public string InterchangeControlReference_2 { get; set; }
    }
}
