/*
 * Holds six nullable strings that describe a user and gives the type value equality over all six.
 * The typed Equals compares them, and the object overload adds null, reference and exact-type
 * checks first. GetHashCode combines the same six values, and == and != route through
 * object.Equals.
 */
using System;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class UserMetaDataDto : IEquatable<UserMetaDataDto?>
    {
        public string? Alias { get; set; }

        public string? FullName { get; set; }

        public string? Id { get; set; }

        public string? Loginname { get; set; }

        public string? Name { get; set; }

        public string? Vorname { get; set; }

        public bool Equals(UserMetaDataDto? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Strings compare with ordinal ==, so values that differ only in case are unequal,
            // while two nulls count as equal.
            return Alias == other.Alias && FullName == other.FullName && Id == other.Id && Loginname == other.Loginname && Name == other.Name && Vorname == other.Vorname;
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
            // never equals a UserMetaDataDto.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((UserMetaDataDto)obj);
        }

        public override int GetHashCode()
        {
            // Combines exactly the six fields that Equals compares, so equal instances always
            // produce the same hash. Null fields are accepted.
            return HashCode.Combine(Alias, FullName, Id, Loginname, Name, Vorname);
        }

        /// <summary>
        /// object.Equals gives true for two nulls and false for one null before it calls the
        /// override.
        /// </summary>
        public static bool operator ==(UserMetaDataDto? left, UserMetaDataDto? right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(UserMetaDataDto? left, UserMetaDataDto? right)
        {
            return !object.Equals(left, right);
        }
    }
}
