/*
 * Response record whose dates are non-nullable DateTime, so an absent date reads as
 * DateTime.MinValue rather than null, unlike the nullable fields of the other DTOs.
 */
namespace Torrador.CaldaVex.Elveria.Models;
public class LicenseUploadResponseDto {
    /// <summary>
    /// Plain DateTime without offset, unlike LeOrganisationArztDto.ErstelltAm, so no time-zone
    /// offset is kept in this type.
    /// </summary>
    public DateTime Ablaufdatum {
        get;
        set;
    }
    public string AdminEMailAdresse {
        get;
        set;
    }
    public string ApiClientId {
        get;
        set;
    }
    public string ApiClientSecret {
        get;
        set;
    }
    public DateTime ErneuerungsFrist {
        get;
        set;
    }
    public DateTime ErstelltAm {
        get;
        set;
    }
    public string HauptAttributWert {
        get;
        set;
    }
    public string Id {
        get;
        set;
    }
    public string LicenseData {
        get;
        set;
    }
    public string LizenzGegenstand {
        get;
        set;
    }
    public string LizenzNehmer {
        get;
        set;
    }
    /// <summary>
    /// Stored as text; nothing here computes it or checks it against LicenseData.
    /// </summary>
    public string Md5Checksumme {
        get;
        set;
    }
}
