/*
 * Holds a search query that XmlSerializer turns into XML elements. The query has text filters,
 * enum filters, paging values and six date filters. Each optional member is paired with a
 * read-only XxxSpecified property, and the serializer writes that element only when the property
 * is true, so unset filters and empty strings are left out. Each date filter keeps its state in
 * three ignored typed properties and is written through one string property. That string's getter
 * builds the text from the typed values, and its setter parses text back into them.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.FileTransfer.Service.Common.FileModels;

public class LePortalSearchRequest
{
    /// <summary>
    /// The string filters all follow one pattern: the element is written only when NameSpecified is
    /// true, so both null and "" leave it out. The XmlIgnore on the Specified property stops it
    /// from being written as an element of its own.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? Name { get; set; }
    [XmlIgnore]
    public bool NameSpecified => !string.IsNullOrEmpty(Name);

    [XmlElement(IsNullable = true)]
    public string? Auftragsnummer { get; set; }
    [XmlIgnore]
    public bool AuftragsnummerSpecified => !string.IsNullOrEmpty(Auftragsnummer);

    [XmlElement(IsNullable = true)]
    public string? BearbeiterBenutzerName { get; set; }
    [XmlIgnore]
    public bool BearbeiterBenutzerNameSpecified => !string.IsNullOrEmpty(BearbeiterBenutzerName);

    /// <summary>
    /// These three typed properties are the state behind the ErstelltAmBis text. Only one of them
    /// should be set at a time, because the getter below uses the first one that is non-null.
    /// </summary>
    [XmlIgnore]
    public DateTime? ErstelltAmBisDateTime { get; set; }
    [XmlIgnore]
    public int? ErstelltAmBisAddDays { get; set; }
    [XmlIgnore]
    public bool? ErstelltAmBisSinceLastRun { get; set; }

    /// <summary>
    /// Accepts three encodings: a date in "dd.MM.yyyy HH:mm:ss", an integer text starting with "-"
    /// such as "-7", or the exact word "LastRun".
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? ErstelltAmBis
    {
        // Checks in this order: the date, then the day offset, then the LastRun flag. For example,
        // with the date null and AddDays -7, the result is "-7". Any non-null SinceLastRun,
        // whether true or false, yields "LastRun".
        get => ErstelltAmBisDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? ErstelltAmBisAddDays?.ToString() ??
            (ErstelltAmBisSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            // The setter resets only the DateTime part. AddDays and SinceLastRun keep any earlier
            // values, so the getter's order decides which value is written afterwards.
            ErstelltAmBisDateTime = null;
            // For null or "", the only effect is clearing the date.
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                // "-3" gives AddDays -3. Text such as "-x" that is not an integer fails TryParse
                // and sets AddDays to null instead of throwing.
                ErstelltAmBisAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                // String.Equals(string) compares ordinally, so "lastrun" does not match here. It
                // falls through to the date branch and throws there.
                ErstelltAmBisSinceLastRun = true;
            }
            else
            {
                // ParseExact throws a FormatException on any text that does not fit the pattern.
                // Because the provider is null, the current culture is used, the same as in the
                // getter's ToString.
                ErstelltAmBisDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    /// <summary>
    /// True when any of the three typed values is non-null. This keeps the element out of the XML
    /// when the filter is unset.
    /// </summary>
    [XmlIgnore]
    public bool ErstelltAmBisSpecified => ErstelltAmBisDateTime.HasValue || ErstelltAmBisAddDays.HasValue || ErstelltAmBisSinceLastRun.HasValue;

    [XmlIgnore]
    public DateTime? ErstelltAmVonDateTime { get; set; }

    [XmlIgnore]
    public int? ErstelltAmVonAddDays { get; set; }

    [XmlIgnore]
    public bool? ErstelltAmVonSinceLastRun { get; set; }

    /// <summary>
    /// Uses the same encoding, order and parsing as ErstelltAmBis, but with the ErstelltAmVon
    /// state.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? ErstelltAmVon
    {
        get => ErstelltAmVonDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? ErstelltAmVonAddDays?.ToString() ?? 
            (ErstelltAmVonSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            ErstelltAmVonDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                ErstelltAmVonAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                ErstelltAmVonSinceLastRun = true;
            }
            else
            {
                ErstelltAmVonDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool ErstelltAmVonSpecified => ErstelltAmVonDateTime.HasValue || ErstelltAmVonAddDays.HasValue || ErstelltAmVonSinceLastRun.HasValue;

    [XmlElement(IsNullable = true)]
    public string? FallNr { get; set; }
    [XmlIgnore]
    public bool FallNrSpecified => !string.IsNullOrEmpty(FallNr);

    /// <summary>
    /// FristBis has the same three-part state as the ErstelltAm filters.
    /// </summary>
    [XmlIgnore]
    public DateTime? FristBisDateTime { get; set; }

    [XmlIgnore]
    public int? FristBisAddDays { get; set; }

    [XmlIgnore]
    public bool? FristBisSinceLastRun { get; set; }

    /// <summary>
    /// Follows the ErstelltAmBis rules. The setter here also clears only FristBisDateTime.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? FristBis
    {
        get => FristBisDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? FristBisAddDays?.ToString() ??
            (FristBisSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            FristBisDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                FristBisAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                FristBisSinceLastRun = true;
            }
            else
            {
                FristBisDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool FristBisSpecified => FristBisDateTime.HasValue || FristBisAddDays.HasValue  || FristBisSinceLastRun.HasValue;

    [XmlIgnore]
    public DateTime? FristVonDateTime { get; set; }

    [XmlIgnore]
    public int? FristVonAddDays { get; set; }

    [XmlIgnore]
    public bool? FristVonSinceLastRun { get; set; }

    /// <summary>
    /// Follows the ErstelltAmBis rules, backed by the three FristVon properties.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? FristVon
    {
        get => FristVonDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? FristVonAddDays?.ToString() ??
            (FristVonSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            FristVonDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                FristVonAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                FristVonSinceLastRun = true;
            }
            else
            {
                FristVonDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool FristVonSpecified => FristVonDateTime.HasValue || FristVonAddDays.HasValue || FristVonSinceLastRun.HasValue;

    [XmlIgnore]
    public DateTime? GesperrtAmDateTime { get; set; }

    [XmlIgnore]
    public int? GesperrtAmAddDays { get; set; }

    [XmlIgnore]
    public bool? GesperrtAmSinceLastRun { get; set; }

    [XmlElement(IsNullable = true)]
    public string? GesperrtAm
    {
        // Follows the same precedence: the date first, then the offset, then "LastRun".
        get => GesperrtAmDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? GesperrtAmAddDays?.ToString()?? 
            (GesperrtAmSinceLastRun.HasValue ? "LastRun" : null); 
        set
        {
            GesperrtAmDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                GesperrtAmAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                GesperrtAmSinceLastRun = true;
            }
            else
            {
                GesperrtAmDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool GesperrtAmSpecified => GesperrtAmDateTime.HasValue || GesperrtAmAddDays.HasValue || GesperrtAmSinceLastRun.HasValue;

    /// <summary>
    /// A non-nullable enum with no Specified companion, so it is always written, using its default
    /// value when it is never set.
    /// </summary>
    [XmlElement(IsNullable = false)]
    public Herkunft Herkunft { get; set; }

    [XmlElement(IsNullable = true)]
    public string? IkNummer { get; set; }
    [XmlIgnore]
    public bool IkNummerSpecified => !string.IsNullOrEmpty(IkNummer);
    
    /// <summary>
    /// Always written, so 0 appears in the XML when the value is not set.
    /// </summary>
    [XmlElement(IsNullable = false)]
    public int Offset { get; set; }

    /// <summary>
    /// Nullable enum: the element is left out while Status is null.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public Status? Status { get; set; }
    [XmlIgnore]
    public bool StatusSpecified => Status.HasValue;

    [XmlIgnore]
    public DateTime? UpdateBisDateTime { get; set; }

    [XmlIgnore]
    public int? UpdateBisAddDays { get; set; }

    [XmlIgnore]
    public bool? UpdateBisSinceLastRun { get; set; }

    /// <summary>
    /// Follows the ErstelltAmBis rules for UpdateBis.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? UpdateBis
    {
        get => UpdateBisDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? UpdateBisAddDays?.ToString() ??
            (UpdateBisSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            UpdateBisDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                UpdateBisAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                UpdateBisSinceLastRun = true;
            }
            else
            {
                UpdateBisDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool UpdateBisSpecified => UpdateBisDateTime.HasValue || UpdateBisAddDays.HasValue || UpdateBisSinceLastRun.HasValue;

    [XmlIgnore]
    public DateTime? UpdateVonDateTime { get; set; }

    [XmlIgnore]
    public int? UpdateVonAddDays { get; set; }

    [XmlIgnore]
    public bool? UpdateVonSinceLastRun { get; set; }

    /// <summary>
    /// Follows the ErstelltAmBis rules for UpdateVon.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public string? UpdateVon
    {
        get => UpdateVonDateTime?.ToString("dd.MM.yyyy HH:mm:ss") ?? UpdateVonAddDays?.ToString() ??
            (UpdateVonSinceLastRun.HasValue ? "LastRun" : null);
        set
        {
            UpdateVonDateTime = null;
            if (string.IsNullOrEmpty(value)) return;
            if (value.StartsWith("-"))
            {
                UpdateVonAddDays = int.TryParse(value, out var additionalDays) ? additionalDays : null;
            }
            else if (value.Equals("LastRun"))
            {
                UpdateVonSinceLastRun = true;
            }
            else
            {
                UpdateVonDateTime = DateTime.ParseExact(value, "dd.MM.yyyy HH:mm:ss", null);
            }
        }
    }
    [XmlIgnore]
    public bool UpdateVonSpecified => UpdateVonDateTime.HasValue || UpdateVonAddDays.HasValue || UpdateVonSinceLastRun.HasValue;

    /// <summary>
    /// Nullable enum, written only when a value is set, just like Status.
    /// </summary>
    [XmlElement(IsNullable = true)]
    public VorgangsStatus? VorgangsStatus { get; set; }
    [XmlIgnore]
    public bool VorgangsStatusSpecified => VorgangsStatus.HasValue;

    /// <summary>
    /// The typed value behind the VorgangsTyp text. Code can set either this property or the string
    /// one.
    /// </summary>
    [XmlIgnore]
    public VorgangsTyp VorgangsTypEnum { get; set; } 

    /// <summary>
    /// The required modifier makes callers assign this in object initializers. The XML form is the
    /// Value() text of the enum member, not the member name.
    /// </summary>
    [XmlElement(IsNullable = false)]
    public required string VorgangsTyp
    {
        get => VorgangsTypEnum.Value();
        // Scans every VorgangsTyp member and takes the first one whose Value() equals the text. If
        // none matches, FirstOrDefault returns default(VorgangsTyp), the enum's zero value, and no
        // exception is thrown.
        set => VorgangsTypEnum = Enum.GetValues<VorgangsTyp>().FirstOrDefault(x => x.Value() == value);
    } 

    /// <summary>
    /// Defaults to 100 when the caller does not set it, and is always written, like Offset.
    /// </summary>
    [XmlElement(IsNullable = false)]
    public int Limit { get; set; } = 100;
}
