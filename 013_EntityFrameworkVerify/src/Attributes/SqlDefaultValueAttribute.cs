/*
 * Attribute holding the default-value text a property's SQL column is expected to carry.
 */
namespace EntityFramework.Verify.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SqlDefaultValueAttribute : Attribute
    {
        public string? DefaultValue { get; set; }
        public SqlDefaultValueAttribute()
        {
        }
    }
}
