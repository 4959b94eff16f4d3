namespace Torrador.IXROVO.Common
{
    /// <summary>
    /// Base of classes that list a fixed set of named values with numeric ids.
    /// </summary>
    public abstract class Enumeration
    {
        protected Enumeration(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
