/*
 * Holds one key-value pair with an Id and compares instances by value. Two objects are equal when
 * Id, Key and Value all match, using ordinal, case-sensitive string comparison in which two nulls
 * count as equal.
 */
using System;

namespace Torrador.CaldaVex.Elveria.Models
{
    /// <summary>
    /// No == operator is declared here, so == still compares references; use Equals to compare
    /// values.
    /// </summary>
    public class KeyValueDTO : IEquatable<KeyValueDTO>
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

        #region ####################  Defaults  ####################

        public bool Equals(KeyValueDTO other) {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return Id == other.Id
                && Key == other.Key
                && Value == other.Value;
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // The exact type check stops a derived instance from equalling a base one, so the
            // result is the same whichever side calls Equals.
            if (obj.GetType() != GetType()) {
                return false;
            }

            return Equals((KeyValueDTO)obj);
        }

        public override int GetHashCode() {

           // Hashes the same three fields that Equals compares, so equal instances get equal
           // codes. Changing a field while the object sits in a HashSet or serves as a dictionary
           // key makes it impossible to find.
           return HashCode.Combine(Id, Key, Value);
        }

        #endregion

    }
}
