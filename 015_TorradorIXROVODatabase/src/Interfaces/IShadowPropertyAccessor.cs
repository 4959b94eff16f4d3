/*
 * Reads and writes a property, named by string, on an entity as an untyped object, so callers must
 * cast values themselves.
 */
namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IShadowPropertyAccessor
    {
        object GetValue(object entity, string property);
        void StoreValue(object entity, string property, object value);
    }
}
