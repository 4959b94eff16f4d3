/*
 * Declares a property attribute that holds a combination of ActionFlags, a class attribute that
 * holds a Type, and the ActionFlags bit-flag enum they use.
 */
namespace Torrador.FileTransfer.Service.EdiFact.Attributes;

[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class IgnoreWritingForAttribute : Attribute
{
    public ActionFlags actions;

    public IgnoreWritingForAttribute(ActionFlags actions)
    {
        this.actions = actions;
    }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public class MdMappingTableAttribute : Attribute
{
    public Type MdTableType { get; }

    public MdMappingTableAttribute(Type mdTableType)
    {
        MdTableType = mdTableType;
    }
}

[Flags]
public enum ActionFlags
{
    None = 0,
    Create = 1,
    Update = 2,
    Get = 4,
    List = 8,
    Delete = 16,
    /// <summary>
    /// All is 31, the OR of the five single-bit values 1, 2, 4, 8 and 16, while None is 0 and sets
    /// no bit.
    /// </summary>
    All = Create | Update | Delete | Get | List
}
