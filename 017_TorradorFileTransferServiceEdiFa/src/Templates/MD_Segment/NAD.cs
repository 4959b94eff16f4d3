/*
 * Defines the NAD segment of the patient record as an EdiFabric template with twelve alphanumeric
 * data elements: the patient's surname, first name, sex and birth date, then street, postcode,
 * town, title, country code, name suffix, prefix word and address supplement. The generic base
 * class ties the template to the tEvrara301SegmentNAD entity type. The Pos attributes, not the
 * declaration order, fix where each element sits in the segment. The birth date is declared before
 * the sex, yet it is element four and comes after it.
 */
using System;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using AutoMapper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System.Collections.Concurrent;
using Torrador.FileTransfer.Service.EdiFact.Templates.D96A;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// Only the first four elements are Required; the rest may stay null. The birth date defaults
    /// to eight zeros. That value already meets its Required rule and its fixed length of eight
    /// characters, so a segment built without a birth date still passes validation on that element.
    /// </summary>
    [Serializable]
    [Segment("NAD")]
    public class NAD : EdiSegmentBaseSegment<NAD, tEvrara301SegmentNAD>
    {
		/// <summary>
		/// Nachname des Patienten
		/// </summary>
		[Required]
		[StringLength(1, 45)] 
		[DataElement("1025", typeof(EDIFACT_AN))]
		[Pos(1)]		
		public string Name_01 { get; set; }

		/// <summary>
		/// Vorname des Patienten
		/// </summary>
		[Required]
		[StringLength(1, 45)] 
		[DataElement("1026", typeof(EDIFACT_AN))]
		[Pos(2)]		
		public string Vorname_02 { get; set; }

		/// <summary>
		/// Geburtsdatum des Patienten
		/// </summary>
		[Required]
		[StringLength(8)] 
		[DataElement("1028", typeof(EDIFACT_AN))]
		[Pos(4)]		
		public string Geburtsdatum_04 { get; set; } = "00000000";

		/// <summary>
		/// Geschlecht des Patienten
		/// </summary>
		[Required]
		[StringLength(1)] 
		[DataElement("1027", typeof(EDIFACT_AN))]
		[Pos(3)]		
		public string Geschlecht_03 { get; set; }

		/// <summary>
		/// Strasse
		/// </summary>
		[StringLength(1, 56)] 
		[DataElement("1029", typeof(EDIFACT_AN))]
		[Pos(5)]		
		public string Strasse_05 { get; set; }

		/// <summary>
		/// Postleitzahl
		/// </summary>
		[StringLength(1, 10)] 
		[DataElement("1030", typeof(EDIFACT_AN))]
		[Pos(6)]		
		public string Postleitzahl_06 { get; set; }

		/// <summary>
		/// Wohnort
		/// </summary>
		[StringLength(1, 40)] 
		[DataElement("1031", typeof(EDIFACT_AN))]
		[Pos(7)]		
		public string Wohnort_07 { get; set; }

		/// <summary>
		/// Titel
		/// </summary>
		[StringLength(1, 20)] 
		[DataElement("1032", typeof(EDIFACT_AN))]
		[Pos(8)]		
		public string Titel_08 { get; set; }

		/// <summary>
		/// Internationale Laenderkennzeichen
		/// </summary>
		[StringLength(1, 3)] 
		[DataElement("1033", typeof(EDIFACT_AN))]
		[Pos(9)]		
		public string InternationalesLaenderkennzeichen_09 { get; set; }

		/// <summary>
		/// Namenszusatz
		/// </summary>
		[StringLength(1, 20)] 
		[DataElement("1034", typeof(EDIFACT_AN))]
		[Pos(10)]		
		public string Namenszusatz_10 { get; set; }

		/// <summary>
		/// Vorsatzwort
		/// </summary>
		[StringLength(1, 20)] 
		[DataElement("1035", typeof(EDIFACT_AN))]
		[Pos(11)]		
		public string Vorsatzwort_11 { get; set; }

		/// <summary>
		/// Anschriftenzusatz
		/// </summary>
		[StringLength(1, 40)] 
		[DataElement("1036", typeof(EDIFACT_AN))]
		[Pos(12)]		
		public string Anschriftenzusatz_12 { get; set; }

    }
}
