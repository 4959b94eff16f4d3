/*
 * Describes a file record with nullable metadata fields and gives it value equality. Two instances
 * are equal when all 26 properties match. The typed Equals compares those properties. The object
 * overload adds null, reference and exact-type checks before delegating to the typed Equals. The
 * == and != operators go through object.Equals, so they share the same logic. GetHashCode uses the
 * same 26 properties, so an instance whose properties change while it is a key in a dictionary or
 * hash set gets a new hash and is no longer found there.
 */
using System;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class LeFileDto : IEquatable<LeFileDto?>
    {
        public DateTimeOffset? ArchiviertAm { get; set; }

        public string? ClassCode { get; set; }

        public string? ClassCodeText { get; set; }

        public DateTimeOffset? ExportTime { get; set; }

        public DateTimeOffset? QuittiertAm { get; set; }

        public DateTimeOffset? CreateDat { get; set; }

        public bool? Deletable { get; set; }

        public string? Description { get; set; }

        public string? DocumentArt { get; set; }

        public string? DocumentType { get; set; }

        public string? FileLocation { get; set; }

        public string? Fingerprint { get; set; }

        public bool? Fristgerecht { get; set; }

        public string? GroupId { get; set; }

        public string? Id { get; set; }

        public string? Mimetype { get; set; }

        public string? Name { get; set; }

        public int? Order { get; set; }

        public string? OriginalFileName { get; set; }

        public long? Size { get; set; }

        public string? Ursprung { get; set; }

        public string? VorgangsId { get; set; }

        public string? EventCodeList { get; set; }
        public string? EventCodeListText { get; set; }
        public string? TypeCode { get; set; }
        public string? TypeCodeText { get; set; }

        public bool Equals(LeFileDto? other)
        {
            // A null argument is never equal, so the property comparison below never dereferences
            // null.
            if (other is null)
            {
                return false;
            }

            // The same reference is equal at once, without comparing any fields.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Strings compare with ordinal ==, so values that differ only in case are unequal.
            // Nullable fields are equal when both are null, so Size null equals null but not 0.
            // DateTimeOffset equality compares the instant, so 12:00+01:00 equals 11:00+00:00.
            return ArchiviertAm.Equals(other.ArchiviertAm) && ClassCode == other.ClassCode && ClassCodeText == other.ClassCodeText && ExportTime.Equals(other.ExportTime) && QuittiertAm.Equals(other.QuittiertAm) && CreateDat.Equals(other.CreateDat) && Deletable == other.Deletable && Description == other.Description && DocumentArt == other.DocumentArt && DocumentType == other.DocumentType && FileLocation == other.FileLocation && Fingerprint == other.Fingerprint && Fristgerecht == other.Fristgerecht && GroupId == other.GroupId && Id == other.Id && Mimetype == other.Mimetype && Name == other.Name && Order == other.Order && OriginalFileName == other.OriginalFileName && Size == other.Size && Ursprung == other.Ursprung && VorgangsId == other.VorgangsId && EventCodeList == other.EventCodeList && EventCodeListText == other.EventCodeListText && TypeCode == other.TypeCode && TypeCodeText == other.TypeCodeText;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Through this overload, and so through == and !=, an instance of a derived class
            // never equals a LeFileDto, even with identical properties.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The cast cannot fail here because the exact type was matched above.
            return Equals((LeFileDto)obj);
        }

        public override int GetHashCode()
        {
            // Adds the same 26 properties that Equals compares, so equal instances always hash
            // alike. Null values are accepted by Add. A property added to Equals must also be
            // added here.
            HashCode hashCode = new HashCode();
            hashCode.Add(ArchiviertAm);
            hashCode.Add(ClassCode);
            hashCode.Add(ClassCodeText);
            hashCode.Add(ExportTime);
            hashCode.Add(QuittiertAm);
            hashCode.Add(CreateDat);
            hashCode.Add(Deletable);
            hashCode.Add(Description);
            hashCode.Add(DocumentArt);
            hashCode.Add(DocumentType);
            hashCode.Add(FileLocation);
            hashCode.Add(Fingerprint);
            hashCode.Add(Fristgerecht);
            hashCode.Add(GroupId);
            hashCode.Add(Id);
            hashCode.Add(Mimetype);
            hashCode.Add(Name);
            hashCode.Add(Order);
            hashCode.Add(OriginalFileName);
            hashCode.Add(Size);
            hashCode.Add(Ursprung);
            hashCode.Add(VorgangsId);
            hashCode.Add(EventCodeList);
            hashCode.Add(EventCodeListText);
            hashCode.Add(TypeCode);
            hashCode.Add(TypeCodeText);
            return hashCode.ToHashCode();
        }

        /// <summary>
        /// object.Equals returns true when both sides are null and false when only one is.
        /// Otherwise it calls left.Equals(object), which reaches the override above.
        /// </summary>
        public static bool operator ==(LeFileDto? left, LeFileDto? right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Negates the same object.Equals path, so != is always the opposite of ==.
        /// </summary>
        public static bool operator !=(LeFileDto? left, LeFileDto? right)
        {
            return !object.Equals(left, right);
        }
    }
}
